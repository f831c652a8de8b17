/*
 * Reply message of type 11101 whose only field is a nested GCostOrBonusResult. MarshalField hands
 * it to the stream's marshal, UnmarshalField replaces it with the cast result of unmarshal, and
 * AppendTo passes it to AppendEx after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroDecompose_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 11101;

	public GCostOrBonusResult costOrBonusResult = new GCostOrBonusResult();

	public HeroDecompose_Re() : base(11101, 2048) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		// Any name other than "costOrBonusResult" falls through to false.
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
			costOrBonusResult = (GCostOrBonusResult)__os__.unmarshal(costOrBonusResult);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroDecompose_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",costOrBonusResult:").AppendEx(costOrBonusResult);
		sb.Append("}}");
		return sb;
	}
} // class HeroDecompose_Re
} // namespace LANRAREL.Realm
