/*
 * Defines a message of protocol type 21303 with no fields. MarshalField and UnmarshalField handle
 * no name, and AppendTo prints only the type and serial, as
 * "{FactionBattleGetMainPanelData:{type:21303,serial:...}}".
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetMainPanelData : Protocol
{
	public const int PROTOCOL_TYPE = 21303;


	/// <summary>
	/// The literal must stay equal to PROTOCOL_TYPE.
	/// </summary>
	public FactionBattleGetMainPanelData() : base(21303, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetMainPanelData:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
