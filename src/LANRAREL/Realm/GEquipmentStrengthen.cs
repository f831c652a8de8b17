/*
 * Holds an item id, a level, a list of ints and a nested GCostOrBonusResult, and converts each
 * field by name to and from an OctetsStream, with AppendTo producing a readable dump of the same
 * four fields. The nested result is handed to the stream's object marshal and to
 * ProtocolExtension.AppendEx rather than encoded here.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.Common;
public class GEquipmentStrengthen : LANRAREL.Common.MarshalData {
	/// <summary>
	/// Written with the long overload and read with unmarshal_long; if this type changes, both
	/// calls must change together.
	/// </summary>
	public long uuid = 0L;
	public int strengthen_level = 0;
	public System.Collections.Generic.List<int> critical_counts = new System.Collections.Generic.List<int>();
	public LANRAREL.Realm.GCostOrBonusResult cost = new LANRAREL.Realm.GCostOrBonusResult();

	public GEquipmentStrengthen() {
	}

	public override int GetDataType() {
		return 38;
	}

	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "uuid") {
			__os__.marshal(uuid);
			return true;
		}
		else if(fieldName == "strengthen_level") {
			__os__.marshal(strengthen_level);
			return true;
		}
		else if(fieldName == "critical_counts") {
			// The count is written first as a compact uint32; a null list goes out as count 0 and
			// reads back as an empty list.
			if(null != critical_counts) {
				__os__.compact_uint32((uint)critical_counts.Count);
				for(int i = 0; i < critical_counts.Count; ++i)
					__os__.marshal(critical_counts[i]);
			} else __os__.compact_uint32(0);
			return true;
		}
		else if(fieldName == "cost") {
			__os__.marshal(cost);
			return true;
		} else return false;
	}

	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "uuid") {
			uuid = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "strengthen_level") {
			strengthen_level = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "critical_counts") {
			uint __size__ = __os__.uncompact_uint32();
			critical_counts = new System.Collections.Generic.List<int>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				int _elem_ = 0;
				_elem_ = __os__.unmarshal_int();
				critical_counts.Add(_elem_);
			}
			return true;
		}
		else if(fieldName == "cost") {
			// The existing cost instance is passed in, and the returned object, cast to
			// GCostOrBonusResult, replaces the field.
			cost = (GCostOrBonusResult)__os__.unmarshal(cost);
			return true;
		} else return false;
	}

	/// <summary>
	/// For uuid 9, level 2 and an empty list the text starts
	/// {GEquipmentStrengthen:{uuid:9,strengthen_level:2,critical_counts:[] and ends with the cost
	/// dump and }}.
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GEquipmentStrengthen:{");
		sb.Append("uuid:").Append(uuid);
		sb.Append(",strengthen_level:").Append(strengthen_level);
		sb.Append(",critical_counts:");
		if(null != critical_counts) {
			sb.Append('[');
			for(int __i__ = 0; __i__ < critical_counts.Count; ++__i__) {
				int __1__ = __i__;
				if(__1__ != 0) sb.Append(",");
				sb.Append(critical_counts[__i__]);
			}
			sb.Append("]");
		} else sb.Append("null");
		sb.Append(",cost:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, cost);
		sb.Append("}}");
		return sb;
	}

}
}
