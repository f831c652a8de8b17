/*
 * Companion of FightPowerNotify carrying one long, historical_max_fight_power. It is written and
 * read as a 64-bit value under its exact snake_case name.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FightPowerNotify_Re : LANRAREL.IO.Protocol // 回历史战斗力
	{
		public const int PROTOCOL_TYPE = 61001;

		/// <summary>
		/// A long rather than an int, so values above int.MaxValue survive the round trip; defaults
		/// to 0.
		/// </summary>
		public long historical_max_fight_power = 0L; 
		public FightPowerNotify_Re() : base(LANRAREL.Realm.FightPowerNotify_Re.PROTOCOL_TYPE, 10240)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "historical_max_fight_power") {
				__os__.marshal(historical_max_fight_power);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "historical_max_fight_power") {
				historical_max_fight_power = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FightPowerNotify_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// Printed as plain decimal digits, for example
			// historical_max_fight_power:123456789012.
			sb.Append(",historical_max_fight_power:").Append(historical_max_fight_power);
			sb.Append("}}");
			return sb;
		}
	}
}
