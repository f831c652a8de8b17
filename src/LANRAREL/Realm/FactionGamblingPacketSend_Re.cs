/*
 * Carries a GCostOrBonusResult cost, two int daily counters, a long reserve_time and a
 * GFactionGamblingPacket under protocol type 21254. Each hook matches the field name to one member
 * and writes, reads or prints it with the method for that member's type.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingPacketSend_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21254;

		public GCostOrBonusResult cost = new GCostOrBonusResult(); 
		/// <summary>
		/// The two counters are ints and reserve_time is a long. UnmarshalField must keep reading
		/// them with unmarshal_int and unmarshal_long to match these writes.
		/// </summary>
		public int today_normal_send_count = 0; 
		public int today_diamond_send_count = 0; 
		public long reserve_time = (long)0; 
		public GFactionGamblingPacket packet = new GFactionGamblingPacket(); 
		public FactionGamblingPacketSend_Re () : base(PROTOCOL_TYPE, 4096)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "cost")
			{
				__os__.marshal(cost);
				return true;
			}
			if (fieldName == "today_normal_send_count")
			{
				__os__.marshal(today_normal_send_count);
				return true;
			}
			if (fieldName == "today_diamond_send_count")
			{
				__os__.marshal(today_diamond_send_count);
				return true;
			}
			if (fieldName == "reserve_time")
			{
				__os__.marshal(reserve_time);
				return true;
			}
			if (fieldName == "packet")
			{
				__os__.marshal(packet);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Nested objects are passed in and replaced by the cast result of unmarshal, while the
			// primitive fields get fresh values from typed reads.
			if(fieldName == "cost")
			{
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}
			if(fieldName == "today_normal_send_count")
			{
				today_normal_send_count = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "today_diamond_send_count")
			{
				today_diamond_send_count = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "reserve_time")
			{
				reserve_time = __os__.unmarshal_long();
				return true;
			}
			if(fieldName == "packet")
			{
				packet = (GFactionGamblingPacket)__os__.unmarshal(packet);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingPacketSend_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",cost:").AppendEx(cost);
			sb.Append(",today_normal_send_count:").Append(today_normal_send_count);
			sb.Append(",today_diamond_send_count:").Append(today_diamond_send_count);
			// reserve_time is printed as its raw long number, with no formatting.
			sb.Append(",reserve_time:").Append(reserve_time);
			sb.Append(",packet:").AppendEx(packet);
			sb.Append("}}");
			return sb;
		}
	}
}
