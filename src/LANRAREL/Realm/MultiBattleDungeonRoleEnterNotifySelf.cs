/*
 * Defines the message with protocol type 20111. It carries scalar ids and times, a GDungeon, a
 * GCostOrBonusResult, and five lists covering role infos, role and monster status, per-role damage
 * and monsters. MarshalField and UnmarshalField each handle one field named by the caller, writing
 * or reading only that field, and return false for any other name. The scalar and single-object
 * fields are written directly, while every list is written as a compact count followed by its
 * elements. AppendTo renders the type, the serial and all twelve fields in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonRoleEnterNotifySelf : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 20111;
		public int  dungeonId = 0;
		public long  battleId = 0;
		/// <summary>
		/// dungeonPlayType is a single byte and prints as a decimal number in AppendTo.
		/// </summary>
		public byte  dungeonPlayType = 0;
		public long  lastDeathTime = 0;
		public long  dungeonStartTime = 0;
		public GDungeon  dungeonInfo = new GDungeon();
		/// <summary>
		/// cost is a single object, not a list, so it is written without a count and read by
		/// passing the current instance to unmarshal.
		/// </summary>
		public GCostOrBonusResult  cost = new GCostOrBonusResult();
		public List<GRoleInfo>  roleInfos =  new List<GRoleInfo>();
		public List<MultiBattleDungeonRoleStatusData>  roleStatus =  new List<MultiBattleDungeonRoleStatusData>();
		/// <summary>
		/// monsterStatus uses the same MultiBattleDungeonRoleStatusData element type as roleStatus,
		/// not MultiBattleDungeonMonsterStatus, so both lists are encoded and decoded identically.
		/// </summary>
		public List<MultiBattleDungeonRoleStatusData>  monsterStatus =  new List<MultiBattleDungeonRoleStatusData>();
		public List<MultiBattleDungeonRoleDamageInfo>  allRoleDamage =  new List<MultiBattleDungeonRoleDamageInfo>();
		public List<GBattleMonster>  monsters =  new List<GBattleMonster>();
		public MultiBattleDungeonRoleEnterNotifySelf() : base (PROTOCOL_TYPE, 10240000) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				__os__.marshal(dungeonId);
				return true;
			}
			if (fieldName == "battleId") {
				__os__.marshal(battleId);
				return true;
			}
			if (fieldName == "dungeonPlayType") {
				__os__.marshal(dungeonPlayType);
				return true;
			}
			if (fieldName == "lastDeathTime") {
				__os__.marshal(lastDeathTime);
				return true;
			}
			if (fieldName == "dungeonStartTime") {
				__os__.marshal(dungeonStartTime);
				return true;
			}
			if (fieldName == "dungeonInfo") {
				__os__.marshal(dungeonInfo);
				return true;
			}
			if (fieldName == "cost") {
				__os__.marshal(cost);
				return true;
			}
			if (fieldName == "roleInfos") {
				// Each list branch follows this pattern: a null list writes count 0, so after a
				// round trip it arrives as an empty list and never as null.
				if (roleInfos != null) {
				__os__.compact_uint32((uint)roleInfos.Count);
					for (int __i = 0; __i < roleInfos.Count; ++__i)
						__os__.marshal(roleInfos[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "roleStatus") {
				if (roleStatus != null) {
				__os__.compact_uint32((uint)roleStatus.Count);
					for (int __i = 0; __i < roleStatus.Count; ++__i)
						__os__.marshal(roleStatus[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "monsterStatus") {
				if (monsterStatus != null) {
				__os__.compact_uint32((uint)monsterStatus.Count);
					for (int __i = 0; __i < monsterStatus.Count; ++__i)
						__os__.marshal(monsterStatus[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "allRoleDamage") {
				if (allRoleDamage != null) {
				__os__.compact_uint32((uint)allRoleDamage.Count);
					for (int __i = 0; __i < allRoleDamage.Count; ++__i)
						__os__.marshal(allRoleDamage[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "monsters") {
				if (monsters != null) {
				__os__.compact_uint32((uint)monsters.Count);
					for (int __i = 0; __i < monsters.Count; ++__i)
						__os__.marshal(monsters[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "battleId") {
				battleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "dungeonPlayType") {
				dungeonPlayType = __os__.unmarshal_byte();
				return true;
			}
			if (fieldName == "lastDeathTime") {
				lastDeathTime = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "dungeonStartTime") {
				dungeonStartTime = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "dungeonInfo") {
				// The current dungeonInfo instance, not a new one, is handed to unmarshal and the
				// returned object is stored. The list branches below instead create a fresh
				// element on each pass.
				dungeonInfo = (GDungeon)__os__.unmarshal(dungeonInfo);
				return true;
			}
			if (fieldName == "cost") {
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}
			if (fieldName == "roleInfos") {
				uint __i1 = __os__.uncompact_uint32();
				// The count read from the stream sets the capacity. For example, a count of 4
				// presizes the list to 4, and the loop then reads four GRoleInfo entries in order.
				// A count above int.MaxValue goes negative in the unchecked cast, and the List
				// constructor then throws.
				roleInfos = new List<GRoleInfo>((int)__i1);
					for (uint __i = 0; __i < __i1; ++__i) {
						GRoleInfo __v = new GRoleInfo();
						__v = (GRoleInfo)__os__.unmarshal(__v);
						roleInfos.Add(__v);
					}
				return true;
			}
			if (fieldName == "roleStatus") {
				uint __i2 = __os__.uncompact_uint32();
				roleStatus = new List<MultiBattleDungeonRoleStatusData>((int)__i2);
					for (uint __i = 0; __i < __i2; ++__i) {
						MultiBattleDungeonRoleStatusData __v = new MultiBattleDungeonRoleStatusData();
						__v = (MultiBattleDungeonRoleStatusData)__os__.unmarshal(__v);
						roleStatus.Add(__v);
					}
				return true;
			}
			if (fieldName == "monsterStatus") {
				uint __i3 = __os__.uncompact_uint32();
				// This list is read exactly like roleStatus; the two differ only in the field name
				// that selects the branch.
				monsterStatus = new List<MultiBattleDungeonRoleStatusData>((int)__i3);
					for (uint __i = 0; __i < __i3; ++__i) {
						MultiBattleDungeonRoleStatusData __v = new MultiBattleDungeonRoleStatusData();
						__v = (MultiBattleDungeonRoleStatusData)__os__.unmarshal(__v);
						monsterStatus.Add(__v);
					}
				return true;
			}
			if (fieldName == "allRoleDamage") {
				uint __i4 = __os__.uncompact_uint32();
				allRoleDamage = new List<MultiBattleDungeonRoleDamageInfo>((int)__i4);
					for (uint __i = 0; __i < __i4; ++__i) {
						MultiBattleDungeonRoleDamageInfo __v = new MultiBattleDungeonRoleDamageInfo();
						// Each element is a new MultiBattleDungeonRoleDamageInfo passed to
						// unmarshal, and the result is cast back. A returned object of another
						// type would throw InvalidCastException.
						__v = (MultiBattleDungeonRoleDamageInfo)__os__.unmarshal(__v);
						allRoleDamage.Add(__v);
					}
				return true;
			}
			if (fieldName == "monsters") {
				uint __i5 = __os__.uncompact_uint32();
				monsters = new List<GBattleMonster>((int)__i5);
					for (uint __i = 0; __i < __i5; ++__i) {
						GBattleMonster __v = new GBattleMonster();
						__v = (GBattleMonster)__os__.unmarshal(__v);
						monsters.Add(__v);
					}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonRoleEnterNotifySelf:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append(",battleId:").Append(battleId);
			sb.Append(",dungeonPlayType:").Append(dungeonPlayType);
			sb.Append(",lastDeathTime:").Append(lastDeathTime);
			sb.Append(",dungeonStartTime:").Append(dungeonStartTime);
			sb.Append(",dungeonInfo:");
			// The two single objects go through ProtocolExtension.AppendEx with no null check
			// here, unlike the lists, which print "null" themselves.
			ProtocolExtension.AppendEx(sb, dungeonInfo);
			sb.Append(",cost:");
			ProtocolExtension.AppendEx(sb, cost);
			sb.Append(",roleInfos:");
			if (roleInfos != null) {
				sb.Append('[');
				for (int __i = 0; __i < roleInfos.Count; ++__i) {
					// The comma is added before every element except the first, so two entries
					// print as "[a,b]" and an empty list as "[]".
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, roleInfos[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",roleStatus:");
			if (roleStatus != null) {
				sb.Append('[');
				for (int __i = 0; __i < roleStatus.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, roleStatus[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",monsterStatus:");
			if (monsterStatus != null) {
				sb.Append('[');
				for (int __i = 0; __i < monsterStatus.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, monsterStatus[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",allRoleDamage:");
			if (allRoleDamage != null) {
				sb.Append('[');
				for (int __i = 0; __i < allRoleDamage.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, allRoleDamage[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",monsters:");
			if (monsters != null) {
				sb.Append('[');
				for (int __i = 0; __i < monsters.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, monsters[__i]);
				}
				sb.Append("]");
			} else {
				// A null monsters list prints "null" here, while marshalling the same list would
				// send count 0. The text form therefore keeps a distinction that the wire form
				// loses.
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
