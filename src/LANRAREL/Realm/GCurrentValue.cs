/*
 * Holds a type, a value and a long time field, and marshals or unmarshals one of them per field
 * name through an OctetsStream, returning false for names it lacks; AppendTo prints all three.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GCurrentValue : MarshalData 
{
	public int type;
	public int value;
	public long time;

	public GCurrentValue()
	{
		this.type = 0;
		this.value = 0;
		this.time = 0L;

	}

	public override int  GetDataType()
	{
		return 47;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "type") {
			__os__.marshal(this.type);
			return true;
		}
		if (fieldName == "value") {
			__os__.marshal(this.value);
			return true;
		}
		if (fieldName == "time") {
			__os__.marshal(this.time);
			return true;
		}
		return false;
	}

	/// <summary>
	/// time is the only long here; type and value are read as ints, matching how MarshalField
	/// writes them.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "type") {
			this.type = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "value") {
			this.value = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "time") {
			this.time = __os__.unmarshal_long();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GCurrentValue:{");
		sb.Append("type:").Append(this.type);
		sb.Append(",value:").Append(this.value);
		sb.Append(",time:").Append(this.time);
		sb.Append("}}");
		return sb;
	}

};
}
