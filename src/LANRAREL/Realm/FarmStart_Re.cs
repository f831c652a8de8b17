/*
 * Companion of FarmStart, with a type id one above FarmStart's 19602. Carries a success flag, a
 * cost result and a farming history status. The two record fields use the stream's generic marshal
 * and are read back by casting unmarshal's result to their types.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmStart_Re : LANRAREL.IO.Protocol // 农场开始返回
	{
		public const int PROTOCOL_TYPE = 19603;

		public bool isSuccess = false; // 是否成功
		public GCostOrBonusResult farmCost = new GCostOrBonusResult(); // 花费
		public GFarmingHistoryStatus farmingHistoryStatus = new GFarmingHistoryStatus();

		public FarmStart_Re() : base(LANRAREL.Realm.FarmStart_Re.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "isSuccess") {
				__os__.marshal(isSuccess);
				return true;
			}
			if (fieldName == "farmCost") {
				__os__.marshal(farmCost);
				return true;
			}
			if (fieldName == "farmingHistoryStatus") {
				__os__.marshal(farmingHistoryStatus);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "isSuccess") {
				isSuccess = __os__.unmarshal_bool();
				return true;
			}
			if (fieldName == "farmCost") {
				// The current farmCost instance is handed to unmarshal, and the returned object,
				// cast back, replaces the field; a returned object of another type throws
				// InvalidCastException.
				farmCost = (GCostOrBonusResult)__os__.unmarshal(farmCost);
				return true;
			}
			if (fieldName == "farmingHistoryStatus") {
				farmingHistoryStatus = (GFarmingHistoryStatus)__os__.unmarshal(farmingHistoryStatus);
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmStart_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// Append(bool) prints True or False, so a failed start shows isSuccess:False.
			sb.Append(",isSuccess:").Append(isSuccess);
			// Record fields are printed through ProtocolExtension.AppendEx after their label.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",farmCost:"), farmCost);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",farmingHistoryStatus:"), farmingHistoryStatus);
			sb.Append("}}");
			return sb;
		}
	}
}
