/*
 * Response mixing two ints, a long and two nested records: a GCostOrBonusResult and a
 * GDungeonHistory. Each is converted to and from an OctetsStream under its field name, and
 * unmatched names return false. Scalars use the typed marshal and unmarshal overloads. Nested
 * records are passed whole to marshal and unmarshal. AppendTo prints the scalars with
 * StringBuilder.Append and the records through ProtocolExtension.AppendEx.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BuySomething_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 18952;

		public int what = 0;
		public GCostOrBonusResult cost = new GCostOrBonusResult();
		public long last_refresh_bounty_mission_time = 0;
		public int bounty_mission_count = 0;
		public GDungeonHistory dungeonhistory = new GDungeonHistory();
		public BuySomething_Re() : base(18952, 128)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "what")
			{
				__os__.marshal(what);
				return true;
			}

			// cost is written as one nested record; its inner layout is set by its own type, not
			// here.
			if (fieldName == "cost")
			{
				__os__.marshal(cost);
				return true;
			}

			if (fieldName == "last_refresh_bounty_mission_time")
			{
				__os__.marshal(last_refresh_bounty_mission_time);
				return true;
			}

			if (fieldName == "bounty_mission_count")
			{
				__os__.marshal(bounty_mission_count);
				return true;
			}

			if (fieldName == "dungeonhistory")
			{
				__os__.marshal(dungeonhistory);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "what")
			{
				what = __os__.unmarshal_int();
				return true;
			}

			// The existing cost instance is passed to unmarshal, and the cast return value is
			// stored back into the field.
			if (fieldName == "cost")
			{
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}

			if (fieldName == "last_refresh_bounty_mission_time")
			{
				last_refresh_bounty_mission_time = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "bounty_mission_count")
			{
				bounty_mission_count = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "dungeonhistory")
			{
				dungeonhistory = (GDungeonHistory)__os__.unmarshal(dungeonhistory);
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BuySomething_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",what:").Append(what);
			
			// Nested records are rendered by ProtocolExtension.AppendEx, while the scalar fields
			// around them use StringBuilder.Append directly.
			sb.Append(",cost:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, cost);

			sb.Append(",last_refresh_bounty_mission_time:").Append(last_refresh_bounty_mission_time);
			sb.Append(",bounty_mission_count:").Append(bounty_mission_count);
			
			sb.Append(",dungeonhistory:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, dungeonhistory);


			sb.Append("}}");			
			return sb;
		}		
	}
}
