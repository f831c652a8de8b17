/*
 * Defines a message of protocol type 21342 with no fields. Both field hooks return false for any
 * name, and AppendTo emits only the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleEndNotify : Protocol
{
	public const int PROTOCOL_TYPE = 21342;


	/// <summary>
	/// Keep this literal equal to PROTOCOL_TYPE.
	/// </summary>
	public FactionBattleEndNotify() : base(21342, 128)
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
		sb.Append("{FactionBattleEndNotify:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
