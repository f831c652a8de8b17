/*
 * Request message with three fields: an int farm area id, a long hero id and a long duration. Each
 * field is written and read under its exact name, and AppendTo prints all three after the type and
 * serial.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmStart : LANRAREL.IO.Protocol // 农场开始
	{
		public const int PROTOCOL_TYPE = 19602;

		public int farmAreaId = 0; // 区域id
		public long farmHeroId = 0L; // 英雄id
		/// <summary>
		/// Travels as a 64-bit long and stays 0 unless the sender sets it.
		/// </summary>
		public long farmDuration = 0L; 

		public FarmStart() : base(LANRAREL.Realm.FarmStart.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId") {
				__os__.marshal(farmAreaId);
				return true;
			}
			if (fieldName == "farmHeroId") {
				__os__.marshal(farmHeroId);
				return true;
			}
			if (fieldName == "farmDuration") {
				__os__.marshal(farmDuration);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each name reads exactly the width MarshalField wrote for it: an int for farmAreaId and a
		/// long for the other two. An unknown name returns false and reads nothing.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId") {
				farmAreaId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "farmHeroId") {
				farmHeroId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "farmDuration") {
				farmDuration = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmStart:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",farmAreaId:").Append(farmAreaId);
			sb.Append(",farmHeroId:").Append(farmHeroId);
			sb.Append(",farmDuration:").Append(farmDuration);
			sb.Append("}}");
			return sb;
		}
	}
}
