/*
 * Companion of FarmWormKill whose only payload is an award result. The award is written with the
 * generic marshal and read back by casting unmarshal's result to GCostOrBonusResult.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmWormKill_Re : LANRAREL.IO.Protocol // 请求打爆农场蛀虫返回
	{
		public const int PROTOCOL_TYPE = 19611;

		public GCostOrBonusResult award = new GCostOrBonusResult(); // 额外产出
		public FarmWormKill_Re() : base(LANRAREL.Realm.FarmWormKill_Re.PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "award") {
				__os__.marshal(award);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "award") {
				// The field starts as a new GCostOrBonusResult, so it is non-null before decoding,
				// and the cast result from unmarshal replaces it.
				award = (GCostOrBonusResult)__os__.unmarshal(award);
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmWormKill_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",award:"), award);
			sb.Append("}}");
			return sb;
		}
	}
}
