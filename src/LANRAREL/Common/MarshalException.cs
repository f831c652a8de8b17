using System;

namespace LANRAREL.Common
{
	/// <summary>
	/// Raised when a stream is too short for what is read from it, or does not hold what is expected.
	/// </summary>
	public class MarshalException : Exception
	{
		public MarshalException()
		{
		}

		public MarshalException(string message) : base(message)
		{
		}
	}
}
