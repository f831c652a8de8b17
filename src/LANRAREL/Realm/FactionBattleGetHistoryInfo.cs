/*
 * Carries one bool, faction_battle_end_history_info_get, under protocol type 21340. It is
 * marshalled with marshal(bool), read with unmarshal_bool, and logged as True or False.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetHistoryInfo : Protocol
{
	public const int PROTOCOL_TYPE = 21340;


	/// <summary>
	/// Defaults to false, so a freshly constructed message sends false unless the caller sets it.
	/// </summary>
	public bool faction_battle_end_history_info_get = false;

	public FactionBattleGetHistoryInfo() : base(21340, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("faction_battle_end_history_info_get" == fieldName)
		{
			__os__.marshal(faction_battle_end_history_info_get);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("faction_battle_end_history_info_get" == fieldName)
		{
			// The value read replaces the field outright.
			faction_battle_end_history_info_get = __os__.unmarshal_bool();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetHistoryInfo:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		// A set flag logs as ",faction_battle_end_history_info_get:True".
		sb.Append(",faction_battle_end_history_info_get:").Append(faction_battle_end_history_info_get);
		sb.Append("}}");
		return sb;
	}
}
}
