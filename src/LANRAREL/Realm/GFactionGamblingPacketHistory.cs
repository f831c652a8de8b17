/*
 * Holds one history entry: a packet id, a time, the name of the role that got the award, a sector
 * id, the cash taken and the cash left. Each field converts to and from an OctetsStream by name,
 * and AppendTo gives a text form. It is the element type of packetOpenHistories in
 * GFactionGamblingPacket. The only link back to a packet is the stored packetId value.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionGamblingPacketHistory : MarshalData
{
	public long packetId=0;
	public long time=0;
	public string awardRoleName="";
	public int sectorId=0;
	public int cashGet=0;
	public int cashRemained=0;

	public GFactionGamblingPacketHistory()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 136;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("packetId") == 0)
			{
				__os__.marshal(packetId);
				return true;
			}
			if(fieldName.CompareTo("time") == 0)
			{
				__os__.marshal(time);
				return true;
			}
			if(fieldName.CompareTo("awardRoleName") == 0)
			{
				__os__.marshal(awardRoleName);
				return true;
			}
			if(fieldName.CompareTo("sectorId") == 0)
			{
				__os__.marshal(sectorId);
				return true;
			}
			if(fieldName.CompareTo("cashGet") == 0)
			{
				__os__.marshal(cashGet);
				return true;
			}
			if(fieldName.CompareTo("cashRemained") == 0)
			{
				__os__.marshal(cashRemained);
				return true;
			}
		}
		// Returning false signals that the name matched none of the six fields.
		return false;
	}

	/// <summary>
	/// Values carry no name on the wire, so fields must be requested in the same order the writer
	/// wrote them.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("packetId") == 0)
			{
				packetId = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("time") == 0)
			{
				time = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("awardRoleName") == 0)
			{
				awardRoleName = __os__.unmarshal_String();
				return true;
			}
			if(fieldName.CompareTo("sectorId") == 0)
			{
				sectorId = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("cashGet") == 0)
			{
				cashGet = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("cashRemained") == 0)
			{
				cashRemained = __os__.unmarshal_int();
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionGamblingPacketHistory:{");
		sb.Append("packetId:").Append(packetId);
		sb.Append(",time:").Append(time);
		// Only the string field goes through AppendEx; the numeric fields use plain Append.
		sb.Append(",awardRoleName:").AppendEx(awardRoleName);
		sb.Append(",sectorId:").Append(sectorId);
		sb.Append(",cashGet:").Append(cashGet);
		sb.Append(",cashRemained:").Append(cashRemained);
		sb.Append("}}");
		return sb;
	}

}
}
