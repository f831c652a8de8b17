/*
 * Defines a message of protocol type 21338 with no fields. Both field hooks return false for every
 * name, so nothing beyond the Protocol base is written or read, and AppendTo logs only the type
 * and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetLoginData : Protocol
{
	public const int PROTOCOL_TYPE = 21338;


	public FactionBattleGetLoginData() : base(21338, 128)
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
		sb.Append("{FactionBattleGetLoginData:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
