/*
 * Stores one record and converts each field by name to and from an OctetsStream: a time, source
 * and destination server ids, faction ids, role ids and role names, three byte values and an int
 * map index. The two field methods must agree on the encoding for each name. AppendTo prints all
 * thirteen fields in declaration order.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.Common;
public class GFactionBattleDataBattleRecord : LANRAREL.Common.MarshalData {
	public long time = 0L;
	public int srcServerId = 0;
	public long srcFactionId = 0L;
	public long srcRoleId = 0L;
	public String srcRoleName = "";
	public int dstServerId = 0;
	public long dstFactionId = 0L;
	public long dstRoleId = 0L;
	public String dstRoleName = "";
	/// <summary>
	/// A byte holds 0 to 255; the byte overload writes it and unmarshal_byte reads it back.
	/// </summary>
	public byte regionIndex = (byte)0;
	/// <summary>
	/// Unlike the byte fields around it, mapIndex is an int and uses the int calls.
	/// </summary>
	public int mapIndex = 0;
	public byte fortIndex = (byte)0;
	/// <summary>
	/// Limited to 0 to 255 as a byte; allowing larger values means changing the type together with
	/// its marshal and unmarshal calls.
	/// </summary>
	public byte consecutiveWin = (byte)0;

	public GFactionBattleDataBattleRecord() {
	}

	public override int GetDataType() {
		return 147;
	}

	/// <summary>
	/// The src and dst groups use identical types in the same order, so swapping two names of the
	/// same type would swap the data without any error.
	/// </summary>
	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "time") {
			__os__.marshal(time);
			return true;
		}
		else if(fieldName == "srcServerId") {
			__os__.marshal(srcServerId);
			return true;
		}
		else if(fieldName == "srcFactionId") {
			__os__.marshal(srcFactionId);
			return true;
		}
		else if(fieldName == "srcRoleId") {
			__os__.marshal(srcRoleId);
			return true;
		}
		else if(fieldName == "srcRoleName") {
			__os__.marshal(srcRoleName);
			return true;
		}
		else if(fieldName == "dstServerId") {
			__os__.marshal(dstServerId);
			return true;
		}
		else if(fieldName == "dstFactionId") {
			__os__.marshal(dstFactionId);
			return true;
		}
		else if(fieldName == "dstRoleId") {
			__os__.marshal(dstRoleId);
			return true;
		}
		else if(fieldName == "dstRoleName") {
			__os__.marshal(dstRoleName);
			return true;
		}
		else if(fieldName == "regionIndex") {
			__os__.marshal(regionIndex);
			return true;
		}
		else if(fieldName == "mapIndex") {
			__os__.marshal(mapIndex);
			return true;
		}
		else if(fieldName == "fortIndex") {
			__os__.marshal(fortIndex);
			return true;
		}
		else if(fieldName == "consecutiveWin") {
			__os__.marshal(consecutiveWin);
			return true;
		} else return false;
	}

	/// <summary>
	/// Byte fields must be read with unmarshal_byte; any other read call would not match what the
	/// byte overload wrote.
	/// </summary>
	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "time") {
			time = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "srcServerId") {
			srcServerId = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "srcFactionId") {
			srcFactionId = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "srcRoleId") {
			srcRoleId = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "srcRoleName") {
			srcRoleName = __os__.unmarshal_String();
			return true;
		}
		else if(fieldName == "dstServerId") {
			dstServerId = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "dstFactionId") {
			dstFactionId = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "dstRoleId") {
			dstRoleId = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "dstRoleName") {
			dstRoleName = __os__.unmarshal_String();
			return true;
		}
		else if(fieldName == "regionIndex") {
			regionIndex = __os__.unmarshal_byte();
			return true;
		}
		else if(fieldName == "mapIndex") {
			mapIndex = __os__.unmarshal_int();
			return true;
		}
		else if(fieldName == "fortIndex") {
			fortIndex = __os__.unmarshal_byte();
			return true;
		}
		else if(fieldName == "consecutiveWin") {
			consecutiveWin = __os__.unmarshal_byte();
			return true;
		} else return false;
	}

	/// <summary>
	/// Bytes append as numbers, so fortIndex 3 prints as fortIndex:3; the role names go through
	/// AppendEx.
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GFactionBattleDataBattleRecord:{");
		sb.Append("time:").Append(time);
		sb.Append(",srcServerId:").Append(srcServerId);
		sb.Append(",srcFactionId:").Append(srcFactionId);
		sb.Append(",srcRoleId:").Append(srcRoleId);
		sb.Append(",srcRoleName:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, srcRoleName);
		sb.Append(",dstServerId:").Append(dstServerId);
		sb.Append(",dstFactionId:").Append(dstFactionId);
		sb.Append(",dstRoleId:").Append(dstRoleId);
		sb.Append(",dstRoleName:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, dstRoleName);
		sb.Append(",regionIndex:").Append(regionIndex);
		sb.Append(",mapIndex:").Append(mapIndex);
		sb.Append(",fortIndex:").Append(fortIndex);
		sb.Append(",consecutiveWin:").Append(consecutiveWin);
		sb.Append("}}");
		return sb;
	}

}
}
