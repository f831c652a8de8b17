/*
 * Fills the buffer passed to Update with cryptographic random bytes from one shared static
 * generator; Clone shares this instance.
 */
using System.Security.Cryptography;

namespace LANRAREL.Common.Security
{
	public sealed class Random : Security
	{
		private static readonly RandomNumberGenerator generator = new RNGCryptoServiceProvider();

		internal Random()
		{
			type = 0;
		}

		public override Octets Update(Octets o)
		{
			generator.GetBytes(o.array());
			return o;
		}

		public override object Clone()
		{
			return this;
		}
	}
}
