/*
 * Response with a list of GBountyMission records, two int counters and one long, converted to and
 * from an OctetsStream field by field. Each branch of MarshalField and UnmarshalField matches one
 * field name and returns true. Unmatched names fall through to false. The list is written as a
 * compact count followed by each record, and the scalars use the stream's typed marshal overloads.
 * AppendTo prints the list in brackets, then the three scalars.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BountyMissionGet_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10809;

		public List<GBountyMission> bounty_missions = new List<GBountyMission>();
		public int bounty_mission_count = 0;
		public long last_refresh_bounty_mission_time = 0;
		public int free_refresh_bounty_mission_count = 0;
		public BountyMissionGet_Re() : base(10809, 128000)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "bounty_missions")
			{
				if(bounty_missions != null)
				{
					// The count goes first as a compact uint32 so the reader knows how many
					// records follow; a null list writes 0.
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

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "bounty_missions")
			{
				uint size = __os__.uncompact_uint32();
				bounty_missions = new List<GBountyMission>((int)size);
				for (uint ig = 0; ig < size; ++ig)
				{
					// A new instance is handed to unmarshal to be filled, and the returned object
					// is cast back and stored.
					GBountyMission __v = new GBountyMission();
					__v = (GBountyMission)__os__.unmarshal(__v);	
					bounty_missions.Add(__v);
				}
				return true;
			}

			if (fieldName == "bounty_mission_count")
			{
				// Read widths must mirror the write side, with the counters read as int and
				// last_refresh_bounty_mission_time as long, or every value after a mismatch is
				// misread.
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

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BountyMissionGet_Re:{");	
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

			sb.Append("}}");			
			return sb;
		}		
	}
}
