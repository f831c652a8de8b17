/*
 * Protocol message of type 21005 that repeats dungeonid and index and adds a list of
 * GCostOrBonusResult rewards. Scalars go through the int overloads of OctetsStream, while the list
 * is written as a compact count and then each element and is read back into a new list of that
 * size. A null list is written as count 0, so the receiver sees an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

	public class FactionBossDungeonRewardGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21005;

		//value
		public int dungeonid = 0;
		public int index = 0;
		public System.Collections.Generic.List<GCostOrBonusResult> reward = new System.Collections.Generic.List<GCostOrBonusResult>();

		public FactionBossDungeonRewardGet_Re() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonid")
			{
				__os__.marshal(dungeonid);
				return true;
			}
			if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
			if (fieldName == "reward")
			{
				// The null guard ensures a count is always written; without it, a null list would
				// throw before writing anything.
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
			if (fieldName == "dungeonid")
			{
				dungeonid = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "reward")
			{
				// The count comes from the compact form written in MarshalField, and the loop
				// reads exactly that many results.
				int _n = (int) __os__.uncompact_uint32();
				reward = new System.Collections.Generic.List<GCostOrBonusResult>(_n);
				for (int _i=0; _i<_n; ++_i)
				{
					// Each element starts as a new GCostOrBonusResult handed to unmarshal, and the
					// cast result is what gets added.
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
			sb.Append("{FactionBossDungeonRewardGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonid:").Append(dungeonid);
			sb.Append(",index:").Append(index);
			sb.Append(",reward:");
			// Rewards render as [r1,r2], using AppendEx for each element, or as null when the list
			// is null.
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
