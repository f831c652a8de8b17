/*
 * Holds a notify message with two Int32 counters. Each counter is written and read by its own
 * name, using the Int32 overload and unmarshal_int, and any other name returns false. AppendTo
 * prints both counters after the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleRoleCombatTimeNotify : Protocol
	{
		public const int PROTOCOL_TYPE = 21328;
		/// <summary>
		/// A 32-bit value. Its write and read must both use the Int32 forms.
		/// </summary>
		public Int32 faction_battle_today_combat_time = 0;
		/// <summary>
		/// Also a 32-bit value, handled exactly like the counter above it.
		/// </summary>
		public Int32 faction_battle_today_buy_time = 0;

		public FactionBattleRoleCombatTimeNotify() : base(PROTOCOL_TYPE, 1024) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "faction_battle_today_combat_time")
			{
				__os__.marshal(faction_battle_today_combat_time);
				return true;
			}
			else if (fieldName == "faction_battle_today_buy_time")
			{
				__os__.marshal(faction_battle_today_buy_time);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "faction_battle_today_combat_time")
			{
				// This read must match the Int32 written by MarshalField for this name, or the
				// next counter would be read from the wrong offset.
				faction_battle_today_combat_time = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "faction_battle_today_buy_time")
			{
				faction_battle_today_buy_time = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleRoleCombatTimeNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// For example, counters of 3 and 1 print as
			// ,faction_battle_today_combat_time:3,faction_battle_today_buy_time:1.
			sb.Append(",faction_battle_today_combat_time:").Append(faction_battle_today_combat_time);
			sb.Append(",faction_battle_today_buy_time:").Append(faction_battle_today_buy_time);
			sb.Append("}}");
		return sb;}	} // class FactionBattleRoleCombatTimeNotify
} // namespace LANRAREL.Realm
