/*
 * Request message of type 11108 carrying a map from long keys to int values. The map is written as
 * a compact count followed by key-then-value pairs and read back in the same layout into a new
 * Dictionary. AppendTo prints it as {key:value,...}. Names other than "herofragments" return false
 * in both handlers.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroFragmentDecompose : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 11108;

	public System.Collections.Generic.Dictionary<long, int> herofragments = new System.Collections.Generic.Dictionary<long, int>();

	public HeroFragmentDecompose() : base(11108, 512) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "herofragments")
		{
			// A null map goes out as count zero, exactly like an empty one.
			if (herofragments != null)
			{
				__os__.compact_uint32((uint)herofragments.Count);
				// Pairs are written in the dictionary's enumeration order. The reader rebuilds by
				// key, so it does not depend on that order.
				System.Collections.Generic.Dictionary<long, int>.Enumerator itr = herofragments.GetEnumerator();
				while(itr.MoveNext())
				{
					long _herofragments_k_ = itr.Current.Key;
					__os__.marshal(_herofragments_k_);
					int _herofragments_v_ = itr.Current.Value;
					__os__.marshal(_herofragments_v_);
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
		if (fieldName == "herofragments")
		{
			uint herofragments_size = __os__.uncompact_uint32();
			// Capacity comes from the wire count. A count above int.MaxValue turns negative in the
			// cast, and the constructor then throws.
			herofragments = new System.Collections.Generic.Dictionary<long, int>((int)herofragments_size);
			for (uint herofragments_i = 0; herofragments_i < herofragments_size; ++herofragments_i)
			{
				long _herofragments_k_ = 0L;
				_herofragments_k_ = __os__.unmarshal_long();
				int _herofragments_v_ = 0;
				_herofragments_v_ = __os__.unmarshal_int();
				// Add throws ArgumentException on a repeated key, so a stream carrying two pairs
				// for one key fails the read. Example: count 2, then (100, 3) and (101, 5), gives
				// {100:3,101:5}.
				herofragments.Add(_herofragments_k_, _herofragments_v_);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroFragmentDecompose:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",herofragments:");
		if (herofragments != null)
		{
			sb.Append('{');
			// The counter only decides whether a comma goes before the next pair.
			int _herofragments_idx_ = 0;
			System.Collections.Generic.Dictionary<long, int>.Enumerator itr = herofragments.GetEnumerator();
			while(itr.MoveNext())
			{
				if (_herofragments_idx_ != 0) sb.Append(',');
				_herofragments_idx_++;
				sb.Append(itr.Current.Key);
				sb.Append(":");
				sb.Append(itr.Current.Value);
			}
			sb.Append("}");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
} // class HeroFragmentDecompose
} // namespace LANRAREL.Realm
