/*
 * Reply message of type 10455, holding two int fields and a nested GCostOrBonusResult, with
 * name-keyed write and read handlers and a log dump. Each handler moves one field when its name
 * matches and returns false for any other name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GemStrengthen_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10455;

	public int strengthen_level = 0;
	public int strengthen_exp = 0;
	/// <summary>
	/// Starts as a fresh instance, and the read path hands that instance to unmarshal.
	/// </summary>
	public GCostOrBonusResult result = new GCostOrBonusResult();

	public GemStrengthen_Re() : base(10455, 2048) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "strengthen_level")
		{
			__os__.marshal (strengthen_level);
			return true;
		}
		if (fieldName == "strengthen_exp")
		{
			__os__.marshal (strengthen_exp);
			return true;
		}
		if (fieldName == "result")
		{
			__os__.marshal (result);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "strengthen_level")
		{
			strengthen_level = __os__.unmarshal_int ();
			return true;
		}
		if (fieldName == "strengthen_exp")
		{
			strengthen_exp = __os__.unmarshal_int ();
			return true;
		}
		if (fieldName == "result")
		{
			// The current instance is passed in, and the returned object, cast back to
			// GCostOrBonusResult, replaces the field. The cast throws if the stream returns
			// another type.
			result = (GCostOrBonusResult)__os__.unmarshal(result);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GemStrengthen_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",strengthen_level:").Append(strengthen_level);
		sb.Append(",strengthen_exp:").Append(strengthen_exp);
		// The nested result is written through AppendEx, not plain Append.
		sb.Append(",result:").AppendEx(result);
		sb.Append("}}");
		return sb;
	}
} // class GemStrengthen_Re
} // namespace LANRAREL.Realm
