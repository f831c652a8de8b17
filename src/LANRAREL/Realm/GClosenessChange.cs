/*
 * Packs a server id, a friend id and a closeness value, and writes or reads one of them through an
 * OctetsStream per field name, returning false for unknown names; AppendTo prints all three.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GClosenessChange : MarshalData 
{
	public int serverId;
	public long friendId;
	public int closeness;

	public GClosenessChange()
	{
		this.serverId = 0;
		this.friendId = 0L;
		this.closeness = 0;

	}

	public override int  GetDataType()
	{
		return 25600;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			__os__.marshal(this.serverId);
			return true;
		}
		if (fieldName == "friendId") {
			__os__.marshal(this.friendId);
			return true;
		}
		if (fieldName == "closeness") {
			__os__.marshal(this.closeness);
			return true;
		}
		return false;
	}

	/// <summary>
	/// friendId is read as a long to match the long that MarshalField writes; serverId and
	/// closeness are ints on both sides.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			this.serverId = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "friendId") {
			this.friendId = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "closeness") {
			this.closeness = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GClosenessChange:{");
		sb.Append("serverId:").Append(this.serverId);
		sb.Append(",friendId:").Append(this.friendId);
		sb.Append(",closeness:").Append(this.closeness);
		sb.Append("}}");
		return sb;
	}

};
}
