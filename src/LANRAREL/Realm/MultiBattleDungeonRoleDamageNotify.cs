/*
 * Defines the message with protocol type 20106, which pairs a server id and a role id with a list
 * of MultiBattleDungeonRoleDamageData entries. It has the same shape as
 * MultiBattleDungeonRoleDamage, except that an int serverId takes the place of the damage serial
 * and the list is named damageDetail. Fields are written and read one name at a time, with false
 * returned for an unknown name. AppendTo prints them after the type and serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonRoleDamageNotify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 20106;
		public int  serverId = 0;
		public long  roleId = 0;
		public List<MultiBattleDungeonRoleDamageData>  damageDetail =  new List<MultiBattleDungeonRoleDamageData>();
		public MultiBattleDungeonRoleDamageNotify() : base (PROTOCOL_TYPE, 10240) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				__os__.marshal(serverId);
				return true;
			}
			if (fieldName == "roleId") {
				__os__.marshal(roleId);
				return true;
			}
			if (fieldName == "damageDetail") {
				if (damageDetail != null) {
				// The list is written as a count prefix followed by each entry, and a null list
				// writes 0 and comes back as an empty list. For example, three entries write count
				// 3 and then the three records; the reader presizes a list of 3 and fills it in
				// order.
				__os__.compact_uint32((uint)damageDetail.Count);
					for (int __i = 0; __i < damageDetail.Count; ++__i)
						__os__.marshal(damageDetail[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				serverId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "roleId") {
				roleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "damageDetail") {
				uint __i2 = __os__.uncompact_uint32();
				damageDetail = new List<MultiBattleDungeonRoleDamageData>((int)__i2);
					for (uint __i = 0; __i < __i2; ++__i) {
						MultiBattleDungeonRoleDamageData __v = new MultiBattleDungeonRoleDamageData();
						__v = (MultiBattleDungeonRoleDamageData)__os__.unmarshal(__v);
						damageDetail.Add(__v);
					}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonRoleDamageNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",serverId:").Append(serverId);
			sb.Append(",roleId:").Append(roleId);
			sb.Append(",damageDetail:");
			if (damageDetail != null) {
				sb.Append('[');
				for (int __i = 0; __i < damageDetail.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, damageDetail[__i]);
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
