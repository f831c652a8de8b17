/*
 * Notification message carrying a version string and one GMail structure. Each is handled by name
 * in MarshalField and UnmarshalField and shown in AppendTo after type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MailSendNotify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19208;
		public string version="";
		public GMail mail=new GMail();
		public MailSendNotify() : base ( 19208, 1024000 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// The string and the mail are separate named fields, so each can be marshalled or
			// unmarshalled on its own call.
			if(fieldName=="version"){
				__os__.marshal(version);
				return true;
			}else if(fieldName=="mail"){
				__os__.marshal((MarshalData)mail);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="version"){
					version=__os__.unmarshal_String();
				return true;
			}else if(fieldName=="mail"){
					// Passes the current mail to unmarshal and replaces the field with the
					// returned object, after casting it back to GMail.
					mail=(GMail)__os__.unmarshal((MarshalData)mail);
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MailSendNotify:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",version:").AppendEx(version);
			sb.Append(",mail:").AppendEx(mail);
			sb.Append("}}");
			return sb;
		}
	}
}
