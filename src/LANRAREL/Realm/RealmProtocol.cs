/*
 * Defines message types for the realm layer: room notices, room operations and quick entry, room
 * status records, team dungeon flops, role info lookups, shop opening and charge info, and task
 * accept and change requests. Each protocol class serializes itself field by field: MarshalField
 * writes the field named by the caller to an OctetsStream, and UnmarshalField reads it back with
 * the matching typed call. A name matches only when it equals a branch's string literal exactly.
 * AppendTo renders the message as brace-delimited text with its type id and serial followed by its
 * fields.
 */
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

#pragma warning disable 1591, 0169, 0219

namespace LANRAREL.Realm{
/// <summary>
/// Room notice message whose notifyType byte is accompanied by two long parameters, a server id for
/// the first parameter, full role info and a list of server/role id pairs.
/// </summary>
public class RoomNotify : Protocol
{
	/// <summary>
	/// The same literal is passed to the base constructor below, so changing one without the other
	/// leaves the constant and the instance's protocol type disagreeing.
	/// </summary>
	public const int PROTOCOL_TYPE = 20309;
	public byte notifyType = (byte)(0);
	public int parameter1ServerId = 0;
	public long parameter1 = 0L;
	public long parameter2 = 0L;
	public GRoleInfo roleInfo = new GRoleInfo();
	/// <summary>
	/// Starts as an empty list; if it is set to null, marshalling writes a zero count, so the
	/// receiver sees an empty list rather than null.
	/// </summary>
	public List<GServerRoleId> members = new List<GServerRoleId>();

	/// <summary>
	/// Passes the type id 20309 and the number 1024 to the Protocol base constructor.
	/// </summary>
	public RoomNotify() : base(20309, 1024) {}

	/// <summary>
	/// Handles one field per call, chosen by name. It returns true once the field has been written
	/// and false for any name it does not know, so the order of the if-chain does not affect the
	/// byte layout; the sequence of names the caller asks for does.
	/// </summary>
	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="notifyType"){ __os__.marshal(notifyType); return true; }
		else if (fieldName=="parameter1ServerId"){ __os__.marshal(parameter1ServerId); return true; }
		else if (fieldName=="parameter1"){ __os__.marshal(parameter1); return true; }
		else if (fieldName=="parameter2"){ __os__.marshal(parameter2); return true; }
		else if (fieldName=="roleInfo"){ __os__.marshal(roleInfo); return true; }
		else if (fieldName=="members")
		{
			// Null and empty lists produce the same bytes, a single zero count, so the two cases
			// cannot be told apart after the message is sent.
			if(members != null)
			{
				// The list is written as a compact count followed by each element in order; for
				// three members this is count 3 and then three marshalled GServerRoleId values.
				__os__.compact_uint32((uint)members.Count);
				for(int __i=0; __i<members.Count; ++__i)
				{
					__os__.marshal(members[__i]);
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

	/// <summary>
	/// Mirror of MarshalField: every name read here must use the same type as the matching write,
	/// or the stream position drifts and every later field decodes wrong. Unknown names return
	/// false without reading anything.
	/// </summary>
	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="notifyType"){ notifyType = __os__.unmarshal_byte(); return true; }
		else if (fieldName=="parameter1ServerId"){ parameter1ServerId = __os__.unmarshal_int(); return true; }
		else if (fieldName=="parameter1"){ parameter1 = __os__.unmarshal_long(); return true; }
		else if (fieldName=="parameter2"){ parameter2 = __os__.unmarshal_long(); return true; }
		else if (fieldName=="roleInfo"){ roleInfo = (GRoleInfo)__os__.unmarshal(roleInfo); return true; }
		else if (fieldName=="members")
		{
			// The count is read before any element, and it alone bounds the loop; a count of zero
			// yields an empty list.
			uint __size__ = __os__.uncompact_uint32();
			// A new list replaces whatever the field held, so unmarshalling never appends to
			// earlier contents.
			members = new List<GServerRoleId>();
			for(uint __i=0; __i<__size__; ++__i)
			{
				// Each element gets a fresh instance so that list entries never share one object;
				// the cast result from unmarshal is what gets stored.
				GServerRoleId __v__= new GServerRoleId();
				__v__ = (GServerRoleId)__os__.unmarshal(__v__);
				members.Add(__v__);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Produces text of the form {RoomNotify:{type:20309,serial:S,notifyType:N,...,members:[...]}}
	/// and returns the same builder so calls can be chained.
	/// </summary>
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoomNotify:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",notifyType:").Append(notifyType);
		sb.Append(",parameter1ServerId:").Append(parameter1ServerId);
		sb.Append(",parameter1:").Append(parameter1);
		sb.Append(",parameter2:").Append(parameter2);
		sb.Append(",roleInfo:");
        sb.AppendEx(roleInfo);
		sb.Append(",members:");
		// Prints "null" for a null list and "[]" for an empty one, even though both go over the
		// wire identically.
		if(members != null)
		{
			sb.Append("[");
			for (int __i=0; __i<members.Count; ++__i)
			{
				// A comma is written before every element except the first, so three members print
				// as [a,b,c] with no trailing separator.
				if(__i > 0) sb.Append(",");
                sb.AppendEx(members[__i]);
			}
			sb.Append("]");
		}
		else sb.Append("null");
		sb.Append("}}");
		return sb;
	}

} // RoomNotify
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Room operation request carrying an operate byte, a target server id, two long parameters, a
/// single string, a list of strings and a raw Octets payload.
/// </summary>
public class RoomOperate : Protocol
{
	public const int PROTOCOL_TYPE = 20306;
	public byte operate = (byte)(0);
	public int targetServerId = 0;
	public long parameter1 = 0L;
	public long parameter2 = 0L;
	/// <summary>
	/// Defaults to the empty string rather than null.
	/// </summary>
	public string msg = "";
	public List<string> msgs = new List<string>();
	public Octets extra = new Octets();

	/// <summary>
	/// Passes 2048 to the base constructor, unlike the 1024 used by most messages in this file.
	/// </summary>
	public RoomOperate() : base(20306, 2048) {}

	/// <summary>
	/// Same name-driven dispatch as the other messages; the list field writes a count prefix and
	/// then each string.
	/// </summary>
	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="operate"){ __os__.marshal(operate); return true; }
		else if (fieldName=="targetServerId"){ __os__.marshal(targetServerId); return true; }
		else if (fieldName=="parameter1"){ __os__.marshal(parameter1); return true; }
		else if (fieldName=="parameter2"){ __os__.marshal(parameter2); return true; }
		else if (fieldName=="msg"){ __os__.marshal(msg); return true; }
		else if (fieldName=="msgs")
		{
			// A null msgs list is sent as a zero count and arrives as an empty list.
			if(msgs != null)
			{
				__os__.compact_uint32((uint)msgs.Count);
				for(int __i=0; __i<msgs.Count; ++__i)
				{
					__os__.marshal(msgs[__i]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
			return true;
		}
		else if (fieldName=="extra"){ __os__.marshal(extra); return true; }
		return false;
	}

	/// <summary>
	/// Reads must use the same per-field types as MarshalField: byte, int, two longs, string,
	/// counted string list and Octets.
	/// </summary>
	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="operate"){ operate = __os__.unmarshal_byte(); return true; }
		else if (fieldName=="targetServerId"){ targetServerId = __os__.unmarshal_int(); return true; }
		else if (fieldName=="parameter1"){ parameter1 = __os__.unmarshal_long(); return true; }
		else if (fieldName=="parameter2"){ parameter2 = __os__.unmarshal_long(); return true; }
		else if (fieldName=="msg"){ msg = __os__.unmarshal_String(); return true; }
		else if (fieldName=="msgs")
		{
			// The element count comes from the stream and drives the loop; zero gives an empty
			// list.
			uint __size__ = __os__.uncompact_uint32();
			// The old list is discarded, not cleared, so any reference held elsewhere to the
			// previous list keeps its old contents.
			msgs = new List<string>();
			for(uint __i=0; __i<__size__; ++__i)
			{
				string __v__= __os__.unmarshal_String();
				msgs.Add(__v__);
			}
			return true;
		}
		else if (fieldName=="extra"){ extra = __os__.unmarshal_Octets(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		// Follows the same text layout as RoomNotify; strings and the Octets payload go through
		// AppendEx, while numeric fields use plain Append.
		sb.Append("{RoomOperate:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",operate:").Append(operate);
		sb.Append(",targetServerId:").Append(targetServerId);
		sb.Append(",parameter1:").Append(parameter1);
		sb.Append(",parameter2:").Append(parameter2);
		sb.Append(",msg:");
        sb.AppendEx(msg);
		sb.Append(",msgs:");
		if(msgs != null)
		{
			sb.Append("[");
			for (int __i=0; __i<msgs.Count; ++__i)
			{
				if(__i > 0) sb.Append(",");
                sb.AppendEx(msgs[__i]);
			}
			sb.Append("]");
		}
		else sb.Append("null");
		sb.Append(",extra:");
        sb.AppendEx(extra);
		sb.Append("}}");
		return sb;
	}

} // RoomOperate
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Reply message with type 20307, one above RoomOperate's 20306; it echoes an operate byte and two
/// long parameters but has no server id or text fields.
/// </summary>
public class RoomOperate_Re : Protocol
{
	public const int PROTOCOL_TYPE = 20307;
	public byte operate = (byte)(0);
	public long parameter1 = 0L;
	public long parameter2 = 0L;

	public RoomOperate_Re() : base(20307, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="operate"){ __os__.marshal(operate); return true; }
		else if (fieldName=="parameter1"){ __os__.marshal(parameter1); return true; }
		else if (fieldName=="parameter2"){ __os__.marshal(parameter2); return true; }
		// Returns false for any name outside operate, parameter1 and parameter2.
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="operate"){ operate = __os__.unmarshal_byte(); return true; }
		else if (fieldName=="parameter1"){ parameter1 = __os__.unmarshal_long(); return true; }
		else if (fieldName=="parameter2"){ parameter2 = __os__.unmarshal_long(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoomOperate_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",operate:").Append(operate);
		sb.Append(",parameter1:").Append(parameter1);
		sb.Append(",parameter2:").Append(parameter2);
		sb.Append("}}");
		return sb;
	}

} // RoomOperate_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Quick room entry request made of a room type byte and one MarshalData value.
/// </summary>
public class RoomQuickEnterId : Protocol
{
	public const int PROTOCOL_TYPE = 20319;
	public byte roomType = (byte)(0);
	/// <summary>
	/// Starts as null, unlike the object fields of the other messages, which are created on
	/// construction.
	/// </summary>
	public MarshalData quickData = null;

	/// <summary>
	/// Passes 128 to the base constructor, smaller than the value used by the other messages here.
	/// </summary>
	public RoomQuickEnterId() : base(20319, 128) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roomType"){ __os__.marshal(roomType); return true; }
		else if (fieldName=="quickData"){ __os__.marshal(quickData); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// quickData is taken from unmarshal_MarshalData's return value, rather than being filled
		// into an existing instance as roleInfo and shop are.
		if (fieldName=="roomType"){ roomType = __os__.unmarshal_byte(); return true; }
		else if (fieldName=="quickData"){ quickData = __os__.unmarshal_MarshalData(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoomQuickEnterId:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roomType:").Append(roomType);
		sb.Append(",quickData:");
        sb.AppendEx(quickData);
		sb.Append("}}");
		return sb;
	}

} // RoomQuickEnterId
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Reply to RoomQuickEnterId, type 20320 following 20319, carrying only a long room id.
/// </summary>
public class RoomQuickEnterId_Re : Protocol
{
	public const int PROTOCOL_TYPE = 20320;
	public long roomId = 0L;

	public RoomQuickEnterId_Re() : base(20320, 128) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roomId"){ __os__.marshal(roomId); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// Reads the single long; any other name returns false and consumes nothing.
		if (fieldName=="roomId"){ roomId = __os__.unmarshal_long(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoomQuickEnterId_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roomId:").Append(roomId);
		sb.Append("}}");
		return sb;
	}

} // RoomQuickEnterId_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// A MarshalData record rather than a Protocol, so it has no protocol type or serial and is
/// serialized as part of other messages.
/// </summary>
public class RoomStatus : MarshalData
{
	public long roomId = 0L;
	public byte roomType = (byte)(0);
	public int roomLimit = 0;
	public int roomNumber = 0;
	public bool roomIsBattle = false;
	public int roomDungeonIndex = 0;
	public long roomFaction = 0L;

	public RoomStatus() {}

	/// <summary>
	/// Returns the fixed data type number 119.
	/// </summary>
	public override int  GetDataType() { return 119; }

	/// <summary>
	/// Writes seven fields: two longs, a byte, three ints and a bool, each under its own name.
	/// </summary>
	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roomId"){ __os__.marshal(roomId); return true; }
		else if (fieldName=="roomType"){ __os__.marshal(roomType); return true; }
		else if (fieldName=="roomLimit"){ __os__.marshal(roomLimit); return true; }
		else if (fieldName=="roomNumber"){ __os__.marshal(roomNumber); return true; }
		else if (fieldName=="roomIsBattle"){ __os__.marshal(roomIsBattle); return true; }
		else if (fieldName=="roomDungeonIndex"){ __os__.marshal(roomDungeonIndex); return true; }
		else if (fieldName=="roomFaction"){ __os__.marshal(roomFaction); return true; }
		return false;
	}

	/// <summary>
	/// Each read type matches its write: roomId and roomFaction as long, roomType as byte,
	/// roomIsBattle as bool and the rest as int.
	/// </summary>
	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roomId"){ roomId = __os__.unmarshal_long(); return true; }
		else if (fieldName=="roomType"){ roomType = __os__.unmarshal_byte(); return true; }
		else if (fieldName=="roomLimit"){ roomLimit = __os__.unmarshal_int(); return true; }
		else if (fieldName=="roomNumber"){ roomNumber = __os__.unmarshal_int(); return true; }
		else if (fieldName=="roomIsBattle"){ roomIsBattle = __os__.unmarshal_bool(); return true; }
		else if (fieldName=="roomDungeonIndex"){ roomDungeonIndex = __os__.unmarshal_int(); return true; }
		else if (fieldName=="roomFaction"){ roomFaction = __os__.unmarshal_long(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		// Unlike the protocol classes, the text begins directly with roomId because there is no
		// type or serial to print.
		sb.Append("{RoomStatus:{");
		sb.Append("roomId:").Append(roomId);
		sb.Append(",roomType:").Append(roomType);
		sb.Append(",roomLimit:").Append(roomLimit);
		sb.Append(",roomNumber:").Append(roomNumber);
		sb.Append(",roomIsBattle:").Append(roomIsBattle);
		sb.Append(",roomDungeonIndex:").Append(roomDungeonIndex);
		sb.Append(",roomFaction:").Append(roomFaction);
		sb.Append("}}");
		return sb;
	}

} // RoomStatus
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Team dungeon flop request carrying a single byte index, so the index can only range from 0 to
/// 255.
/// </summary>
public class RoomTeamDungeonFlop : Protocol
{
	public const int PROTOCOL_TYPE = 20321;
	public byte index = (byte)(0);

	public RoomTeamDungeonFlop() : base(20321, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="index"){ __os__.marshal(index); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="index"){ index = __os__.unmarshal_byte(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoomTeamDungeonFlop:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",index:").Append(index);
		sb.Append("}}");
		return sb;
	}

} // RoomTeamDungeonFlop
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Flop notice made of a server id, a long stored in floper, and the same byte-sized index used by
/// RoomTeamDungeonFlop.
/// </summary>
public class RoomTeamDungeonFlopNotify : Protocol
{
	public const int PROTOCOL_TYPE = 20322;
	public int serverId = 0;
	public long floper = 0L;
	public byte index = (byte)(0);

	public RoomTeamDungeonFlopNotify() : base(20322, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="serverId"){ __os__.marshal(serverId); return true; }
		else if (fieldName=="floper"){ __os__.marshal(floper); return true; }
		else if (fieldName=="index"){ __os__.marshal(index); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// Field types are int, long and byte, matching the write side exactly.
		if (fieldName=="serverId"){ serverId = __os__.unmarshal_int(); return true; }
		else if (fieldName=="floper"){ floper = __os__.unmarshal_long(); return true; }
		else if (fieldName=="index"){ index = __os__.unmarshal_byte(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoomTeamDungeonFlopNotify:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",serverId:").Append(serverId);
		sb.Append(",floper:").Append(floper);
		sb.Append(",index:").Append(index);
		sb.Append("}}");
		return sb;
	}

} // RoomTeamDungeonFlopNotify
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Role info request made of a long role id and an int server id; its type 21723 is one below the
/// reply's 21724.
/// </summary>
public class ServerRoleRoleInfoGet : Protocol
{
	public const int PROTOCOL_TYPE = 21723;
	public long roleId = 0L;
	public int serverId = 0;

	public ServerRoleRoleInfoGet() : base(21723, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleId"){ __os__.marshal(roleId); return true; }
		else if (fieldName=="serverId"){ __os__.marshal(serverId); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleId"){ roleId = __os__.unmarshal_long(); return true; }
		else if (fieldName=="serverId"){ serverId = __os__.unmarshal_int(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ServerRoleRoleInfoGet:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleId:").Append(roleId);
		sb.Append(",serverId:").Append(serverId);
		sb.Append("}}");
		return sb;
	}

} // ServerRoleRoleInfoGet
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Reply carrying one GRoleInfo, which is unmarshalled into the existing instance and then cast
/// back.
/// </summary>
public class ServerRoleRoleInfoGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21724;
	public GRoleInfo roleInfo = new GRoleInfo();

	/// <summary>
	/// Passes 10240 to the base constructor, ten times the value used by the request.
	/// </summary>
	public ServerRoleRoleInfoGet_Re() : base(21724, 10240) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleInfo"){ __os__.marshal(roleInfo); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// The current roleInfo object is passed to unmarshal, and the field is then reassigned to
		// the cast result.
		if (fieldName=="roleInfo"){ roleInfo = (GRoleInfo)__os__.unmarshal(roleInfo); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ServerRoleRoleInfoGet_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleInfo:");
        sb.AppendEx(roleInfo);
		sb.Append("}}");
		return sb;
	}

} // ServerRoleRoleInfoGet_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Simple role info request with the same two fields as ServerRoleRoleInfoGet but a different type
/// id, 21721.
/// </summary>
public class ServerRoleSimpleRoleInfoGet : Protocol
{
	public const int PROTOCOL_TYPE = 21721;
	public long roleId = 0L;
	public int serverId = 0;

	public ServerRoleSimpleRoleInfoGet() : base(21721, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleId"){ __os__.marshal(roleId); return true; }
		else if (fieldName=="serverId"){ __os__.marshal(serverId); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleId"){ roleId = __os__.unmarshal_long(); return true; }
		else if (fieldName=="serverId"){ serverId = __os__.unmarshal_int(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ServerRoleSimpleRoleInfoGet:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleId:").Append(roleId);
		sb.Append(",serverId:").Append(serverId);
		sb.Append("}}");
		return sb;
	}

} // ServerRoleSimpleRoleInfoGet
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Reply to the simple lookup; it carries a GSimpleRoleInfo instead of a GRoleInfo and uses type
/// 21722.
/// </summary>
public class ServerRoleSimpleRoleInfoGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 21722;
	public GSimpleRoleInfo roleInfo = new GSimpleRoleInfo();

	public ServerRoleSimpleRoleInfoGet_Re() : base(21722, 10240) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleInfo"){ __os__.marshal(roleInfo); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="roleInfo"){ roleInfo = (GSimpleRoleInfo)__os__.unmarshal(roleInfo); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ServerRoleSimpleRoleInfoGet_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleInfo:");
        sb.AppendEx(roleInfo);
		sb.Append("}}");
		return sb;
	}

} // ServerRoleSimpleRoleInfoGet_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Charge info request with no fields of its own; only the protocol type and serial identify it.
/// </summary>
public class ShopChargeInfo : Protocol
{
	public const int PROTOCOL_TYPE = 10158;

	public ShopChargeInfo() : base(10158, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		// Every name returns false here, because the message has no fields to write.
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// Likewise, nothing is read for any name.
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ShopChargeInfo:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append("}}");
		return sb;
	}

} // ShopChargeInfo
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Charge info reply with an int charge id, a long charge_id_time and an int charge_point.
/// </summary>
public class ShopChargeInfo_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10159;
	public int charge_id = 0;
	public long charge_id_time = 0L;
	public int charge_point = 0;

	public ShopChargeInfo_Re() : base(10159, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="charge_id"){ __os__.marshal(charge_id); return true; }
		else if (fieldName=="charge_id_time"){ __os__.marshal(charge_id_time); return true; }
		else if (fieldName=="charge_point"){ __os__.marshal(charge_point); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// Reads int, long and int in the same per-name types as the writes.
		if (fieldName=="charge_id"){ charge_id = __os__.unmarshal_int(); return true; }
		else if (fieldName=="charge_id_time"){ charge_id_time = __os__.unmarshal_long(); return true; }
		else if (fieldName=="charge_point"){ charge_point = __os__.unmarshal_int(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ShopChargeInfo_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",charge_id:").Append(charge_id);
		sb.Append(",charge_id_time:").Append(charge_id_time);
		sb.Append(",charge_point:").Append(charge_point);
		sb.Append("}}");
		return sb;
	}

} // ShopChargeInfo_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Shop open request holding a single int shop_type.
/// </summary>
public class ShopOpen : Protocol
{
	public const int PROTOCOL_TYPE = 10152;
	public int shop_type = 0;

	public ShopOpen() : base(10152, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="shop_type"){ __os__.marshal(shop_type); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="shop_type"){ shop_type = __os__.unmarshal_int(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ShopOpen:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",shop_type:").Append(shop_type);
		sb.Append("}}");
		return sb;
	}

} // ShopOpen
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Reply holding one GShop object, created on construction so it is never null before
/// unmarshalling.
/// </summary>
public class ShopOpen_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10153;
	public GShop shop = new GShop();

	public ShopOpen_Re() : base(10153, 1024) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="shop"){ __os__.marshal(shop); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// Unmarshals into the existing shop and replaces the field with the cast result.
		if (fieldName=="shop"){ shop = (GShop)__os__.unmarshal(shop); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{ShopOpen_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",shop:");
        sb.AppendEx(shop);
		sb.Append("}}");
		return sb;
	}

} // ShopOpen_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Task accept request carrying a list of int ids; ids [5,7] are written as count 2 followed by the
/// two ints.
/// </summary>
public class TaskAccept : Protocol
{
	public const int PROTOCOL_TYPE = 18800;
	public List<int> ids = new List<int>();

	/// <summary>
	/// Passes 4096 to the base constructor, the largest value among the requests here.
	/// </summary>
	public TaskAccept() : base(18800, 4096) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="ids")
		{
			// A null ids list is sent as count zero, the same bytes as an empty list.
			if(ids != null)
			{
				__os__.compact_uint32((uint)ids.Count);
				for(int __i=0; __i<ids.Count; ++__i)
				{
					__os__.marshal(ids[__i]);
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

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="ids")
		{
			// The count read here bounds the loop; each element is read as a plain int.
			uint __size__ = __os__.uncompact_uint32();
			ids = new List<int>();
			for(uint __i=0; __i<__size__; ++__i)
			{
				int __v__= __os__.unmarshal_int();
				ids.Add(__v__);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{TaskAccept:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",ids:");
		if(ids != null)
		{
			sb.Append("[");
			for (int __i=0; __i<ids.Count; ++__i)
			{
				if(__i > 0) sb.Append(",");
				// Ints are appended directly with Append, whereas object elements in the other
				// lists go through AppendEx.
				sb.Append(ids[__i]);
			}
			sb.Append("]");
		}
		else sb.Append("null");
		sb.Append("}}");
		return sb;
	}

} // TaskAccept
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Task accept reply with an int retcode and a list of GTask objects.
/// </summary>
public class TaskAccept_Re : Protocol
{
	public const int PROTOCOL_TYPE = 18801;
	public int retcode = 0;
	public List<GTask> tasks = new List<GTask>();

	public TaskAccept_Re() : base(18801, 2048) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		// retcode is written before the list only if the caller asks for it first; layout follows
		// the requested names, not this branch order.
		if (fieldName=="retcode"){ __os__.marshal(retcode); return true; }
		else if (fieldName=="tasks")
		{
			if(tasks != null)
			{
				__os__.compact_uint32((uint)tasks.Count);
				for(int __i=0; __i<tasks.Count; ++__i)
				{
					__os__.marshal(tasks[__i]);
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

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="retcode"){ retcode = __os__.unmarshal_int(); return true; }
		else if (fieldName=="tasks")
		{
			uint __size__ = __os__.uncompact_uint32();
			tasks = new List<GTask>();
			for(uint __i=0; __i<__size__; ++__i)
			{
				// A fresh GTask is created for each element before it is unmarshalled, so elements
				// never share an instance.
				GTask __v__= new GTask();
				__v__ = (GTask)__os__.unmarshal(__v__);
				tasks.Add(__v__);
			}
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{TaskAccept_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",retcode:").Append(retcode);
		sb.Append(",tasks:");
		if(tasks != null)
		{
			sb.Append("[");
			for (int __i=0; __i<tasks.Count; ++__i)
			{
				if(__i > 0) sb.Append(",");
                sb.AppendEx(tasks[__i]);
			}
			sb.Append("]");
		}
		else sb.Append("null");
		sb.Append("}}");
		return sb;
	}

} // TaskAccept_Re
}  // LANRAREL.Realm
 namespace LANRAREL.Realm{
/// <summary>
/// Task change request made of three ints: change_npc_id, task_id and change_card_id.
/// </summary>
public class TaskChangeBody : Protocol
{
	public const int PROTOCOL_TYPE = 11504;
	public int change_npc_id = 0;
	public int task_id = 0;
	public int change_card_id = 0;

	public TaskChangeBody() : base(11504, 2048) {}

	protected override bool  MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName=="change_npc_id"){ __os__.marshal(change_npc_id); return true; }
		else if (fieldName=="task_id"){ __os__.marshal(task_id); return true; }
		else if (fieldName=="change_card_id"){ __os__.marshal(change_card_id); return true; }
		return false;
	}

	protected override bool  UnmarshalField(string fieldName, OctetsStream __os__)
	{
		// All three fields are read as int, matching MarshalField.
		if (fieldName=="change_npc_id"){ change_npc_id = __os__.unmarshal_int(); return true; }
		else if (fieldName=="task_id"){ task_id = __os__.unmarshal_int(); return true; }
		else if (fieldName=="change_card_id"){ change_card_id = __os__.unmarshal_int(); return true; }
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{TaskChangeBody:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",change_npc_id:").Append(change_npc_id);
		sb.Append(",task_id:").Append(task_id);
		sb.Append(",change_card_id:").Append(change_card_id);
		sb.Append("}}");
		return sb;
	}

} // TaskChangeBody
}  // LANRAREL.Realm
