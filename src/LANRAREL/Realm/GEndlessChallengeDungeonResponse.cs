/*
 * Carries a floor id, two star counters, an int-keyed map of GCostOrBonusResult values, an
 * int-keyed map of int lists and a flat int list, and moves them to and from an OctetsStream one
 * named field at a time. MarshalField and UnmarshalField branch on the same field names and must
 * encode each field identically, writing the count first for every collection. AppendTo renders
 * the same fields as braced text. Both field methods return false for a name they do not know.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using LANRAREL.Common;
public class GEndlessChallengeDungeonResponse : LANRAREL.Common.MarshalData {
	public int challengingFloorId = 0;
	/// <summary>
	/// Keys are unique because this is a Dictionary; on read, a key repeated in the stream makes
	/// Dictionary.Add throw ArgumentException.
	/// </summary>
	public System.Collections.Generic.Dictionary<int,LANRAREL.Realm.GCostOrBonusResult> extraAwards = new System.Collections.Generic.Dictionary<int,LANRAREL.Realm.GCostOrBonusResult>();
	/// <summary>
	/// Each list value is written as its own count followed by its ints, so a null list inside the
	/// map is written as count 0 and comes back as an empty list rather than null.
	/// </summary>
	public System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<int>> buffMap = new System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<int>>();
	public int star = 0;
	public int starRemain = 0;
	public System.Collections.Generic.List<int> buffInUseList = new System.Collections.Generic.List<int>();

	public GEndlessChallengeDungeonResponse() {
	}

	/// <summary>
	/// Returns a constant type code; each class in this document returns its own different
	/// constant.
	/// </summary>
	public override int GetDataType() {
		return 221;
	}

	/// <summary>
	/// Writes only the field named by fieldName and returns true, or writes nothing and returns
	/// false for an unknown name; the names must match the ones UnmarshalField tests exactly,
	/// including case.
	/// </summary>
	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "challengingFloorId") {
			__os__.marshal(challengingFloorId);
			return true;
		}
		else if(fieldName == "extraAwards") {
			// A null dictionary is written as count 0, so after a round trip it becomes an empty
			// dictionary, not null.
			if(null != extraAwards) {
				__os__.compact_uint32((uint)extraAwards.Count);
				// Each entry is written key first, then value, the order UnmarshalField reads; for
				// example {4: r} becomes count 1, int 4, then r's own encoding.
				foreach(KeyValuePair<int, GCostOrBonusResult> pair in extraAwards) {
					int key = pair.Key;
					__os__.marshal(key);
					GCostOrBonusResult value = pair.Value;
					__os__.marshal(value);
				}
			} else __os__.compact_uint32(0);
			return true;
		}
		else if(fieldName == "buffMap") {
			if(null != buffMap) {
				__os__.compact_uint32((uint)buffMap.Count);
				foreach(KeyValuePair<int, System.Collections.Generic.List<int>> pair in buffMap) {
					int key = pair.Key;
					__os__.marshal(key);
					System.Collections.Generic.List<int> value = pair.Value;
					if(null != value) {
						__os__.compact_uint32((uint)value.Count);
						for(int i = 0; i < value.Count; ++i)
							__os__.marshal(value[i]);
					} else __os__.compact_uint32(0);
				}
			} else __os__.compact_uint32(0);
			return true;
		}
		else if(fieldName == "star") {
			__os__.marshal(star);
			return true;
		}
		else if(fieldName == "starRemain") {
			__os__.marshal(starRemain);
			return true;
		}
		else if(fieldName == "buffInUseList") {
			if(null != buffInUseList) {
				__os__.compact_uint32((uint)buffInUseList.Count);
				for(int i = 0; i < buffInUseList.Count; ++i)
					__os__.marshal(buffInUseList[i]);
			} else __os__.compact_uint32(0);
			return true;
		} else return false;
	}

	/// <summary>
	/// Every collection branch builds a new container and replaces the field, so whatever the
	/// object held before is discarded, not merged.
	/// </summary>
	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "challengingFloorId") {
			challengingFloorId = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "extraAwards") {
			// The count is read before the container is built; with count 0 the loop does not run
			// and the field ends as an empty dictionary.
			uint __size__ = __os__.uncompact_uint32();
			extraAwards = new System.Collections.Generic.Dictionary<int,GCostOrBonusResult>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				int _key_ = 0;
				_key_ = __os__.unmarshal_int();
				// A fresh GCostOrBonusResult is handed to unmarshal, and the returned object, cast
				// back, is what gets stored.
				GCostOrBonusResult _value_ = new GCostOrBonusResult();
				_value_ = (GCostOrBonusResult)__os__.unmarshal(_value_);
				extraAwards.Add(_key_, _value_);
			}
			return true;
		}
		else if(fieldName == "buffMap") {
			uint __size__ = __os__.uncompact_uint32();
			buffMap = new System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<int>>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				int _key_ = 0;
				_key_ = __os__.unmarshal_int();
				System.Collections.Generic.List<int> _value_ = new System.Collections.Generic.List<int>();
				// The inner count follows the key directly, mirroring how MarshalField writes each
				// list after its key.
				uint __size__2 = __os__.uncompact_uint32();
				_value_ = new System.Collections.Generic.List<int>();
				for(uint __i__2 = 0; __i__2 < __size__2; ++__i__2) {
					int _0 = 0;
					_0 = __os__.unmarshal_int();
					_value_.Add(_0);
				}
				buffMap.Add(_key_, _value_);
			}
			return true;
		}
		else if(fieldName == "star") {
			star = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "starRemain") {
			starRemain = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "buffInUseList") {
			uint __size__ = __os__.uncompact_uint32();
			buffInUseList = new System.Collections.Generic.List<int>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				int _elem_ = 0;
				_elem_ = __os__.unmarshal_int();
				buffInUseList.Add(_elem_);
			}
			return true;
		} else return false;
	}

	/// <summary>
	/// Produces text such as
	/// {GEndlessChallengeDungeonResponse:{challengingFloorId:3,extraAwards:{...},...}} and returns
	/// the same builder so calls can be chained.
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GEndlessChallengeDungeonResponse:{");
		sb.Append("challengingFloorId:").Append(challengingFloorId);
		sb.Append(",extraAwards:");
		if(null != extraAwards) {
			sb.Append('{');
			int __i__ = 0;
			// The counter suppresses the comma only before the first entry; entries appear in the
			// dictionary's enumeration order, which is not sorted by key.
			foreach(KeyValuePair<int, GCostOrBonusResult> pair in extraAwards) {
				int __1__ = __i__++;
				if(__1__ != 0) sb.Append(',');
				sb.Append(pair.Key);
				sb.Append(":");
				LANRAREL.IO.ProtocolExtension.AppendEx(sb, pair.Value);
			}
			sb.Append("}");
		} else sb.Append("null");
		sb.Append(",buffMap:");
		if(null != buffMap) {
			sb.Append('{');
			int __i__ = 0;
			foreach(KeyValuePair<int, System.Collections.Generic.List<int>> pair in buffMap) {
				int __1__ = __i__++;
				if(__1__ != 0) sb.Append(',');
				sb.Append(pair.Key);
				sb.Append(":");
				// A null list value prints as null while an empty one prints as [], so the dump
				// tells the two apart even though the stream form does not.
				if(null != pair.Value) {
					sb.Append('[');
					for(int __i2__ = 0; __i2__ < pair.Value.Count; ++__i2__) {
						int __2__ = __i2__;
						if(__2__ != 0) sb.Append(",");
						sb.Append(pair.Value[__i2__]);
					}
					sb.Append("]");
				} else sb.Append("null");
			}
			sb.Append("}");
		} else sb.Append("null");
		// For example, star 2 and starRemain 1 print as ,star:2,starRemain:1.
		sb.Append(",star:").Append(star);
		sb.Append(",starRemain:").Append(starRemain);
		sb.Append(",buffInUseList:");
		if(null != buffInUseList) {
			sb.Append('[');
			// For the list [3,5] this prints [3,5]; a comma goes before every element after the
			// first.
			for(int __i__ = 0; __i__ < buffInUseList.Count; ++__i__) {
				int __1__ = __i__;
				if(__1__ != 0) sb.Append(",");
				sb.Append(buffInUseList[__i__]);
			}
			sb.Append("]");
		} else sb.Append("null");
		sb.Append("}}");
		return sb;
	}

}
}
