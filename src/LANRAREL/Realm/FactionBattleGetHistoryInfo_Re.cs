/*
 * Carries a list of GFactionBattleGroupConclusionData under protocol type 21341. The list is
 * framed by a compact element count. Marshalling writes that count and then each element in list
 * order. Unmarshalling reads the count, builds a new list of that capacity, and unmarshals one new
 * element per slot.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
[Serializable]
public class FactionBattleGetHistoryInfo_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21341;


	public List<GFactionBattleGroupConclusionData> groups = new List<GFactionBattleGroupConclusionData>();

	public FactionBattleGetHistoryInfo_Re() : base(21341, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if ("groups" == fieldName)
		{
			if (null != groups)
			{
				__os__.compact_uint32((uint)groups.Count);
				for (int _i_ = 0; _i_ < groups.Count; ++_i_)
				{
					__os__.marshal(groups[_i_]);
				}
			}
			else
			{
				// Null and empty lists both write count 0, so a null list comes back empty.
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if ("groups" == fieldName)
		{
			uint _size_ = __os__.uncompact_uint32();
			// An oversized count turns negative in the int cast and makes the List constructor
			// throw.
			groups = new List<GFactionBattleGroupConclusionData>((int)_size_);
			for (uint _i_ = 0; _i_ < _size_; ++_i_)
			{
				GFactionBattleGroupConclusionData _v_ = new GFactionBattleGroupConclusionData();
				_v_ = (GFactionBattleGroupConclusionData)__os__.unmarshal(_v_);
				groups.Add(_v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{FactionBattleGetHistoryInfo_Re:{");
		sb.Append("type:" ).Append(GetProtocolType());
		sb.Append(",serial:" ).Append(GetSerial());
		sb.Append(",groups:");
		if (null != groups)
		{
			sb.Append('[');
			for (int _i_ = 0; _i_ < groups.Count; ++_i_)
			{
				if (_i_ != 0) sb.Append(',');
				sb.AppendEx(groups[_i_]);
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
