/*
 * Holds a notify message that carries a list of Int32 values. The list is written as a compact
 * count followed by each value in order, and it is read back into a new list of that size.
 * AppendTo prints the values as a bracketed, comma-separated list after the type and serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleRoleAchievementObtainNotify : Protocol
	{
		public const int PROTOCOL_TYPE = 21331;
		/// <summary>
		/// A null list is allowed. It is written as a zero count and read back as an empty list.
		/// </summary>
		public List<Int32> faction_battle_achievement_obtain = new List<Int32>();

		public FactionBattleRoleAchievementObtainNotify() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "faction_battle_achievement_obtain")
			{
				if (faction_battle_achievement_obtain != null) {
					// Every value is written with the Int32 overload, so the reader must read
					// exactly count Int32 values to stay aligned.
					__os__.compact_uint32((UInt32)(faction_battle_achievement_obtain.Count));
					for (int __i__ = 0;  __i__ < faction_battle_achievement_obtain.Count; __i__ ++) {
						__os__.marshal(faction_battle_achievement_obtain[__i__]);
					}
				} else {
					// With a zero count the reader's loop does not run, so nothing follows this
					// field for null.
					__os__.compact_uint32(0u);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "faction_battle_achievement_obtain")
			{
				UInt32 __size__ = __os__.uncompact_uint32();
				// The list is replaced, not appended to. A count above int.MaxValue becomes
				// negative in the cast and makes the constructor throw.
				faction_battle_achievement_obtain = new List<Int32>((int)__size__);
				for (UInt32 __i__ = 0; __i__ < __size__; __i__ ++) {
					Int32 __v__ = 0;
					// This read matches the Int32 elements written by marshal.
					__v__ = __os__.unmarshal_int();
					faction_battle_achievement_obtain.Add(__v__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleRoleAchievementObtainNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",faction_battle_achievement_obtain:");
			if (faction_battle_achievement_obtain != null) {
				sb.Append('[');
				for (int __i__ = 0;  __i__ < faction_battle_achievement_obtain.Count; __i__ ++) {
				if (__i__ > 0) sb.Append(',');
				// The values are printed as plain integers. For example, 3, 8 and 12 give
				// [3,8,12].
				sb.Append(faction_battle_achievement_obtain[__i__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
		return sb;}	} // class FactionBattleRoleAchievementObtainNotify
} // namespace LANRAREL.Realm
