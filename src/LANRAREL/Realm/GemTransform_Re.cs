/*
 * Reply message of type 10465 that pairs a nested GCostOrBonusResult with a long id for the
 * resulting gem. Writing and reading are dispatched on the field name. Unknown names return false,
 * so nothing is moved for them.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GemTransform_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10465;

	public GCostOrBonusResult result = new GCostOrBonusResult();
	public long newGemUuid = 0L;

	public GemTransform_Re() : base(10465, 4096) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "result")
		{
			__os__.marshal (result);
			return true;
		}
		if (fieldName == "newGemUuid")
		{
			__os__.marshal (newGemUuid);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "result")
		{
			// The returned object replaces the field. The earlier instance serves only as the
			// argument handed to unmarshal.
			result = (GCostOrBonusResult)__os__.unmarshal(result);
			return true;
		}
		if (fieldName == "newGemUuid")
		{
			newGemUuid = __os__.unmarshal_long ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GemTransform_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",result:").AppendEx(result);
		// Example: an id of 42 ends the dump with ",newGemUuid:42}}".
		sb.Append(",newGemUuid:").Append(newGemUuid);
		sb.Append("}}");
		return sb;
	}
} // class GemTransform_Re
} // namespace LANRAREL.Realm
