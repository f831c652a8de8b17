/*
 * Reply message of type 11109 whose only field is a nested GCostOrBonusResult. It is written
 * whole, replaced on read by the cast object from unmarshal, and printed through AppendEx after
 * the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroFragmentDecompose_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 11109;

	public GCostOrBonusResult costOrBonusResult = new GCostOrBonusResult();

	public HeroFragmentDecompose_Re() : base(11109, 2048) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "costOrBonusResult")
		{
			__os__.marshal (costOrBonusResult);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "costOrBonusResult")
		{
			// The field is reassigned from the return value rather than left as the instance that
			// was passed in.
			costOrBonusResult = (GCostOrBonusResult)__os__.unmarshal(costOrBonusResult);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroFragmentDecompose_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",costOrBonusResult:").AppendEx(costOrBonusResult);
		sb.Append("}}");
		return sb;
	}
} // class HeroFragmentDecompose_Re
} // namespace LANRAREL.Realm
