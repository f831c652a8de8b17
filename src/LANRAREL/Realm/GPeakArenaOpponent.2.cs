/*
 * Pairs a nested GRoleInfo with an int rank as a MarshalData. The nested info is marshalled as its
 * own object, and the rank is marshalled as a plain int. AppendTo prints both inside braces.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GPeakArenaOpponent : MarshalData {
	/// <summary>
	/// Starts as a fresh GRoleInfo, so a new instance always has an object to unmarshal into.
	/// </summary>
	public GRoleInfo info = new GRoleInfo();
	public int rank = 0;

	public GPeakArenaOpponent () {
	}

	public override int GetDataType() 
	{
		// Type code 22154.
		return 22154;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "info") {
			__os__.marshal ((MarshalData)info);
			return true;
		}
		else if (fieldName == "rank") {
			__os__.marshal (rank);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "info") {
			// The current info object is passed to unmarshal, and the returned object, cast to
			// GRoleInfo, replaces the field.
			info = (GRoleInfo)__os__.unmarshal ((MarshalData)info);
			return true;
		}
		else if (fieldName == "rank") {
			rank = __os__.unmarshal_int();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GPeakArenaOpponent:{");
		sb.Append("info:").AppendEx(info);
		sb.Append(",rank:").Append(rank);
		sb.Append("}}");
		return sb;
	}

}

}
