/*
 * Computes HMAC-MD5. SetParameter builds the inner and outer 64-byte padded keys and feeds the
 * inner one into a running MD5, so it must be called before Update. Final finishes the inner hash,
 * then hashes the outer key followed by that digest.
 */
namespace LANRAREL.Common.Security
{
	public sealed class HMAC_MD5Hash : Security
	{
		private Octets k_opad = new Octets(64);
		private MD5Hash md5hash = new MD5Hash();

		internal HMAC_MD5Hash()
		{
			type = 4;
		}

		public override object Clone()
		{
			HMAC_MD5Hash hash = new HMAC_MD5Hash();
			// The clone gets a copy of the outer key and a clone of the inner MD5, so it continues
			// from the same point.
			hash.k_opad.replace(k_opad).reserve(64);
			hash.md5hash = (MD5Hash)md5hash.Clone();
			return hash;
		}

		public override void SetParameter(Octets param)
		{
			Octets k_ipad = new Octets(64);
			int keyLength = param.size();
			// A key longer than MD5's 64-byte block is replaced by its 16-byte digest, and only
			// those 16 bytes are XORed.
			if (keyLength > 64)
			{
				Octets keyDigest = MD5Hash.Digest(param);
				k_ipad.replace(keyDigest);
				k_opad.replace(keyDigest);
				keyLength = keyDigest.size();
			}
			else
			{
				k_ipad.replace(param);
				k_opad.replace(param);
			}

			int i = 0;
			for (; i < keyLength; i++)
			{
				k_ipad.setByte(i, (byte)(k_ipad.getByte(i) ^ 0x36));
				k_opad.setByte(i, (byte)(k_opad.getByte(i) ^ 0x5c));
			}
			for (; i < 64; i++)
			{
				k_ipad.setByte(i, 0x36);
				k_opad.setByte(i, 0x5c);
			}
			k_ipad.resize(64);
			k_opad.resize(64);
			// Only the inner key is hashed now; the outer key is kept for Final.
			md5hash.Update(k_ipad);
		}

		public override Octets Update(Octets o)
		{
			md5hash.Update(o);
			return o;
		}

		public override Octets Final(Octets digest)
		{
			// The digest buffer first receives the inner hash, which is then used as input to the
			// outer hash.
			md5hash.Final(digest);
			MD5Hash outer = new MD5Hash();
			outer.Update(k_opad);
			outer.Update(digest);
			return outer.Final(digest);
		}
	}
}
