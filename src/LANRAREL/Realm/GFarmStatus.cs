/*
 * Pairs an area id and an int status with a nested GFarmingHistoryStatus, and moves each of the
 * three fields to or from an OctetsStream by name. The two ints use marshal and unmarshal_int. The
 * nested history is read by handing the current instance to the stream and storing the object it
 * returns.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFarmStatus : LANRAREL.Common.MarshalData
	{
		public int farmAreaId = 0; // 可耕种的地域ID
		public int farmAreaStatus = 0; // 可耕种的地域状态
		public GFarmingHistoryStatus farmingHistory = new GFarmingHistoryStatus(); // 该地域的耕种进度信息
		public GFarmStatus()
		{
		}

		public override int GetDataType() 
		{
			return 84;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId")
			{
				__os__.marshal(farmAreaId);
				return true;
			}
		if (fieldName == "farmAreaStatus")
			{
				__os__.marshal(farmAreaStatus);
				return true;
			}
		if (fieldName == "farmingHistory")
			{
				__os__.marshal(farmingHistory);
				return true;
			}
			// Returning false signals that the name is none of farmAreaId, farmAreaStatus or
			// farmingHistory.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId")
			{
				farmAreaId = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "farmAreaStatus")
			{
				farmAreaStatus = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "farmingHistory")
			{
				farmingHistory = (GFarmingHistoryStatus)__os__.unmarshal(farmingHistory);
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Output shape: {GFarmStatus:{farmAreaId:2,farmAreaStatus:1,farmingHistory:...}}, with
			// the history text produced by AppendEx.
			sb.Append("{GFarmStatus:{");
			sb.Append("farmAreaId:").Append(farmAreaId);
			sb.Append(",farmAreaStatus:").Append(farmAreaStatus);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",farmingHistory:"), farmingHistory);
			sb.Append("}}");
			return sb;
		}

	}

}
