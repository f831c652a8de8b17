/*
 * Base class for data transforms such as hashes and ciphers, chosen by a Type code. The static
 * constructor registers one prototype per Type. Create clones that prototype, so stateful kinds
 * get their own state, while stateless kinds return the shared instance. Unknown codes get a new
 * NullSecurity. By default, SetParameter and GetParameter do nothing, and Update and Final return
 * their input.
 */
using System;
using System.Collections.Generic;

namespace LANRAREL.Common.Security
{
	public abstract class Security : ICloneable
	{
		public enum Type
		{
			Random = 0,
			Null = 1,
			Arc4 = 2,
			Md5 = 3,
			HmacMd5 = 4,
			CompressArc4 = 5,
			DecompressArc4 = 6,
		}

		private static readonly Dictionary<Type, Security> map;

		/// <summary>
		/// Set by each subclass constructor to its matching Type value, for example 3 for MD5Hash.
		/// </summary>
		protected int type;

		static Security()
		{
			map = new Dictionary<Type, Security>();
			map.Add(Type.Random, new Random());
			map.Add(Type.Null, new NullSecurity());
			map.Add(Type.Arc4, new ARC4Security());
			map.Add(Type.Md5, new MD5Hash());
			map.Add(Type.HmacMd5, new HMAC_MD5Hash());
			map.Add(Type.CompressArc4, new CompressARC4Security());
			map.Add(Type.DecompressArc4, new DecompressARC4Security());
		}

		protected Security()
		{
		}

		public abstract object Clone();

		public virtual void SetParameter(Octets o)
		{
		}

		public virtual void GetParameter(Octets o)
		{
		}

		public virtual Octets Update(Octets o)
		{
			return o;
		}

		public virtual Octets Final(Octets o)
		{
			return o;
		}

		public static Security Create(Type type)
		{
			Security prototype;
			if (map.TryGetValue(type, out prototype))
			{
				return (Security)prototype.Clone();
			}
			return new NullSecurity();
		}

		public static Security Create(int type)
		{
			// The int is cast without a check, so a value such as 99 finds no entry and yields a
			// NullSecurity.
			return Create((Type)type);
		}
	}
}
