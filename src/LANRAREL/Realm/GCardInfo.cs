/*
 * Holds a server id, a role id and an int-to-int map, and moves one of them to or from an
 * OctetsStream per call, chosen by field name. The two field handlers test the name against each
 * known name in turn. Any other name returns false and is left to the caller. AppendTo renders all
 * three fields as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GCardInfo : MarshalData 
{
	public int serverId;
	public long roleId;
	public Dictionary<int, int > infoMap = new Dictionary<int, int>();

	public GCardInfo()
	{
		this.serverId = 0;
		this.roleId = 0L;

	}

	public override int  GetDataType()
	{
		return 21210;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			__os__.marshal(this.serverId);
			return true;
		}
		if (fieldName == "roleId") {
			__os__.marshal(this.roleId);
			return true;
		}
		// Written as a compact count, then a key int and a value int per entry in enumeration
		// order, so {3:4} goes out as 1, 3, 4; a null map is sent as count 0 and reads back as an
		// empty map, not null.
		if (fieldName == "infoMap") {
		    if (this.infoMap != null) {
		        __os__.compact_uint32((uint)this.infoMap.Count);
		        foreach (KeyValuePair<int, int> __tmp1 in this.infoMap) {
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

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			this.serverId = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "roleId") {
			this.roleId = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "infoMap") {
		    uint __size = __os__.uncompact_uint32();
		    this.infoMap = new Dictionary<int, int>();
		    for (uint n = 0; n < __size; ++n) {
				int k = default(int);
				k = __os__.unmarshal_int();
				int v = default(int);
				v = __os__.unmarshal_int();
				// Dictionary.Add throws ArgumentException if the stream repeats a key.
				this.infoMap.Add(k, v);
		    }
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GCardInfo:{");
		sb.Append("serverId:").Append(this.serverId);
		sb.Append(",roleId:").Append(this.roleId);
		sb.Append(",infoMap:");
		if (this.infoMap != null) {
			sb.Append('{');
			int __index_1 = 0;
			foreach (KeyValuePair<int, int> __tmp1 in this.infoMap) {
				if (__index_1++ > 0) sb.Append(',');
				sb.Append(__tmp1.Key);
				sb.Append(':');
				sb.Append(__tmp1.Value);
			}
			sb.Append('}');
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}

};
}
