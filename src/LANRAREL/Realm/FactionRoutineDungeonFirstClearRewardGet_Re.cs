/*
 * Reply message pairing a chapterid with a list of GCostOrBonusResult rewards. MarshalField writes
 * the list as a compact count followed by each element in order. UnmarshalField reads that count
 * and then that many elements into a new list, replacing whatever the field held. AppendTo prints
 * the rewards as a bracketed, comma-separated list, or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonFirstClearRewardGet_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21562;
		public int chapterid = 0;
		public List<GCostOrBonusResult> rewards = new List<GCostOrBonusResult>();
		public FactionRoutineDungeonFirstClearRewardGet_Re() : base(21562, 0)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterid")
			{
				__os__.marshal(chapterid);
				return true;
			}
			else if (fieldName == "rewards")
			{
				// A null list is written as count 0, so after a round trip the receiver gets an
				// empty list and cannot tell it apart from null.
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
			if (fieldName == "chapterid")
			{
				chapterid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "rewards")
			{
				rewards = new List<GCostOrBonusResult>();
				uint __size = __os__.uncompact_uint32();
				// The count read from the stream sets the initial capacity. A count above
				// int.MaxValue turns negative in the cast, and the List constructor then throws
				// ArgumentOutOfRangeException.
				rewards = new List<GCostOrBonusResult>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					// Each element starts as a new default instance. unmarshal fills it, and the
					// returned object is cast back before it is added.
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
			sb.Append("{FactionRoutineDungeonFirstClearRewardGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",chapterid:").Append(chapterid);
			sb.Append(",rewards:");
			if (rewards != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < rewards.Count; __i++)
				{
					// A comma goes before every element except the first, so three rewards print
					// as [a,b,c].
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
