/*
 * Request message that carries a single dungeon id. It writes, reads and prints that one int field
 * by name. Its reply, RecentDungeonAllStarRoleListGet_Re, uses the next protocol number, 10627.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RecentDungeonAllStarRoleListGet : Protocol
{
	public const int PROTOCOL_TYPE = 10626;

	
	public int dungeon_id = 0;

	public RecentDungeonAllStarRoleListGet() : base(PROTOCOL_TYPE, 64)
	{
	}
	/// <summary>
	/// Only the exact name "dungeon_id" is handled. Any other name returns false and writes nothing
	/// to the stream.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "dungeon_id")
		{
			__os__.marshal(dungeon_id);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "dungeon_id")
		{
			dungeon_id = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RecentDungeonAllStarRoleListGet:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",dungeon_id:").Append(dungeon_id);
		sb.Append("}}");
		return sb;
	}
}
}
