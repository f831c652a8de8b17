/*
 * Reply message holding a single GFactionBossCampaignReward named chest and a list of
 * GCostOrBonusResult rewards. chest is marshalled as one object, while rewards uses a compact
 * count followed by each element. On read, the existing chest instance is handed to unmarshal, and
 * rewards is rebuilt into a new list. AppendTo prints chest through ProtocolExtension.AppendEx,
 * then the bracketed list or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonQualityRewardGet_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21564;
		public GFactionBossCampaignReward chest = new GFactionBossCampaignReward();
		public List<GCostOrBonusResult> rewards = new List<GCostOrBonusResult>();
		public FactionRoutineDungeonQualityRewardGet_Re() : base(21564, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chest")
			{
				__os__.marshal(chest);
				return true;
			}
			else if (fieldName == "rewards")
			{
				// A null rewards list is written as count 0 and arrives as an empty list.
				if (rewards != null)
				{
					__os__.compact_uint32((uint)rewards.Count);
					for (int __i = 0; __i < rewards.Count; __i++)
					{
						__os__.marshal(rewards[__i]);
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
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chest")
			{
				// The current chest instance is passed to unmarshal, and the returned object, cast
				// to GFactionBossCampaignReward, is stored back in the field.
				chest = (GFactionBossCampaignReward)__os__.unmarshal(chest);
				return true;
			}
			else if (fieldName == "rewards")
			{
				rewards = new List<GCostOrBonusResult>();
				uint __size = __os__.uncompact_uint32();
				// The list is presized to the read count. A count above int.MaxValue casts to a
				// negative capacity, which makes the List constructor throw.
				rewards = new List<GCostOrBonusResult>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					GCostOrBonusResult __v = new GCostOrBonusResult();
					__v = (GCostOrBonusResult)__os__.unmarshal(__v);
					rewards.Add(__v);
				}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonQualityRewardGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			// AppendEx receives the builder after ,chest: has been appended, so the chest text
			// follows that label directly.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",chest:"), chest);
			sb.Append(",rewards:");
			if (rewards != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < rewards.Count; __i++)
				{
					if (__i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, rewards[__i]);}
				sb.Append("]");
			}else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
