using System;

namespace CALTAVIA
{
	/// <summary>
	/// 不参与XML生成
	/// </summary>
	public class NonXMLAttribute: Attribute
	{
		/// <summary>
		/// Marker attribute with no data; only its presence on a member matters.
		/// </summary>
		public NonXMLAttribute ()
		{
		}
	}
}
