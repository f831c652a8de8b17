/*
 * Defines message type 10, which carries four client-description strings under the names platform,
 * os, branch and version. Each hook maps those names to a string write or read and declines any
 * other name, and AppendTo lists all four through ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ClientAsk : Protocol
	{
		public const int PROTOCOL_TYPE = 10;

		/// <summary>
		/// All four fields default to empty strings, so an unset field is still written as a
		/// string.
		/// </summary>
		public string platform = "";							// 认证平台
		public string os = "";                                  // 操作系统
		public string branch = "";								// 分支
		public string version = "";								// 版本号

		public ClientAsk() : base(10, 256) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "platform") { __os__.marshal(platform); return true; }
			else if (fieldName == "os") { __os__.marshal(os); return true; }
			else if (fieldName == "branch") { __os__.marshal(branch); return true; }
			else if (fieldName == "version") { __os__.marshal(version); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Each name is read back with unmarshal_String, mirroring the string marshal in
			// MarshalField.
			if (fieldName == "platform") { platform = __os__.unmarshal_String(); return true; }
			else if (fieldName == "os") { os = __os__.unmarshal_String(); return true; }
			else if (fieldName == "branch") { branch = __os__.unmarshal_String(); return true; }
			else if (fieldName == "version") { version = __os__.unmarshal_String(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ClientAsk:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			ProtocolExtension.AppendEx(sb.Append(",platform:"), platform);
			ProtocolExtension.AppendEx(sb.Append(",os:"), os);
			ProtocolExtension.AppendEx(sb.Append(",branch:"), branch);
			ProtocolExtension.AppendEx(sb.Append(",version:"), version);
			sb.Append("}}");
			return sb;
		}
	}
}
