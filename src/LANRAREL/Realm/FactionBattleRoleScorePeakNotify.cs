/*
 * Single-field protocol message of type 21330 carrying one int, faction_battle_today_score_peak,
 * which is written and read as a plain int under that exact string key and printed after type and
 * serial.
 */
namespace LANRAREL.Realm
{
	public class FactionBattleRoleScorePeakNotify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21330;

		//value
		public int faction_battle_today_score_peak = 0;

		public FactionBattleRoleScorePeakNotify() : base(PROTOCOL_TYPE, 128)
		{
		}
		/// <summary>
		/// Returns false for any name other than this one key, so an unknown name is reported as
		/// unhandled and nothing is written for it.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "faction_battle_today_score_peak")
			{
				__os__.marshal(faction_battle_today_score_peak);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "faction_battle_today_score_peak")
			{
				faction_battle_today_score_peak = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBattleRoleScorePeakNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",faction_battle_today_score_peak:").Append(faction_battle_today_score_peak);
			sb.Append("}}");
			return sb;
		}

	}

}
