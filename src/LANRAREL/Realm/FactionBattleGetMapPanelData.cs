/*
 * Carries two indexes under protocol type 21307: regionIndex as a byte and mapIndex as an int.
 * Each is matched by name in the field hooks and moved with the stream call for its own type.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetMapPanelData : Protocol
{
	public const int PROTOCOL_TYPE = 21307;


	/// <summary>
	/// regionIndex holds 0 to 255, while mapIndex uses the full int range, negatives included.
	/// </summary>
	public byte regionIndex = 0;
	public int mapIndex = 0;

	public FactionBattleGetMapPanelData() : base(21307, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("regionIndex" == fieldName)
		{
			__os__.marshal(regionIndex);
			return true;
		}
		if ("mapIndex" == fieldName)
		{
			__os__.marshal(mapIndex);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("regionIndex" == fieldName)
		{
			regionIndex = __os__.unmarshal_byte();
			return true;
		}
		if ("mapIndex" == fieldName)
		{
			mapIndex = __os__.unmarshal_int();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetMapPanelData:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",regionIndex:").Append(regionIndex);
		// Region 1 and map 20 log as ",regionIndex:1,mapIndex:20" before the closing braces.
		sb.Append(",mapIndex:").Append(mapIndex);
		sb.Append("}}");
		return sb;
	}
}
}
