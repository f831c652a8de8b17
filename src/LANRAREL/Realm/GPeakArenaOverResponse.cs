/*
 * Carries a long time and an int rank as a MarshalData, each written and read by name. AppendTo
 * prints both inside braces.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GPeakArenaOverResponse : MarshalData {
	/// <summary>
	/// A long on the wire, written by the long overload and read with unmarshal_long.
	/// </summary>
	public long time = 0;
	public int rank = 0;

	public GPeakArenaOverResponse () {
	}

	public override int GetDataType() 
	{
		// Type code 228.
		return 228;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "time") {
			__os__.marshal (time);
			return true;
		}
		else if (fieldName == "rank") {
			__os__.marshal (rank);
			return true;
		}
		// Unknown names return false with nothing written.
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "time") {
			time = __os__.unmarshal_long();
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
		sb.Append("{GPeakArenaOverResponse:{");
		sb.Append("time:").Append(time);
		sb.Append(",rank:").Append(rank);
		sb.Append("}}");
		return sb;
	}

}

}
