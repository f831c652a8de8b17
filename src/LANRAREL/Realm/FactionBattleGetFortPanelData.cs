/*
 * Carries three indexes under protocol type 21309: regionIndex and fortIndex as single bytes, and
 * mapIndex as an int. Each field hook matches one name and uses the stream call for that field's
 * type. AppendTo prints all three in declaration order.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetFortPanelData : Protocol
{
	public const int PROTOCOL_TYPE = 21309;


	/// <summary>
	/// Byte fields hold only 0 to 255, so a wider value must be cast down before assignment.
	/// </summary>
	public byte regionIndex = 0;
	public int mapIndex = 0;
	public byte fortIndex = 0;

	public FactionBattleGetFortPanelData() : base(21309, 128)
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
		if ("fortIndex" == fieldName)
		{
			__os__.marshal(fortIndex);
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
		if ("fortIndex" == fieldName)
		{
			fortIndex = __os__.unmarshal_byte();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetFortPanelData:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		// Region 2, map 15 and fort 3 log as ",regionIndex:2,mapIndex:15,fortIndex:3".
		sb.Append(",regionIndex:").Append(regionIndex);
		sb.Append(",mapIndex:").Append(mapIndex);
		sb.Append(",fortIndex:").Append(fortIndex);
		sb.Append("}}");
		return sb;
	}
}
}
