/*
 * Protocol message of type 21003 returning a chapter number and a list of GCostOrBonusResult
 * rewards. The list is framed as a compact count followed by each element, and decoding rebuilds
 * it from scratch, so a null reward list on the sender arrives as an empty one.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

	public class FactionBossChapterRewardGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21003;

		//value
		public int chapter = 0;
		public System.Collections.Generic.List<GCostOrBonusResult> reward = new System.Collections.Generic.List<GCostOrBonusResult>();

		public FactionBossChapterRewardGet_Re() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapter")
			{
				__os__.marshal(chapter);
				return true;
			}
			if (fieldName == "reward")
			{
				// A list of 2 rewards writes count 2 and then both results; null writes count 0
				// and nothing else.
				if (reward != null)
				{
					__os__.compact_uint32((UInt32) reward.Count);
					for (int _i=0, _n=reward.Count; _i<_n; ++_i)
						__os__.marshal(reward[_i]);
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
			if (fieldName == "chapter")
			{
				chapter = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "reward")
			{
				// The count read here decides exactly how many results follow; a count of 0 leaves
				// an empty, non-null list.
				int _n = (int) __os__.uncompact_uint32();
				// A new list sized to the decoded count replaces the old one and drops its
				// contents.
				reward = new System.Collections.Generic.List<GCostOrBonusResult>(_n);
				for (int _i=0; _i<_n; ++_i)
				{
					GCostOrBonusResult _v_ = new GCostOrBonusResult();
					_v_ = (GCostOrBonusResult) __os__.unmarshal(_v_);
					reward.Add(_v_);
				}
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossChapterRewardGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",chapter:").Append(chapter);
			sb.Append(",reward:");
			// Logs print null for a null list and [] for an empty one, a difference the wire
			// format does not keep.
			if (reward != null)
			{
				sb.Append('[');
				for (int _i=0, _n=reward.Count; _i<_n; ++_i)
				{
					if (_i != 0) sb.Append(',');
					sb.AppendEx(reward[_i]);;
				}
				sb.Append("]");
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
