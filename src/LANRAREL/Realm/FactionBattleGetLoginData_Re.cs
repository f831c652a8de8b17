/*
 * Carries one GFactionBattleLoginData object under protocol type 21339. The object is handed whole
 * to the stream's generic marshal and unmarshal and printed through AppendEx.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetLoginData_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21339;


	/// <summary>
	/// Starts as a fresh instance, so a message built and sent without assignment still writes a
	/// default object.
	/// </summary>
	public GFactionBattleLoginData faction_battle_login_data = new GFactionBattleLoginData();

	public FactionBattleGetLoginData_Re() : base(21339, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("faction_battle_login_data" == fieldName)
		{
			__os__.marshal(faction_battle_login_data);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("faction_battle_login_data" == fieldName)
		{
			// The existing instance is passed in, and the cast return value replaces the field.
			faction_battle_login_data = (GFactionBattleLoginData)__os__.unmarshal(faction_battle_login_data);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetLoginData_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",faction_battle_login_data:").AppendEx(faction_battle_login_data);
		sb.Append("}}");
		return sb;
	}
}
}
