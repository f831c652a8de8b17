/*
 * Request naming an activity id and a second id, activity_id and id, both plain ints. Both are
 * handled by their exact field names, and other names return false. AppendTo prints both after the
 * type and serial.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FortuneGroupBuying : LANRAREL.IO.Protocol
	{
		/// <summary>
		/// FortuneGroupBuyingAward uses type 19512 and the same activity_id field.
		/// </summary>
		public const int PROTOCOL_TYPE = 19510;

		public int activity_id = 0; // 活动id
		public int id = 0; // 组队id
		public FortuneGroupBuying() : base(LANRAREL.Realm.FortuneGroupBuying.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "activity_id") {
				__os__.marshal(activity_id);
				return true;
			}
			if (fieldName == "id") {
				__os__.marshal(id);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// Each name reads exactly one int, matching the single int MarshalField writes for it.
			if (fieldName == "activity_id") {
				activity_id = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "id") {
				id = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FortuneGroupBuying:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",activity_id:").Append(activity_id);
			sb.Append(",id:").Append(id);
			sb.Append("}}");
			return sb;
		}
	}
}
