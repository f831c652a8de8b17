/*
 * Defines a message of protocol type 21301 with no fields of its own. Both field hooks return
 * false for every name, and AppendTo logs only the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleApply : Protocol
{
	public const int PROTOCOL_TYPE = 21301;


	public FactionBattleApply() : base(21301, 128)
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
		sb.Append("{FactionBattleApply:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
