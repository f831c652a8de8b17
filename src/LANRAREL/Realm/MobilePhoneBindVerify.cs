/*
 * Request message pairing a phone number string with an int code. Each field is marshalled or
 * unmarshalled on its own call by name, and both appear in the text form.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MobilePhoneBindVerify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20155;
		public string phoneNumber="";
		/// <summary>
		/// The code is a plain int, so an unset value goes out as 0.
		/// </summary>
		public int code=0;
		public MobilePhoneBindVerify() : base ( 20155, 2048 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="phoneNumber"){
				__os__.marshal(phoneNumber);
				return true;
			}else if(fieldName=="code"){
				__os__.marshal(code);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="phoneNumber"){
					phoneNumber=__os__.unmarshal_String();
				return true;
			}else if(fieldName=="code"){
					// Reads a four-byte-style int through unmarshal_int. It must be paired with
					// the int marshal overload used above.
					code=__os__.unmarshal_int();
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MobilePhoneBindVerify:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",phoneNumber:").AppendEx(phoneNumber);
			sb.Append(",code:").Append(code);
			sb.Append("}}");
			return sb;
		}
	}
}
