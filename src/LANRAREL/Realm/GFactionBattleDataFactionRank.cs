/*
 * Holds one faction's ranking entry: ids, a name, a score, an int list and two more ints. It moves
 * each field by name to and from an OctetsStream, and AppendTo renders the same seven fields as
 * text.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.Common;
public class GFactionBattleDataFactionRank : LANRAREL.Common.MarshalData {
	public long factionId = 0L;
	public String factionName = "";
	public int serverId = 0;
	public int factionScore = 0;
	/// <summary>
	/// The string "occupyCitis" tested in MarshalField and UnmarshalField must match this spelling
	/// exactly, or that branch is not reached and the method returns false.
	/// </summary>
	public System.Collections.Generic.List<int> occupyCitis = new System.Collections.Generic.List<int>();
	public int occupyFortNum = 0;
	public int scorePerUnitTime = 0;

	public GFactionBattleDataFactionRank() {
	}

	public override int GetDataType() {
		return 141;
	}

	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "factionId") {
			__os__.marshal(factionId);
			return true;
		}
		else if(fieldName == "factionName") {
			__os__.marshal(factionName);
			return true;
		}
		else if(fieldName == "serverId") {
			__os__.marshal(serverId);
			return true;
		}
		else if(fieldName == "factionScore") {
			__os__.marshal(factionScore);
			return true;
		}
		else if(fieldName == "occupyCitis") {
			// The count goes first as a compact uint32, then each int; null goes out as count 0
			// and reads back as an empty list.
			if(null != occupyCitis) {
				__os__.compact_uint32((uint)occupyCitis.Count);
				for(int i = 0; i < occupyCitis.Count; ++i)
					__os__.marshal(occupyCitis[i]);
			} else __os__.compact_uint32(0);
			return true;
		}
		else if(fieldName == "occupyFortNum") {
			__os__.marshal(occupyFortNum);
			return true;
		}
		else if(fieldName == "scorePerUnitTime") {
			__os__.marshal(scorePerUnitTime);
			return true;
		} else return false;
	}

	/// <summary>
	/// Returns false for any name outside the seven, without reading anything from the stream.
	/// </summary>
	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "factionId") {
			factionId = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "factionName") {
			factionName = __os__.unmarshal_String();
			return true;
		}
		else if(fieldName == "serverId") {
			serverId = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "factionScore") {
			factionScore = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "occupyCitis") {
			uint __size__ = __os__.uncompact_uint32();
			occupyCitis = new System.Collections.Generic.List<int>();
			for(uint __i__ = 0; __i__ < __size__; ++__i__) {
				int _elem_ = 0;
				_elem_ = __os__.unmarshal_int();
				occupyCitis.Add(_elem_);
			}
			return true;
		}
		else if(fieldName == "occupyFortNum") {
			occupyFortNum = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "scorePerUnitTime") {
			scorePerUnitTime = __os__.unmarshal_int();
			return true;
		} else return false;
	}

	/// <summary>
	/// For factionScore 120 and occupyCitis [2,9] the text contains
	/// factionScore:120,occupyCitis:[2,9]; a null list prints as null.
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GFactionBattleDataFactionRank:{");
		sb.Append("factionId:").Append(factionId);
		sb.Append(",factionName:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, factionName);
		sb.Append(",serverId:").Append(serverId);
		sb.Append(",factionScore:").Append(factionScore);
		sb.Append(",occupyCitis:");
		if(null != occupyCitis) {
			sb.Append('[');
			for(int __i__ = 0; __i__ < occupyCitis.Count; ++__i__) {
				int __1__ = __i__;
				if(__1__ != 0) sb.Append(",");
				sb.Append(occupyCitis[__i__]);
			}
			sb.Append("]");
		} else sb.Append("null");
		sb.Append(",occupyFortNum:").Append(occupyFortNum);
		sb.Append(",scorePerUnitTime:").Append(scorePerUnitTime);
		sb.Append("}}");
		return sb;
	}

}
}
