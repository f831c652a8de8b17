/*
 * A message with no fields of its own. Both field hooks return false for every name, and AppendTo
 * prints only the type and serial. FightPowerNotify_Re, type 61001, carries the value back.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FightPowerNotify : LANRAREL.IO.Protocol // 请求玩家战斗力历史最大值
	{
		public const int PROTOCOL_TYPE = 61000;


		public FightPowerNotify() : base(LANRAREL.Realm.FightPowerNotify.PROTOCOL_TYPE, 128)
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
			sb.Append("{FightPowerNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
