/*
 * Request carrying an activity id and a point total, both ints. Both are encoded and decoded by
 * exact field name, and false is returned for unknown names. AppendTo prints both after the type
 * and serial. FortuneGroupBuyingAward_Re, type 19513, is its companion.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FortuneGroupBuyingAward : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19512;

		public int activity_id = 0; // 活动id
		/// <summary>
		/// Defaults to 0 and travels as a signed int, so a negative value keeps its sign.
		/// </summary>
		public int point = 0; // 消费积分
		public FortuneGroupBuyingAward() : base(LANRAREL.Realm.FortuneGroupBuyingAward.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "activity_id") {
				__os__.marshal(activity_id);
				return true;
			}
			if (fieldName == "point") {
				__os__.marshal(point);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "activity_id") {
				activity_id = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "point") {
				point = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FortuneGroupBuyingAward:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",activity_id:").Append(activity_id);
			sb.Append(",point:").Append(point);
			sb.Append("}}");
			return sb;
		}
	}
}
