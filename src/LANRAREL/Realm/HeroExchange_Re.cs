/*
 * Reply message of type 10507 with one nested GCostOrBonusResult named result. It is written with
 * the stream's marshal, read back as the cast object that unmarshal returns, and printed through
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroExchange_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10507;

	/// <summary>
	/// Starts as a fresh instance, which is what UnmarshalField passes to unmarshal.
	/// </summary>
	public GCostOrBonusResult result = new GCostOrBonusResult();

	public HeroExchange_Re() : base(10507, 20480) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "result")
		{
			__os__.marshal (result);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "result")
		{
			result = (GCostOrBonusResult)__os__.unmarshal(result);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroExchange_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",result:").AppendEx(result);
		sb.Append("}}");
		return sb;
	}
} // class HeroExchange_Re
} // namespace LANRAREL.Realm
