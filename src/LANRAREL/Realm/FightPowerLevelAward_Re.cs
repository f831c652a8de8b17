/*
 * Companion of FightPowerLevelAward, with type 19951 following 19950. Holds one
 * GCostOrBonusResult, written through the generic marshal and restored by casting unmarshal's
 * return.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FightPowerLevelAward_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19951;

		public GCostOrBonusResult result = new GCostOrBonusResult(); 
		public FightPowerLevelAward_Re() : base(LANRAREL.Realm.FightPowerLevelAward_Re.PROTOCOL_TYPE, 20480)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "result") {
				__os__.marshal(result);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "result") {
				// The current result instance is handed in, and the cast return replaces it; a
				// returned object of another type throws InvalidCastException.
				result = (GCostOrBonusResult)__os__.unmarshal(result);
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FightPowerLevelAward_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",result:"), result);
			sb.Append("}}");
			return sb;
		}
	}
}
