/*
 * Request carrying a single int, fightPowerLevel, which is written and read under that exact field
 * name. Both hooks return false for any other name. AppendTo prints the level after the type and
 * serial.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FightPowerLevelAward : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19950;

		/// <summary>
		/// Defaults to 0 and travels as a signed 32-bit int.
		/// </summary>
		public int fightPowerLevel = 0; 
		public FightPowerLevelAward() : base(LANRAREL.Realm.FightPowerLevelAward.PROTOCOL_TYPE, 64)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "fightPowerLevel") {
				__os__.marshal(fightPowerLevel);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "fightPowerLevel") {
				fightPowerLevel = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FightPowerLevelAward:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",fightPowerLevel:").Append(fightPowerLevel);
			sb.Append("}}");
			return sb;
		}
	}
}
