/*
 * Defines the message with protocol type 20105, which carries a role id, an int damage serial and
 * a list of MultiBattleDungeonRoleDamageData entries. MarshalField writes and UnmarshalField reads
 * a single field chosen by name, so the names on both sides must match for a round trip. AppendTo
 * prints the same fields as braced text after the type and serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonRoleDamage : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 20105;
		public long  roleId = 0;
		public int  damageSerial = 0;
		public List<MultiBattleDungeonRoleDamageData>  damgeDetail =  new List<MultiBattleDungeonRoleDamageData>();
		public MultiBattleDungeonRoleDamage() : base (PROTOCOL_TYPE, 10240) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleId") {
				__os__.marshal(roleId);
				return true;
			}
			if (fieldName == "damageSerial") {
				__os__.marshal(damageSerial);
				return true;
			}
			// The name matched here is "damgeDetail", spelled as the field is. The notify message
			// uses "damageDetail", so the two lists do not share a field name.
			if (fieldName == "damgeDetail") {
				if (damgeDetail != null) {
				__os__.compact_uint32((uint)damgeDetail.Count);
					for (int __i = 0; __i < damgeDetail.Count; ++__i)
						__os__.marshal(damgeDetail[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleId") {
				roleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "damageSerial") {
				damageSerial = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "damgeDetail") {
				// The count comes first, then that many entries. A count of 0, which is also what
				// a null list writes, leaves damgeDetail as an empty list.
				uint __i2 = __os__.uncompact_uint32();
				damgeDetail = new List<MultiBattleDungeonRoleDamageData>((int)__i2);
					for (uint __i = 0; __i < __i2; ++__i) {
						MultiBattleDungeonRoleDamageData __v = new MultiBattleDungeonRoleDamageData();
						__v = (MultiBattleDungeonRoleDamageData)__os__.unmarshal(__v);
						damgeDetail.Add(__v);
					}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonRoleDamage:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleId:").Append(roleId);
			sb.Append(",damageSerial:").Append(damageSerial);
			sb.Append(",damgeDetail:");
			if (damgeDetail != null) {
				sb.Append('[');
				for (int __i = 0; __i < damgeDetail.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, damgeDetail[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
