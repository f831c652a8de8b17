/*
 * Response that mirrors BountyMissionGet_Re's four fields and adds a costs list of
 * GCostOrBonusResult records. All five fields are converted to and from an OctetsStream by name.
 * Each list is written as a compact count followed by its records, and each scalar is written with
 * its typed overload. Unmatched names make both field methods return false. AppendTo prints each
 * list as bracketed text, or as null when the list is null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BountyMissionRefresh_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10801;

		public List<GBountyMission> bounty_missions = new List<GBountyMission>();
		public int bounty_mission_count = 0;
		public long last_refresh_bounty_mission_time = 0;
		public int free_refresh_bounty_mission_count = 0;
		public List<GCostOrBonusResult> costs = new List<GCostOrBonusResult>();
		public BountyMissionRefresh_Re() : base(10801, 128)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "bounty_missions")
			{
				if(bounty_missions != null)
				{
					// A null bounty_missions list is written as count 0 and so arrives on the
					// other side as an empty list.
					__os__.compact_uint32((uint)bounty_missions.Count);
					for (int __i = 0; __i < bounty_missions.Count; ++__i)
					{
						__os__.marshal(bounty_missions[__i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			if (fieldName == "bounty_mission_count")
			{
				__os__.marshal(bounty_mission_count);
				return true;
			}

			if (fieldName == "last_refresh_bounty_mission_time")
			{
				__os__.marshal(last_refresh_bounty_mission_time);
				return true;
			}

			if (fieldName == "free_refresh_bounty_mission_count")
			{
				__os__.marshal(free_refresh_bounty_mission_count);
				return true;
			}

			if (fieldName == "costs")
			{
				if(costs != null)
				{
					// costs uses the same count-then-records layout as bounty_missions, so the two
					// lists can be read back with the same loop shape.
					__os__.compact_uint32((uint)costs.Count);
					for (int __i = 0; __i < costs.Count; ++__i)
					{
						__os__.marshal(costs[__i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "bounty_missions")
			{
				uint size = __os__.uncompact_uint32();
				// The list is replaced, not appended to, so entries from an earlier read never
				// carry over.
				bounty_missions = new List<GBountyMission>((int)size);
				for (uint ig = 0; ig < size; ++ig)
				{
					GBountyMission __v = new GBountyMission();
					__v = (GBountyMission)__os__.unmarshal(__v);	
					bounty_missions.Add(__v);
				}
				return true;
			}

			if (fieldName == "bounty_mission_count")
			{
				bounty_mission_count = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "last_refresh_bounty_mission_time")
			{
				last_refresh_bounty_mission_time = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "free_refresh_bounty_mission_count")
			{
				free_refresh_bounty_mission_count = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "costs")
			{
				uint size = __os__.uncompact_uint32();
				// With a count of 3, three new GCostOrBonusResult objects are read in order and
				// appended, giving a list of exactly three.
				costs = new List<GCostOrBonusResult>((int)size);
				for (uint ig = 0; ig < size; ++ig)
				{
					GCostOrBonusResult __v = new GCostOrBonusResult();
					__v = (GCostOrBonusResult)__os__.unmarshal(__v);	
					costs.Add(__v);
				}
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BountyMissionRefresh_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",bounty_missions:");
			
			if (bounty_missions != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < bounty_missions.Count; ++__i)
				{		
					if (__i != 0) sb.Append(',');	
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, bounty_missions[__i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}

			sb.Append(",bounty_mission_count:").Append(bounty_mission_count);
			sb.Append(",last_refresh_bounty_mission_time:").Append(last_refresh_bounty_mission_time);
			sb.Append(",free_refresh_bounty_mission_count:").Append(free_refresh_bounty_mission_count);

			// A null list prints as the word null and an empty one as [], so the two states stay
			// distinct in the text.
			sb.Append(",costs:");
			
			if (costs != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < costs.Count; ++__i)
				{		
					if (__i != 0) sb.Append(',');	
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, costs[__i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append("null");
			}


			sb.Append("}}");			
			return sb;
		}		
	}
}
