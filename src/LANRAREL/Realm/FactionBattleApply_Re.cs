/*
 * Carries one long, season, under protocol type 21302. It is written with marshal(long), read with
 * unmarshal_long, and printed as a decimal number.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleApply_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21302;


	/// <summary>
	/// Defaults to 0 until it is assigned or unmarshalled.
	/// </summary>
	public long season = 0;

	public FactionBattleApply_Re() : base(21302, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("season" == fieldName)
		{
			__os__.marshal(season);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("season" == fieldName)
		{
			season = __os__.unmarshal_long();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleApply_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		// A season of 12 logs as ",season:12" just before the closing braces.
		sb.Append(",season:").Append(season);
		sb.Append("}}");
		return sb;
	}
}
}
