/*
 * Request message carrying a single phone number string. The string is written to and read from an
 * OctetsStream under its field name, and shown in AppendTo after type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MobilePhoneBind : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20151;
		public string phoneNumber="";
		public MobilePhoneBind() : base ( 20151, 1024 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Any name other than phoneNumber returns false, leaving that field unhandled here.
			if(fieldName=="phoneNumber"){
				__os__.marshal(phoneNumber);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="phoneNumber"){
					// Overwrites the string with whatever the stream holds, which replaces the
					// empty default.
					phoneNumber=__os__.unmarshal_String();
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MobilePhoneBind:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",phoneNumber:").AppendEx(phoneNumber);
			sb.Append("}}");
			return sb;
		}
	}
}
