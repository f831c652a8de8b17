/*
 * Reply message of type 10533 whose single field, cost, is a nested GCostOrBonusResult. It is
 * marshalled as a whole object, replaced on read by the cast object that unmarshal returns, and
 * printed via AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroFashionReborn_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10533;

	public GCostOrBonusResult cost = new GCostOrBonusResult();

	public HeroFashionReborn_Re() : base(10533, 1024) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "cost")
		{
			__os__.marshal (cost);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "cost")
		{
			// The cast throws if unmarshal returns anything other than a GCostOrBonusResult.
			cost = (GCostOrBonusResult)__os__.unmarshal(cost);
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroFashionReborn_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",cost:").AppendEx(cost);
		sb.Append("}}");
		return sb;
	}
} // class HeroFashionReborn_Re
} // namespace LANRAREL.Realm
