/*
 * Carries a single byte, resultDetail, as a MarshalData, written and read by name and printed by
 * AppendTo.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GPeakArenaOverRequest : MarshalData {
	public byte resultDetail = 0;

	public GPeakArenaOverRequest () {
	}

	public override int GetDataType() 
	{
		// Type code 227.
		return 227;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "resultDetail") {
			__os__.marshal (resultDetail);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "resultDetail") {
			// Read with unmarshal_byte, matching the byte overload used in MarshalField.
			resultDetail = __os__.unmarshal_byte();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GPeakArenaOverRequest:{");
		sb.Append("resultDetail:").Append(resultDetail);
		sb.Append("}}");
		return sb;
	}

}

}
