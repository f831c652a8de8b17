/*
 * Records an int id, a start and an end time as longs, and a permanence flag, all as a
 * MarshalData. MarshalField and UnmarshalField handle the four fields by name in matching
 * branches, and AppendTo prints them in declaration order. Nothing in this class relates the flag
 * to the two times.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GMonthCard : MarshalData {
	public int id = 0;
	public long startTime = 0;
	public long endTime = 0;
	public bool isPermanent = false;

	public GMonthCard () {
	}

	public override int GetDataType() 
	{
		// Type code 1.
		return 1;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "id") {
			__os__.marshal (id);
			return true;
		}
		else if (fieldName == "startTime") {
			__os__.marshal (startTime);
			return true;
		}
		else if (fieldName == "endTime") {
			__os__.marshal (endTime);
			return true;
		}
		else if (fieldName == "isPermanent") {
			__os__.marshal (isPermanent);
			return true;
		}
		// Any other name returns false with nothing written.
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "id") {
			id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "startTime") {
			// Both times are read as longs, matching the long writes in MarshalField.
			startTime = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "endTime") {
			endTime = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "isPermanent") {
			isPermanent = __os__.unmarshal_bool();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GMonthCard:{");
		sb.Append("id:").Append(id);
		sb.Append(",startTime:").Append(startTime);
		sb.Append(",endTime:").Append(endTime);
		sb.Append(",isPermanent:").Append(isPermanent);
		sb.Append("}}");
		return sb;
	}

}

}
