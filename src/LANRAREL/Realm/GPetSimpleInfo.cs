/*
 * Holds a long uuid, an int id, a string name, and int level and star values as a MarshalData.
 * Each field is written and read by name in matching branches. AppendTo prints all five in
 * declaration order, sending the name through AppendEx.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class GPetSimpleInfo : MarshalData {
	public long uuid = 0;
	public int id = 0;
	/// <summary>
	/// The only string field, read back with unmarshal_String.
	/// </summary>
	public string name = "";
	public int level = 0;
	public int star = 0;

	public GPetSimpleInfo () {
	}

	public override int GetDataType() 
	{
		// Type code 25209.
		return 25209;
	}

	protected override bool MarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "uuid") {
			__os__.marshal (uuid);
			return true;
		}
		else if (fieldName == "id") {
			__os__.marshal (id);
			return true;
		}
		else if (fieldName == "name") {
			__os__.marshal (name);
			return true;
		}
		else if (fieldName == "level") {
			__os__.marshal (level);
			return true;
		}
		else if (fieldName == "star") {
			__os__.marshal (star);
			return true;
		}
		// Any other name returns false and leaves the stream untouched.
		return false;
	}

	protected override bool UnmarshalField (string fieldName, OctetsStream __os__)
	{
		if (fieldName == "uuid") {
			// uuid is the one 64-bit field, so it must be read with unmarshal_long to match its
			// writer.
			uuid = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "id") {
			id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "name") {
			name = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "level") {
			level = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "star") {
			star = __os__.unmarshal_int();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo (System.Text.StringBuilder sb)
	{
		sb.Append("{GPetSimpleInfo:{");
		sb.Append("uuid:").Append(uuid);
		sb.Append(",id:").Append(id);
		sb.Append(",name:").AppendEx(name);
		sb.Append(",level:").Append(level);
		sb.Append(",star:").Append(star);
		sb.Append("}}");
		return sb;
	}

}

}
