/*
 * Does nothing to data: the inherited Update and Final return their input unchanged, and Clone
 * shares this single instance.
 */
namespace LANRAREL.Common.Security
{
	public sealed class NullSecurity : Security
	{
		internal NullSecurity()
		{
			type = 1;
		}

		public override object Clone()
		{
			return this;
		}
	}
}
