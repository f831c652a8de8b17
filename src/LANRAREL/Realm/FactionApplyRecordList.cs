/*
 * Defines a message of protocol type 19722 with no fields of its own. Both field hooks decline
 * every name, so it carries only what the Protocol base holds, and AppendTo prints just the type
 * and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionApplyRecordList : Protocol
{
	public const int PROTOCOL_TYPE = 19722;


	public FactionApplyRecordList() : base(19722, 32)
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
		sb.Append("{FactionApplyRecordList:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
