/*
 * Reply message of type 10523 holding a nested GCostOrBonusResult and a list of int ids. Each
 * field is written or read only when its name is passed in, and unknown names return false. The
 * list uses one layout in both directions: a compact unsigned count, then that many ints. A null
 * list and an empty list both go out as a lone zero count, and reading always builds a new list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroAwaken_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10523;

	public GCostOrBonusResult costOrBonusResult = new GCostOrBonusResult();
	public System.Collections.Generic.List<int> awaken_area_ids = new System.Collections.Generic.List<int>();

	public HeroAwaken_Re() : base(10523, 20480) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "costOrBonusResult")
		{
			__os__.marshal (costOrBonusResult);
			return true;
		}
		if (fieldName == "awaken_area_ids")
		{
			// Null is encoded as count 0, so a receiver cannot tell it apart from an empty list.
			if (awaken_area_ids != null)
			{
				__os__.compact_uint32((uint)awaken_area_ids.Count);
				for (int __i__ = 0; __i__ < awaken_area_ids.Count; ++__i__)
				{
					__os__.marshal(awaken_area_ids[__i__]);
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
		if (fieldName == "costOrBonusResult")
		{
			// The cast result of unmarshal replaces the field. Any other type returned makes the
			// cast throw.
			costOrBonusResult = (GCostOrBonusResult)__os__.unmarshal(costOrBonusResult);
			return true;
		}
		if (fieldName == "awaken_area_ids")
		{
			uint awaken_area_ids_size = __os__.uncompact_uint32();
			// Capacity is taken from the received count. A count above int.MaxValue turns negative
			// in the cast, and the List constructor then throws.
			awaken_area_ids = new System.Collections.Generic.List<int>((int)awaken_area_ids_size);
			// Example: the bytes for count 3 followed by 4, 9 and 2 yield the list [4, 9, 2], in
			// that order.
			for (uint awaken_area_ids_i = 0; awaken_area_ids_i < awaken_area_ids_size; ++awaken_area_ids_i)
			{
				int _awaken_area_ids_x_ = 0;
				_awaken_area_ids_x_ = __os__.unmarshal_int();
				awaken_area_ids.Add (_awaken_area_ids_x_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroAwaken_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",costOrBonusResult:").AppendEx(costOrBonusResult);
		sb.Append(",awaken_area_ids:");
		// Prints "null" or a bracketed, comma-separated list such as [4,9,2].
		if (awaken_area_ids != null)
		{
			sb.Append('[');
			for (int __i0__ = 0; __i0__ < awaken_area_ids.Count; ++__i0__)
			{
				if (__i0__ != 0) sb.Append(',');
				sb.Append(awaken_area_ids[__i0__]);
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
} // class HeroAwaken_Re
} // namespace LANRAREL.Realm
