/*
 * Gathers the outcome of one operation into a single record: a hint type, five scalar amounts in
 * all, one nested closeness change, nine lists of nested records and an int-to-int map.
 * MarshalField and UnmarshalField each take a field name, match it against the sixteen known
 * names, move that one field through an OctetsStream and return true. Any other name returns
 * false. Lists and the map go out as a compact count followed by their entries; nested records are
 * handed to the stream's own marshal and unmarshal. AppendTo prints every field in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GCostOrBonusResult : MarshalData 
{
	public int hint_type;
	/// <summary>
	/// Every collection field, and closeness, is created at declaration, so a new instance holds
	/// empty collections and a zeroed GClosenessChange rather than nulls.
	/// </summary>
	public List<GRoleBagItemChange > bags = new List<GRoleBagItemChange>();
	public long money;
	public long exp;
	public long ringExp;
	/// <summary>
	/// Sent as a nested record; UnmarshalField passes this existing instance to the stream and
	/// stores whatever instance comes back.
	/// </summary>
	public GClosenessChange closeness = new GClosenessChange();
	public int cash;
	public List<GHero > heros = new List<GHero>();
	public List<GHeroFashion > herofashions = new List<GHeroFashion>();
	public List<GEidolon > eidolons = new List<GEidolon>();
	public List<GSpecificalBonus > bonuses = new List<GSpecificalBonus>();
	public List<GCurrentValue > currentValues = new List<GCurrentValue>();
	public List<GEffectResult > effectResults = new List<GEffectResult>();
	public List<GCaptain > captains = new List<GCaptain>();
	public List<GTitle > titles = new List<GTitle>();
	public Dictionary<int, int > captainPlaneMap = new Dictionary<int, int>();

	/// <summary>
	/// Only the five scalar fields are set here; the collections and closeness already got their
	/// values from their initializers.
	/// </summary>
	public GCostOrBonusResult()
	{
		this.hint_type = 0;
		this.money = 0L;
		this.exp = 0L;
		this.ringExp = 0L;
		this.cash = 0;

	}

	/// <summary>
	/// Constant code returned for this class; neither field handler reads it.
	/// </summary>
	public override int  GetDataType()
	{
		return 33;
	}
	/// <summary>
	/// Each call writes exactly one field, the one whose name matches; a single call never writes
	/// several fields.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "hint_type") {
			__os__.marshal(this.hint_type);
			return true;
		}
		// Every list branch below uses the same layout: a compact element count, then each element
		// marshalled in index order. A null list writes count 0, so the reading side turns it into
		// an empty list. A list of three records goes out as count 3 followed by the three
		// records.
		if (fieldName == "bags") {
		    if (this.bags != null) {
		        __os__.compact_uint32((uint)this.bags.Count);
		        for (int n = 0; n < this.bags.Count; ++n) {
					__os__.marshal(this.bags[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "money") {
			__os__.marshal(this.money);
			return true;
		}
		if (fieldName == "exp") {
			__os__.marshal(this.exp);
			return true;
		}
		if (fieldName == "ringExp") {
			__os__.marshal(this.ringExp);
			return true;
		}
		// Marshalled as one nested record with no count in front, unlike the lists.
		if (fieldName == "closeness") {
			__os__.marshal(this.closeness);
			return true;
		}
		if (fieldName == "cash") {
			__os__.marshal(this.cash);
			return true;
		}
		if (fieldName == "heros") {
		    if (this.heros != null) {
		        __os__.compact_uint32((uint)this.heros.Count);
		        for (int n = 0; n < this.heros.Count; ++n) {
					__os__.marshal(this.heros[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "herofashions") {
		    if (this.herofashions != null) {
		        __os__.compact_uint32((uint)this.herofashions.Count);
		        for (int n = 0; n < this.herofashions.Count; ++n) {
					__os__.marshal(this.herofashions[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "eidolons") {
		    if (this.eidolons != null) {
		        __os__.compact_uint32((uint)this.eidolons.Count);
		        for (int n = 0; n < this.eidolons.Count; ++n) {
					__os__.marshal(this.eidolons[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "bonuses") {
		    if (this.bonuses != null) {
		        __os__.compact_uint32((uint)this.bonuses.Count);
		        for (int n = 0; n < this.bonuses.Count; ++n) {
					__os__.marshal(this.bonuses[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "currentValues") {
		    if (this.currentValues != null) {
		        __os__.compact_uint32((uint)this.currentValues.Count);
		        for (int n = 0; n < this.currentValues.Count; ++n) {
					__os__.marshal(this.currentValues[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "effectResults") {
		    if (this.effectResults != null) {
		        __os__.compact_uint32((uint)this.effectResults.Count);
		        for (int n = 0; n < this.effectResults.Count; ++n) {
					__os__.marshal(this.effectResults[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "captains") {
		    if (this.captains != null) {
		        __os__.compact_uint32((uint)this.captains.Count);
		        for (int n = 0; n < this.captains.Count; ++n) {
					__os__.marshal(this.captains[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		if (fieldName == "titles") {
		    if (this.titles != null) {
		        __os__.compact_uint32((uint)this.titles.Count);
		        for (int n = 0; n < this.titles.Count; ++n) {
					__os__.marshal(this.titles[n]);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		// The map goes out as a count, then a key int and a value int per entry in dictionary
		// enumeration order. Dictionary does not promise an order, so two equal maps may be
		// written with their pairs in a different sequence.
		if (fieldName == "captainPlaneMap") {
		    if (this.captainPlaneMap != null) {
		        __os__.compact_uint32((uint)this.captainPlaneMap.Count);
		        foreach (KeyValuePair<int, int> __tmp1 in this.captainPlaneMap) {
					int kt = __tmp1.Key;
					__os__.marshal(kt);
					int vt = __tmp1.Value;
					__os__.marshal(vt);
		        }
		    } else {
		        __os__.compact_uint32(0);
		    }
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each branch replaces its field instead of adding to it, so reading the same field twice
	/// keeps only the second read.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "hint_type") {
			this.hint_type = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "bags") {
		    // The count is read first and the list is rebuilt from scratch; a count of 0 yields an
		    // empty list.
		    uint __size = __os__.uncompact_uint32();
		    this.bags = new List<GRoleBagItemChange>();
		    for (uint n = 0; n < __size; ++n) {
				// A fresh element is built for each slot and passed to the stream's unmarshal; the
				// returned object, cast back to GRoleBagItemChange, is what gets stored.
				GRoleBagItemChange element = new GRoleBagItemChange ();
				element = (GRoleBagItemChange)__os__.unmarshal(element );
				this.bags.Add(element);
		    }
			return true;
		}
		if (fieldName == "money") {
			this.money = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "exp") {
			this.exp = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "ringExp") {
			this.ringExp = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "closeness") {
			// The cast expects the stream to return a GClosenessChange; any other type would throw
			// InvalidCastException here.
			this.closeness = (GClosenessChange)__os__.unmarshal(this.closeness );
			return true;
		}
		if (fieldName == "cash") {
			this.cash = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "heros") {
		    // Same count-then-elements scheme as bags; heros, herofashions, eidolons, bonuses,
		    // currentValues, effectResults, captains and titles differ only in element type.
		    uint __size = __os__.uncompact_uint32();
		    this.heros = new List<GHero>();
		    for (uint n = 0; n < __size; ++n) {
				GHero element = new GHero ();
				element = (GHero)__os__.unmarshal(element );
				this.heros.Add(element);
		    }
			return true;
		}
		if (fieldName == "herofashions") {
		    uint __size = __os__.uncompact_uint32();
		    this.herofashions = new List<GHeroFashion>();
		    for (uint n = 0; n < __size; ++n) {
				GHeroFashion element = new GHeroFashion ();
				element = (GHeroFashion)__os__.unmarshal(element );
				this.herofashions.Add(element);
		    }
			return true;
		}
		if (fieldName == "eidolons") {
		    uint __size = __os__.uncompact_uint32();
		    this.eidolons = new List<GEidolon>();
		    for (uint n = 0; n < __size; ++n) {
				GEidolon element = new GEidolon ();
				element = (GEidolon)__os__.unmarshal(element );
				this.eidolons.Add(element);
		    }
			return true;
		}
		if (fieldName == "bonuses") {
		    uint __size = __os__.uncompact_uint32();
		    this.bonuses = new List<GSpecificalBonus>();
		    for (uint n = 0; n < __size; ++n) {
				GSpecificalBonus element = new GSpecificalBonus ();
				element = (GSpecificalBonus)__os__.unmarshal(element );
				this.bonuses.Add(element);
		    }
			return true;
		}
		if (fieldName == "currentValues") {
		    uint __size = __os__.uncompact_uint32();
		    this.currentValues = new List<GCurrentValue>();
		    for (uint n = 0; n < __size; ++n) {
				GCurrentValue element = new GCurrentValue ();
				element = (GCurrentValue)__os__.unmarshal(element );
				this.currentValues.Add(element);
		    }
			return true;
		}
		if (fieldName == "effectResults") {
		    uint __size = __os__.uncompact_uint32();
		    this.effectResults = new List<GEffectResult>();
		    for (uint n = 0; n < __size; ++n) {
				GEffectResult element = new GEffectResult ();
				element = (GEffectResult)__os__.unmarshal(element );
				this.effectResults.Add(element);
		    }
			return true;
		}
		if (fieldName == "captains") {
		    uint __size = __os__.uncompact_uint32();
		    this.captains = new List<GCaptain>();
		    for (uint n = 0; n < __size; ++n) {
				GCaptain element = new GCaptain ();
				element = (GCaptain)__os__.unmarshal(element );
				this.captains.Add(element);
		    }
			return true;
		}
		if (fieldName == "titles") {
		    uint __size = __os__.uncompact_uint32();
		    this.titles = new List<GTitle>();
		    for (uint n = 0; n < __size; ++n) {
				GTitle element = new GTitle ();
				element = (GTitle)__os__.unmarshal(element );
				this.titles.Add(element);
		    }
			return true;
		}
		// Keys and values are read as int pairs; Dictionary.Add throws ArgumentException if a key
		// appears twice, leaving the pairs read so far in the new map.
		if (fieldName == "captainPlaneMap") {
		    uint __size = __os__.uncompact_uint32();
		    this.captainPlaneMap = new Dictionary<int, int>();
		    for (uint n = 0; n < __size; ++n) {
				int k = default(int);
				k = __os__.unmarshal_int();
				int v = default(int);
				v = __os__.unmarshal_int();
				this.captainPlaneMap.Add(k, v);
		    }
			return true;
		}
		// Names that match no field return false, so the caller can tell that the field was not
		// handled here.
		return false;
	}
	/// <summary>
	/// Produces one line of text in field order: lists print in brackets, the map in braces, nested
	/// records through AppendEx, and a null collection as the word null.
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GCostOrBonusResult:{");
		sb.Append("hint_type:").Append(this.hint_type);
		sb.Append(",bags:");
		if (this.bags != null) {
			sb.Append('[');
			for (int n = 0; n < this.bags.Count; ++n) {
				// The comma is written before every element except the first, so two bags print as
				// [a,b] and an empty list as [].
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.bags[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",money:").Append(this.money);
		sb.Append(",exp:").Append(this.exp);
		sb.Append(",ringExp:").Append(this.ringExp);
		sb.Append(",closeness:").AppendEx(this.closeness);
		sb.Append(",cash:").Append(this.cash);
		sb.Append(",heros:");
		if (this.heros != null) {
			sb.Append('[');
			for (int n = 0; n < this.heros.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.heros[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",herofashions:");
		if (this.herofashions != null) {
			sb.Append('[');
			for (int n = 0; n < this.herofashions.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.herofashions[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",eidolons:");
		if (this.eidolons != null) {
			sb.Append('[');
			for (int n = 0; n < this.eidolons.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.eidolons[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",bonuses:");
		if (this.bonuses != null) {
			sb.Append('[');
			for (int n = 0; n < this.bonuses.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.bonuses[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",currentValues:");
		if (this.currentValues != null) {
			sb.Append('[');
			for (int n = 0; n < this.currentValues.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.currentValues[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",effectResults:");
		if (this.effectResults != null) {
			sb.Append('[');
			for (int n = 0; n < this.effectResults.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.effectResults[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",captains:");
		if (this.captains != null) {
			sb.Append('[');
			for (int n = 0; n < this.captains.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.captains[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",titles:");
		if (this.titles != null) {
			sb.Append('[');
			for (int n = 0; n < this.titles.Count; ++n) {
				if (n > 0) sb.Append(',');
				sb.AppendEx(this.titles[n]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",captainPlaneMap:");
		if (this.captainPlaneMap != null) {
			sb.Append('{');
			int __index_1 = 0;
			foreach (KeyValuePair<int, int> __tmp1 in this.captainPlaneMap) {
				// __index_1 counts entries as they are printed, so the comma is skipped only for
				// the first pair; a map of 1 to 2 and 3 to 4 prints as {1:2,3:4}.
				if (__index_1++ > 0) sb.Append(',');
				sb.Append(__tmp1.Key);
				sb.Append(':');
				sb.Append(__tmp1.Value);
			}
			sb.Append('}');
		} else {
			sb.Append("null");
		}
		// The two closing braces match the {GCostOrBonusResult:{ opening.
		sb.Append("}}");
		return sb;
	}

};
}
