/*
 * A message with no fields of its own. Both field hooks return false for every name, and AppendTo
 * prints only the type and serial. FarmWormHelper_Re uses the next type id, 19613.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmWormHelper : LANRAREL.IO.Protocol // 请求玩家在农场中的援助虫的状态
	{
		public const int PROTOCOL_TYPE = 19612;


		public FarmWormHelper() : base(LANRAREL.Realm.FarmWormHelper.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmWormHelper:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
