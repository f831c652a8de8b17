/*
 * Carries seven fields under protocol type 21256: ints for awardType, cash, cashIncrement,
 * sectorId and quality, a GCostOrBonusResult itemAward, and a GFactionGamblingPacketHistory
 * record. Marshal and unmarshal each match the requested name to one field and use the write or
 * read for its type. The text form lists all seven in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingPacketGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21256;

		public int awardType = 0; 
		/// <summary>
		/// Starts as a new instance, so a newly built reply has an object to marshal and to pass
		/// into the unmarshal read.
		/// </summary>
		public GCostOrBonusResult itemAward = new GCostOrBonusResult(); 
		public int cash = 0; 
		public int cashIncrement = 0; 
		public int sectorId = 0; 
		/// <summary>
		/// Also starts as a new instance, for the same reason as itemAward.
		/// </summary>
		public GFactionGamblingPacketHistory record = new GFactionGamblingPacketHistory(); 
		public int quality = 0; 
		public FactionGamblingPacketGet_Re () : base(PROTOCOL_TYPE, 4096)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Five of the seven names map to int writes; only itemAward and record are written as
			// nested objects.
			if (fieldName == "awardType")
			{
				__os__.marshal(awardType);
				return true;
			}
			if (fieldName == "itemAward")
			{
				__os__.marshal(itemAward);
				return true;
			}
			if (fieldName == "cash")
			{
				__os__.marshal(cash);
				return true;
			}
			if (fieldName == "cashIncrement")
			{
				__os__.marshal(cashIncrement);
				return true;
			}
			if (fieldName == "sectorId")
			{
				__os__.marshal(sectorId);
				return true;
			}
			if (fieldName == "record")
			{
				__os__.marshal(record);
				return true;
			}
			if (fieldName == "quality")
			{
				__os__.marshal(quality);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each int field is read with unmarshal_int. Each nested field is read by passing its
		/// current object to unmarshal and casting the result. An unknown name changes nothing and
		/// returns false.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "awardType")
			{
				awardType = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "itemAward")
			{
				itemAward = (GCostOrBonusResult)__os__.unmarshal(itemAward);
				return true;
			}
			if(fieldName == "cash")
			{
				cash = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "cashIncrement")
			{
				cashIncrement = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "sectorId")
			{
				sectorId = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "record")
			{
				record = (GFactionGamblingPacketHistory)__os__.unmarshal(record);
				return true;
			}
			if(fieldName == "quality")
			{
				quality = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingPacketGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// For awardType 1, cash 50 and cashIncrement 10 the output holds ,awardType:1 then the
			// AppendEx form of itemAward, then ,cash:50,cashIncrement:10.
			sb.Append(",awardType:").Append(awardType);
			sb.Append(",itemAward:").AppendEx(itemAward);
			sb.Append(",cash:").Append(cash);
			sb.Append(",cashIncrement:").Append(cashIncrement);
			sb.Append(",sectorId:").Append(sectorId);
			sb.Append(",record:").AppendEx(record);
			sb.Append(",quality:").Append(quality);
			sb.Append("}}");
			return sb;
		}
	}
}
