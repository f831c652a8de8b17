/*
 * Carries one long named version under protocol type 19652. It is written with marshal(long), read
 * back with unmarshal_long, and printed as a plain decimal number.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBaseInfoGet : Protocol
{
	public const int PROTOCOL_TYPE = 19652;


	public long version = 0;

	public FactionBaseInfoGet() : base(19652, 64)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("version" == fieldName)
		{
			__os__.marshal(version);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("version" == fieldName)
		{
			// The value read replaces the field outright.
			version = __os__.unmarshal_long();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBaseInfoGet:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		// With version 7, the log text ends in ",version:7}}".
		sb.Append(",version:").Append(version);
		sb.Append("}}");
		return sb;
	}
}
}
