using System;

namespace CALTAVIA
{
	/// <summary>
	/// A config value that may be left out: a null reference means unset, otherwise value holds it.
	/// </summary>
	[Serializable]
	public class FFNullable<T>
	{
		public T value;
	}
}
