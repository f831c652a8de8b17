/*
 * Carries a server id and an opponent id as a MarshalData, each written and read by name. AppendTo
 * prints both inside braces.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GPeakArenaEnterRequest : MarshalData {
	public int serverId = 0;
	/// <summary>
	/// A long, so it uses the 64-bit writer and unmarshal_long; serverId stays an int.
	/// </summary>
	public long opponent = 0;

	public GPeakArenaEnterRequest () {
	}

	public override int GetDataType() 
	{
		// Type code 226.
		return 226;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			__os__.marshal (serverId);
			return true;
		}
		else if (fieldName == "opponent") {
			__os__.marshal (opponent);
			return true;
		}
		// Any other name returns false with the stream untouched.
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "serverId") {
			serverId = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "opponent") {
			opponent = __os__.unmarshal_long();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GPeakArenaEnterRequest:{");
		sb.Append("serverId:").Append(serverId);
		sb.Append(",opponent:").Append(opponent);
		sb.Append("}}");
		return sb;
	}

}

}
