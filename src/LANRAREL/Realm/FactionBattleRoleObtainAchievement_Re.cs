/*
 * Carries an achievement id and a GCostOrBonusResult as a protocol message of type 21333. Each
 * field is encoded or decoded by its string key through an OctetsStream, and AppendTo renders the
 * message as brace-delimited text.
 */
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleRoleObtainAchievement_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21333;

		//value
		public int achievementId = 0;
		/// <summary>
		/// Starts as an empty instance, so a freshly built message marshals a real object here and
		/// not null.
		/// </summary>
		public GCostOrBonusResult bonus = new GCostOrBonusResult();

		public FactionBattleRoleObtainAchievement_Re() : base(PROTOCOL_TYPE, 128)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "achievementId")
			{
				__os__.marshal(achievementId);
				return true;
			}
			if (fieldName == "bonus")
			{
				__os__.marshal(bonus);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "achievementId")
			{
				achievementId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "bonus")
			{
				// The decoded object is cast back and reassigned, so bonus holds whatever instance
				// unmarshal returns, which need not be the one passed in.
				bonus = (GCostOrBonusResult) __os__.unmarshal(bonus);
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBattleRoleObtainAchievement_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",achievementId:").Append(achievementId);
			sb.Append(",bonus:").AppendEx(bonus);
			sb.Append("}}");
			return sb;
		}

	}

}
