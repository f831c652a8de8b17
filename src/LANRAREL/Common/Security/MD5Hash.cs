/*
 * Computes MD5 by buffering every Update in `context`, hashing the whole buffer in Final and then
 * clearing it, so one instance can be reused. The static Digest overloads hash one value in a
 * single call.
 */
using System.Security.Cryptography;
using System.Text;

namespace LANRAREL.Common.Security
{
	public sealed class MD5Hash : Security
	{
		private readonly MD5 md5 = MD5.Create();
		private Octets context = new Octets();

		internal MD5Hash()
		{
			type = 3;
		}

		public override object Clone()
		{
			MD5Hash hash = new MD5Hash();
			hash.context.replace(context);
			return hash;
		}

		public override Octets Update(Octets o)
		{
			// Input is appended at the end, so memory grows with everything passed in until Final
			// is called.
			context.insert(context.size(), o);
			return o;
		}

		public override Octets Final(Octets digest)
		{
			digest.replace(md5.ComputeHash(context.getBytes()));
			context.clear();
			return digest;
		}

		public static Octets Digest(Octets o)
		{
			MD5 provider = new MD5CryptoServiceProvider();
			byte[] data = o.getBytes();
			return new Octets(provider.ComputeHash(data));
		}

		public static Octets Digest(string o)
		{
			MD5 provider = new MD5CryptoServiceProvider();
			byte[] data = Encoding.UTF8.GetBytes(o);
			return new Octets(provider.ComputeHash(data));
		}
	}
}
