/*
 * Carries a single GApplicants value under protocol type 19659. The value is written and read
 * through the OctetsStream field hooks and printed for logs.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionApplicantsGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 19659;


	public GApplicants info = new GApplicants();

	public FactionApplicantsGet_Re() : base(19659, 0)
	{
	}

	/// <summary>
	/// Handles only the name "info". It returns false for any other name, leaving that name
	/// unhandled here.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("info" == fieldName)
		{
			__os__.marshal(info);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("info" == fieldName)
		{
			// The current instance is passed to unmarshal, and the object it returns, cast to
			// GApplicants, replaces the field.
			info = (GApplicants)__os__.unmarshal(info);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionApplicantsGet_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",info:").AppendEx(info);
		sb.Append("}}");
		return sb;
	}
}
}
