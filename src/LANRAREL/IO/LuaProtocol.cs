/*
 * Builds protocol objects for numeric type codes, reusing a pooled instance for that type when one
 * is present and otherwise building one from a fresh ConfProtocol. Raw bytes reach the object's
 * stream through SetData; marshal, unmarshal and AppendTo hand their argument back unchanged.
 */
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.IO
{
	public class LuaProtocol : Protocol
	{
		private int proto_type;
		private ConfProtocol protoConfig;
		public static LuaProtocol CreateLuaProtocol( int aType)
		{
			LuaProtocol proto;
			lua_protocol_pool.TryGetValue( aType, out proto);
			if (proto != null)
			{
				// Removing the entry hands the pooled object to one caller only; a second call for
				// the same type builds a new one.
				lua_protocol_pool.Remove( aType);
				return proto;
			}
			else
			{
				ConfProtocol config = new ConfProtocol( aType);
				proto = new LuaProtocol( config);
				return proto;
			}
		}

		public LuaProtocol(ConfProtocol config)
		{
			this.proto_type = config.type;
			this.protoConfig = config;
			this.Name = config.Name;
		}
		public StringBuilder     AppendTo(StringBuilder sb)
		{
			return sb;
		}

		public void SetData(byte[] data)
		{
			if (data == null)
				return;
			unsafe
			{
				fixed (byte* pt = data)
				{
					// Pinning an empty array yields a null pointer, so a zero-length array leaves
					// the stream untouched.
					if (pt != null)
					{
						os.replace( pt, data.Length);
					}
				}
			}
		}

		public OctetsStream			marshal(OctetsStream _os)
		{
			return _os;
		}

		public OctetsStream			unmarshal(OctetsStream _os)
		{
			return _os;
		}

		private static Dictionary<int, LuaProtocol>	lua_protocol_pool = new Dictionary<int, LuaProtocol>();

	}
}
