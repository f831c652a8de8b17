/*
 * Reply message carrying a long faction_training_assist_count and a list of GCostOrBonusResult
 * named reward. The count is a plain long. The list goes out as a compact length followed by each
 * element, and it is read back into a new list of that length. AppendTo prints the count, then the
 * list or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionTrainingGroundAssist_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19787;
		public long faction_training_assist_count = 0;
		public List<GCostOrBonusResult> reward = new List<GCostOrBonusResult>();
		public FactionTrainingGroundAssist_Re() : base(19787, 2048)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "faction_training_assist_count")
			{
				__os__.marshal(faction_training_assist_count);
				return true;
			}
			else if (fieldName == "reward")
			{
				// A null reward list is written as length 0, so the receiver gets an empty list.
				if (reward != null)
				{
					__os__.compact_uint32((uint)reward.Count);
					for (int __i = 0; __i < reward.Count; __i++)
					{
						__os__.marshal(reward[__i]);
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
			if (fieldName == "faction_training_assist_count")
			{
				faction_training_assist_count = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "reward")
			{
				reward = new List<GCostOrBonusResult>();
				uint __size = __os__.uncompact_uint32();
				// The capacity comes from the read length. A length above int.MaxValue becomes
				// negative in the cast, and the List constructor throws.
				reward = new List<GCostOrBonusResult>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					// Each element starts as a new default instance that unmarshal fills before it
					// is added, which keeps the stream order.
					GCostOrBonusResult __v = new GCostOrBonusResult();
					__v = (GCostOrBonusResult)__os__.unmarshal(__v);
					reward.Add(__v);
				}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTrainingGroundAssist_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",faction_training_assist_count:").Append(faction_training_assist_count);
			sb.Append(",reward:");
			if (reward != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < reward.Count; __i++)
				{
					if (__i != 0) sb.Append(',');
					// A comma precedes every element but the first, so two rewards print as [a,b].
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, reward[__i]);}
				sb.Append("]");
			}else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
