/*
 * Request that names a friend and a farm area, with the friend given twice: as a plain long and as
 * a GServerRoleId value. Each field is handled by its exact name. The long and the int are written
 * directly, and the GServerRoleId goes through the stream's generic marshal.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmWormKill : LANRAREL.IO.Protocol // 请求打爆农场蛀虫
	{
		public const int PROTOCOL_TYPE = 19610;

		public long friendRoleId = 0L; 
		/// <summary>
		/// Decoding replaces this instance with unmarshal's result cast to GServerRoleId. The two
		/// friend id fields are carried independently, and neither is derived from the other here.
		/// </summary>
		public GServerRoleId friendRoleIdNew = new GServerRoleId();
		public int farmAreaId = 0; // 哪位好友 & 哪块农田

		public FarmWormKill() : base(LANRAREL.Realm.FarmWormKill.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "friendRoleId") {
				__os__.marshal(friendRoleId);
				return true;
			}
			if (fieldName == "friendRoleIdNew") {
				__os__.marshal(friendRoleIdNew);
				return true;
			}
			if (fieldName == "farmAreaId") {
				__os__.marshal(farmAreaId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "friendRoleId") {
				friendRoleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "friendRoleIdNew") {
				friendRoleIdNew = (GServerRoleId)__os__.unmarshal(friendRoleIdNew);
				return true;
			}
			if (fieldName == "farmAreaId") {
				farmAreaId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FarmWormKill:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",friendRoleId:").Append(friendRoleId);
			// The nested id is printed through ProtocolExtension.AppendEx; the plain long just
			// before it uses Append.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",friendRoleIdNew:"), friendRoleIdNew);
			sb.Append(",farmAreaId:").Append(farmAreaId);
			sb.Append("}}");
			return sb;
		}
	}
}
