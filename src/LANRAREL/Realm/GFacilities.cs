/*
 * Holds an upgrade type and time, a list of long times, two donation totals, a last donation time,
 * a list of int ids and a version number, and moves each field by name to and from an
 * OctetsStream. MarshalField and UnmarshalField pair up on each field name, and both return false
 * for a name they do not recognize. AppendTo prints all eight fields in declaration order.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.Common;
public class GFacilities : LANRAREL.Common.MarshalData {
	public int upgrade_type = 0;
	public long upgraded_time = 0L;
	/// <summary>
	/// Elements are longs, so the writer uses the long overload and the reader calls unmarshal_long
	/// per element; reading them with the int calls used for facilities would misalign everything
	/// after.
	/// </summary>
	public System.Collections.Generic.List<long> upgrade_finished_time = new System.Collections.Generic.List<long>();
	public int total_donate_value = 0;
	public int total_donator_count = 0;
	public long last_member_donate_time = 0L;
	public System.Collections.Generic.List<int> facilities = new System.Collections.Generic.List<int>();
	public long version = 0L;

	public GFacilities() {
	}

	public override int GetDataType() {
		return 93;
	}

	/// <summary>
	/// Each scalar is written with the overload that matches its declared type: int for
	/// upgrade_type and the donation totals, long for the times and version.
	/// </summary>
	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "upgrade_type") {
			__os__.marshal(upgrade_type);
			return true;
		}
		else if(fieldName == "upgraded_time") {
			__os__.marshal(upgraded_time);
			return true;
		}
		else if(fieldName == "upgrade_finished_time") {
			// The count comes first as a compact uint32, then each element; null is sent as count
			// 0.
			if(null != upgrade_finished_time) {
				__os__.compact_uint32((uint)upgrade_finished_time.Count);
				for(int i = 0; i < upgrade_finished_time.Count; ++i)
					__os__.marshal(upgrade_finished_time[i]);
			} else __os__.compact_uint32(0);
			return true;
		}
		else if(fieldName == "total_donate_value") {
			__os__.marshal(total_donate_value);
			return true;
		}
		else if(fieldName == "total_donator_count") {
			__os__.marshal(total_donator_count);
			return true;
		}
		else if(fieldName == "last_member_donate_time") {
			__os__.marshal(last_member_donate_time);
			return true;
		}
		else if(fieldName == "facilities") {
			if(null != facilities) {
				__os__.compact_uint32((uint)facilities.Count);
				for(int i = 0; i < facilities.Count; ++i)
					__os__.marshal(facilities[i]);
			} else __os__.compact_uint32(0);
			return true;
		}
		else if(fieldName == "version") {
			__os__.marshal(version);
			return true;
		} else return false;
	}

	/// <summary>
	/// Each branch must consume exactly what the matching MarshalField branch wrote, because the
	/// next read starts where this one stops.
	/// </summary>
	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "upgrade_type") {
			upgrade_type = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "upgraded_time") {
			upgraded_time = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "upgrade_finished_time") {
			// A stream holding count 2 and then two longs yields a two-element list; count 0
			// yields an empty list, never null.
			uint __size__ = __os__.uncompact_uint32();
			upgrade_finished_time = new System.Collections.Generic.List<long>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				long _elem_ = 0L;
				_elem_ = __os__.unmarshal_long();
				upgrade_finished_time.Add(_elem_);
			}
			return true;
		}
		else if(fieldName == "total_donate_value") {
			total_donate_value = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "total_donator_count") {
			total_donator_count = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "last_member_donate_time") {
			last_member_donate_time = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "facilities") {
			// Same pattern as upgrade_finished_time, but reading ints.
			uint __size__ = __os__.uncompact_uint32();
			facilities = new System.Collections.Generic.List<int>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				int _elem_ = 0;
				_elem_ = __os__.unmarshal_int();
				facilities.Add(_elem_);
			}
			return true;
		}
		else if(fieldName == "version") {
			version = __os__.unmarshal_long();
			return true;
		} else return false;
	}

	/// <summary>
	/// Output looks like {GFacilities:{upgrade_type:1,...,facilities:[4,7],version:3}}; a null list
	/// prints as null rather than [].
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GFacilities:{");
		sb.Append("upgrade_type:").Append(upgrade_type);
		sb.Append(",upgraded_time:").Append(upgraded_time);
		sb.Append(",upgrade_finished_time:");
		if(null != upgrade_finished_time) {
			sb.Append('[');
			for(int __i__ = 0; __i__ < upgrade_finished_time.Count; ++__i__) {
				int __1__ = __i__;
				if(__1__ != 0) sb.Append(",");
				sb.Append(upgrade_finished_time[__i__]);
			}
			sb.Append("]");
		} else sb.Append("null");
		sb.Append(",total_donate_value:").Append(total_donate_value);
		sb.Append(",total_donator_count:").Append(total_donator_count);
		sb.Append(",last_member_donate_time:").Append(last_member_donate_time);
		sb.Append(",facilities:");
		if(null != facilities) {
			sb.Append('[');
			for(int __i__ = 0; __i__ < facilities.Count; ++__i__) {
				int __1__ = __i__;
				if(__1__ != 0) sb.Append(",");
				sb.Append(facilities[__i__]);
			}
			sb.Append("]");
		} else sb.Append("null");
		sb.Append(",version:").Append(version);
		sb.Append("}}");
		return sb;
	}

}
}
