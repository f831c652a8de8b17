/*
 * Message carrying a role name, a role id and a count, each encoded under its exact field name.
 * The name is written as a string, the id as a long and the count as an int. AppendTo prints the
 * name through ProtocolExtension.AppendEx and the two numbers with a plain Append.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FortuneCashGiftNotify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19506;

		public string rolename = ""; // 用户名
		public long roleid = 0L; // roleid
		public int cash_count = 0; // 元宝数量
		public FortuneCashGiftNotify() : base(LANRAREL.Realm.FortuneCashGiftNotify.PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rolename") {
				__os__.marshal(rolename);
				return true;
			}
			if (fieldName == "roleid") {
				__os__.marshal(roleid);
				return true;
			}
			if (fieldName == "cash_count") {
				__os__.marshal(cash_count);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rolename") {
				// Writing and reading must agree field by field, so a change to rolename's type
				// needs unmarshal_String here and the marshal call above to change together.
				rolename = __os__.unmarshal_String();
				return true;
			}
			if (fieldName == "roleid") {
				roleid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "cash_count") {
				cash_count = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FortuneCashGiftNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",rolename:"), rolename);
			sb.Append(",roleid:").Append(roleid);
			sb.Append(",cash_count:").Append(cash_count);
			sb.Append("}}");
			return sb;
		}
	}
}
