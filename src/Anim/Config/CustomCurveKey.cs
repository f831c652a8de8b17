using System;

namespace Anim.Config
{
	/// <summary>
	/// A custom curve's key; each unit's own subclass adds the fields it animates.
	/// </summary>
	[Serializable]
	public class CustomCurveKey
	{
		public CustomParamDescriptor[] Descriptors
		{
			get { return CustomParamDescriptor.Of(GetType()); }
		}
	}
}
