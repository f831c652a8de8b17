/*
 * Companion of FortuneGroupBuyingAward holding a single bonus result. The bonus is marshalled
 * through the generic stream call and restored by casting unmarshal's return to
 * GCostOrBonusResult.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FortuneGroupBuyingAward_Re : LANRAREL.IO.Protocol // 领取奖励
	{
		public const int PROTOCOL_TYPE = 19513;

		public GCostOrBonusResult bonus = new GCostOrBonusResult(); // 奖励
		public FortuneGroupBuyingAward_Re() : base(LANRAREL.Realm.FortuneGroupBuyingAward_Re.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "bonus") {
				__os__.marshal(bonus);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "bonus") {
				// The existing bonus instance is handed to unmarshal, and the cast result takes
				// its place; AppendTo later prints it through ProtocolExtension.AppendEx.
				bonus = (GCostOrBonusResult)__os__.unmarshal(bonus);
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FortuneGroupBuyingAward_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",bonus:"), bonus);
			sb.Append("}}");
			return sb;
		}
	}
}
