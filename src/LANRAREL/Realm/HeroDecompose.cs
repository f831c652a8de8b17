/*
 * Request message of type 11100 that carries a list of long ids. MarshalField writes a compact
 * count and then each id. UnmarshalField reads the count and then that many longs into a fresh
 * list. Names other than "hero_uuids" return false in both methods.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroDecompose : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 11100;

	public System.Collections.Generic.List<long> hero_uuids = new System.Collections.Generic.List<long>();

	public HeroDecompose() : base(11100, 512) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "hero_uuids")
		{
			// A null list is sent as count zero and comes back as an empty list.
			if (hero_uuids != null)
			{
				__os__.compact_uint32((uint)hero_uuids.Count);
				for (int __i__ = 0; __i__ < hero_uuids.Count; ++__i__)
				{
					__os__.marshal(hero_uuids[__i__]);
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
		if (fieldName == "hero_uuids")
		{
			uint hero_uuids_size = __os__.uncompact_uint32();
			// The list is presized from the wire count. The int cast turns counts above
			// int.MaxValue negative, and the List constructor then throws.
			hero_uuids = new System.Collections.Generic.List<long>((int)hero_uuids_size);
			for (uint hero_uuids_i = 0; hero_uuids_i < hero_uuids_size; ++hero_uuids_i)
			{
				long _hero_uuids_x_ = 0L;
				_hero_uuids_x_ = __os__.unmarshal_long();
				hero_uuids.Add (_hero_uuids_x_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroDecompose:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",hero_uuids:");
		if (hero_uuids != null)
		{
			sb.Append('[');
			// A comma goes before every element except the first, giving [1,2,3] with no trailing
			// comma.
			for (int __i0__ = 0; __i0__ < hero_uuids.Count; ++__i0__)
			{
				if (__i0__ != 0) sb.Append(',');
				sb.Append(hero_uuids[__i0__]);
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
} // class HeroDecompose
} // namespace LANRAREL.Realm
