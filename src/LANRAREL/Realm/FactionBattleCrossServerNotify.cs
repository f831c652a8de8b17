/*
 * Defines a message of protocol type 21343 with no fields. MarshalField and UnmarshalField decline
 * every name, and AppendTo prints only the type and serial, as
 * "{FactionBattleCrossServerNotify:{type:21343,serial:...}}".
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleCrossServerNotify : Protocol
{
	public const int PROTOCOL_TYPE = 21343;


	/// <summary>
	/// The literal 21343 repeats PROTOCOL_TYPE, so the two must be kept equal.
	/// </summary>
	public FactionBattleCrossServerNotify() : base(21343, 128)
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
		sb.Append("{FactionBattleCrossServerNotify:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
