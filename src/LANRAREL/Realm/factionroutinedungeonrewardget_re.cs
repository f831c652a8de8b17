/*
 * Reply message mapping int keys to lists of GFactionBossCampaignReward, plus a long version. The
 * map is written as a compact entry count, then for each entry the int key, a compact list count
 * and the list's elements. UnmarshalField reads the same nesting back into a new Dictionary.
 * AppendTo prints the map as {key:[...],...} followed by the version.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonRewardGet_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21556;
		public Dictionary<int, List<GFactionBossCampaignReward>> rewards = new Dictionary<int, List<GFactionBossCampaignReward>>();
		public long version = 0;
		public FactionRoutineDungeonRewardGet_Re() : base(21556, 0)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rewards")
			{
				if (rewards != null)
				{
					// The entry count comes first and tells the reader how many key/list pairs
					// follow. The pairs go out in the Dictionary's enumeration order.
					__os__.compact_uint32((uint)rewards.Count);
					foreach (KeyValuePair<int, List<GFactionBossCampaignReward>> __p in rewards)
					{
						__os__.marshal(__p.Key);
						// A null list under a key is sent as count 0 and comes back as an empty
						// list for that key.
						if (__p.Value != null)
						{
							__os__.compact_uint32((uint)__p.Value.Count);
							for (int __i = 0; __i < __p.Value.Count; __i++)
							{
								__os__.marshal(__p.Value[__i]);
							}
						}
						else
						{
							__os__.compact_uint32(0);
						}
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rewards")
			{
				rewards = new Dictionary<int, List<GFactionBossCampaignReward>>();
				uint __size = __os__.uncompact_uint32();
				// The outer count sizes the dictionary. A count above int.MaxValue becomes
				// negative in the cast, and the Dictionary constructor throws
				// ArgumentOutOfRangeException.
				rewards = new Dictionary<int, List<GFactionBossCampaignReward>>((int)__size);
				for (uint __i=0; __i<__size; __i++)
				{
					int __k = 0;
					__k = __os__.unmarshal_int();
					List<GFactionBossCampaignReward> __v = new List<GFactionBossCampaignReward>();
					__v = new List<GFactionBossCampaignReward>();
					// Each key's list carries its own compact count right after the key. For
					// example, key 3 holding two rewards is read as 3, then 2, then two reward
					// objects.
					uint __size2 = __os__.uncompact_uint32();
					__v = new List<GFactionBossCampaignReward>((int)__size2);
					for (uint __i2 = 0; __i2 < __size2; __i2++)
					{
						GFactionBossCampaignReward __v2 = new GFactionBossCampaignReward();
						__v2 = (GFactionBossCampaignReward)__os__.unmarshal(__v2);
						__v.Add(__v2);
					}
					// Dictionary.Add throws ArgumentException if the stream contains the same key
					// twice.
					rewards.Add(__k, __v);
				}
				return true;
			}
			else if (fieldName == "version")
			{
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonRewardGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",rewards:");
			if (rewards != null)
			{
				sb.Append('{');
				int __i = 0;
				foreach (KeyValuePair<int, List<GFactionBossCampaignReward>> __p in rewards)
				{
					// __i counts the entries printed so far, so a comma falls only between
					// entries. Keys 1 and 2 therefore print as {1:[...],2:[...]}.
					if (__i != 0) sb.Append(',');
					++__i;
					sb.Append(__p.Key);
					sb.Append(":");
					if (__p.Value != null)
					{
						sb.Append('[');
						for (int __j = 0; __j < __p.Value.Count; __j++)
						{
							if (__j != 0) sb.Append(',');
							LANRAREL.IO.ProtocolExtension.AppendEx(sb, __p.Value[__j]);}
						sb.Append("]");
					}
					else
						sb.Append("null");
				}
				sb.Append("}");
			}
			else
				sb.Append("null");
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}
	}

}
