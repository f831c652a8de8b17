/*
 * Carries one bool, faction_battle_cross_server_red_dot_disappear, under protocol type 21344. It
 * is written with marshal(bool), read with unmarshal_bool, and logged through
 * StringBuilder.Append(bool).
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleCrossServerListGet : Protocol
{
	public const int PROTOCOL_TYPE = 21344;


	public bool faction_battle_cross_server_red_dot_disappear = false;

	public FactionBattleCrossServerListGet() : base(21344, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		// The name match is an exact, case-sensitive string comparison, so the field name passed
		// in must equal the member name character for character.
		if ("faction_battle_cross_server_red_dot_disappear" == fieldName)
		{
			__os__.marshal(faction_battle_cross_server_red_dot_disappear);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("faction_battle_cross_server_red_dot_disappear" == fieldName)
		{
			faction_battle_cross_server_red_dot_disappear = __os__.unmarshal_bool();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleCrossServerListGet:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		// Append(bool) writes True or False, so a set flag logs as "...red_dot_disappear:True".
		sb.Append(",faction_battle_cross_server_red_dot_disappear:").Append(faction_battle_cross_server_red_dot_disappear);
		sb.Append("}}");
		return sb;
	}
}
}
