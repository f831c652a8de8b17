/*
 * Declares one message with type 14 that carries a string, several ints and longs, a byte, and a
 * string-to-string dictionary. Each of the nine fields is written and read by name through
 * MarshalField and UnmarshalField, which return false for any other name. The dictionary is sent
 * as a compact uint32 count followed by key and value strings, taken alternately. AppendTo renders
 * every field except secret, whose text is always replaced by ***.
 */
using LANRAREL.IO;
using System;
using System.Text;
using System.Collections.Generic;

using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class OnlineAnnounce : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 14;
		public  const long PROTO_CHECKSUM = 4042152569;

		public string secret = "";
		public long roleid = 0;
		public int zoneid = 0;
		public int serverid = 0;
		public byte target = 0;
		public int dataSerial = 0;
		public long t = 0;
		public long timezone = 0;
		public Dictionary<string,string> versions = new Dictionary<string,string>();

		public OnlineAnnounce() : base(PROTOCOL_TYPE, 10240) { }
	
		/// <summary>
		/// Each scalar field uses the marshal overload that matches its type; for example, target
		/// goes out as a byte and must be read back with unmarshal_byte.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "secret") {
				__os__.marshal(secret);
				return true;
			}
			else if (fieldName == "roleid") {
				__os__.marshal(roleid);
				return true;
			}
			else if (fieldName == "zoneid") {
				__os__.marshal(zoneid);
				return true;
			}
			else if (fieldName == "serverid") {
				__os__.marshal(serverid);
				return true;
			}
			else if (fieldName == "target") {
				__os__.marshal(target);
				return true;
			}
			else if (fieldName == "dataSerial") {
				__os__.marshal(dataSerial);
				return true;
			}
			else if (fieldName == "t") {
				__os__.marshal(t);
				return true;
			}
			else if (fieldName == "timezone") {
				__os__.marshal(timezone);
				return true;
			}
			else if (fieldName == "versions") {
				if (versions != null) {
					// Writes the pair count, then the key and the value alternately for each
					// entry; for example, {"a":"1"} writes 1, "a", "1". The entries follow the
					// dictionary's enumeration order, which Dictionary does not promise to match
					// insertion order.
					__os__.compact_uint32((uint)versions.Count);
					foreach (KeyValuePair<string,string> __para1__ in versions) {
						string __elem1__ = __para1__.Key;
						__os__.marshal(__elem1__);
						string __elem2__ = __para1__.Value;
						__os__.marshal(__elem2__);
					}
				} else {
					// A null dictionary is written as a count of 0, so the reader rebuilds it as
					// an empty dictionary.
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "secret") {
				secret = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "roleid") {
				roleid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "zoneid") {
				zoneid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "serverid") {
				serverid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "target") {
				target = __os__.unmarshal_byte();
				return true;
			}
			else if (fieldName == "dataSerial") {
				dataSerial = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "t") {
				t = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "timezone") {
				timezone = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "versions") {
				uint __vsize1__ = __os__.uncompact_uint32();
				versions = new Dictionary<string,string>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					string __elem1__ = "";
					__elem1__ = __os__.unmarshal_String();
					string __elem2__ = "";
					__elem2__ = __os__.unmarshal_String();
					// Dictionary.Add throws ArgumentException if the stream holds the same key
					// twice, which ends the unmarshalling of this field.
					versions.Add(__elem1__,__elem2__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{OnlineAnnounce:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The value of secret is never appended; the text always shows *** in its place.
			sb.Append(",secret:").Append("***");
			sb.Append(",roleid:").Append(roleid);
			sb.Append(",zoneid:").Append(zoneid);
			sb.Append(",serverid:").Append(serverid);
			sb.Append(",target:").Append(target);
			sb.Append(",dataSerial:").Append(dataSerial);
			sb.Append(",t:").Append(t);
			sb.Append(",timezone:").Append(timezone);
			sb.Append(",versions:");
			if (versions != null) {
				sb.Append('{');
				// The counter places a comma before every entry except the first, giving output
				// such as {a:1,b:2}.
				int __item_index1__ = 0;
				foreach (KeyValuePair<string,string> __para1__ in versions) {
					if (__item_index1__ > 0) sb.Append(',');
					__item_index1__++;
					sb.AppendEx(__para1__.Key);
					sb.Append(":");
					sb.AppendEx(__para1__.Value);
				}
				sb.Append("}");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
