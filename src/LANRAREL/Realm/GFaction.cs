/*
 * Holds one faction's record and transfers each field by name to and from an OctetsStream: ids, a
 * name, several int fields, a fund, a notice text, an int list and several long values.
 * MarshalField and UnmarshalField test the same fifteen names and return false for any other.
 * AppendTo writes all fields as text, sending the string fields through ProtocolExtension.AppendEx
 * and appending numbers directly.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.Common;
public class GFaction : LANRAREL.Common.MarshalData {
	public long factionid = 0L;
	/// <summary>
	/// Starts as an empty string rather than null; it is written with the string overload and read
	/// back with unmarshal_String.
	/// </summary>
	public String factionname = "";
	public int alias = 0;
	public int level = 0;
	public int badge = 0;
	public long president_id = 0L;
	public String president_name = "";
	public int rank = 0;
	public long fund = 0L;
	public String notification = "";
	/// <summary>
	/// Uses the same list encoding as the other classes: count first, then the ints, with null sent
	/// as count 0.
	/// </summary>
	public System.Collections.Generic.List<int> facilities = new System.Collections.Generic.List<int>();
	public long version = 0L;
	public long faction_battle_apply_season = 0L;
	public long resign_cooldown_time = 0L;
	public long candidate_id = 0L;

	public GFaction() {
	}

	public override int GetDataType() {
		return 92;
	}

	/// <summary>
	/// Only the branch whose name matches runs; the order of the tests does not change the output,
	/// only which name maps to which encoding.
	/// </summary>
	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "factionid") {
			__os__.marshal(factionid);
			return true;
		}
		else if(fieldName == "factionname") {
			__os__.marshal(factionname);
			return true;
		}
		else if(fieldName == "alias") {
			__os__.marshal(alias);
			return true;
		}
		else if(fieldName == "level") {
			__os__.marshal(level);
			return true;
		}
		else if(fieldName == "badge") {
			__os__.marshal(badge);
			return true;
		}
		else if(fieldName == "president_id") {
			__os__.marshal(president_id);
			return true;
		}
		else if(fieldName == "president_name") {
			__os__.marshal(president_name);
			return true;
		}
		else if(fieldName == "rank") {
			__os__.marshal(rank);
			return true;
		}
		else if(fieldName == "fund") {
			__os__.marshal(fund);
			return true;
		}
		else if(fieldName == "notification") {
			__os__.marshal(notification);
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
		}
		else if(fieldName == "faction_battle_apply_season") {
			__os__.marshal(faction_battle_apply_season);
			return true;
		}
		else if(fieldName == "resign_cooldown_time") {
			__os__.marshal(resign_cooldown_time);
			return true;
		}
		else if(fieldName == "candidate_id") {
			__os__.marshal(candidate_id);
			return true;
		} else return false;
	}

	/// <summary>
	/// Each branch reads with the call that mirrors its write overload: unmarshal_int for ints,
	/// unmarshal_long for longs and unmarshal_String for strings.
	/// </summary>
	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "factionid") {
			factionid = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "factionname") {
			factionname = __os__.unmarshal_String();
			return true;
		}
		else if(fieldName == "alias") {
			alias = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "level") {
			level = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "badge") {
			badge = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "president_id") {
			president_id = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "president_name") {
			president_name = __os__.unmarshal_String();
			return true;
		}
		else if(fieldName == "rank") {
			rank = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "fund") {
			fund = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "notification") {
			notification = __os__.unmarshal_String();
			return true;
		}
		else if(fieldName == "facilities") {
			// A new list is built even for count 0, so facilities is not left null after a read.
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
		}
		else if(fieldName == "faction_battle_apply_season") {
			faction_battle_apply_season = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "resign_cooldown_time") {
			resign_cooldown_time = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "candidate_id") {
			candidate_id = __os__.unmarshal_long();
			return true;
		} else return false;
	}

	/// <summary>
	/// Output begins {GFaction:{factionid: and lists the fields in declaration order; for
	/// facilities [1,2] the text shows facilities:[1,2].
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GFaction:{");
		sb.Append("factionid:").Append(factionid);
		sb.Append(",factionname:");
		// Strings go through AppendEx instead of StringBuilder.Append.
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, factionname);
		sb.Append(",alias:").Append(alias);
		sb.Append(",level:").Append(level);
		sb.Append(",badge:").Append(badge);
		sb.Append(",president_id:").Append(president_id);
		sb.Append(",president_name:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, president_name);
		sb.Append(",rank:").Append(rank);
		sb.Append(",fund:").Append(fund);
		sb.Append(",notification:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, notification);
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
		sb.Append(",faction_battle_apply_season:").Append(faction_battle_apply_season);
		sb.Append(",resign_cooldown_time:").Append(resign_cooldown_time);
		sb.Append(",candidate_id:").Append(candidate_id);
		sb.Append("}}");
		return sb;
	}

}
}
