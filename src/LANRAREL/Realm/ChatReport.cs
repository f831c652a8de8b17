/*
 * Defines message type 10030, which carries the reporting player's id and name, the reported
 * player's id, name and server id, and two free-text fields, reportContent and criminalContent.
 * MarshalField and UnmarshalField each map the seven field names to a long, int or string write or
 * read of the same type and decline other names. AppendTo prints numbers directly and routes every
 * string through ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChatReport : Protocol
	{
		public const int PROTOCOL_TYPE = 10030;

		public long reporterId = 0;						// 举报玩家ID   玩家自己为0
		public string reporterName = "";				// 举报玩家昵称 玩家自己为""
		public long criminalsId = 0;
		public string criminalsName = "";
		/// <summary>
		/// Written with an int marshal and read with unmarshal_int; changing its type means
		/// changing both hooks together.
		/// </summary>
		public int criminalsServerId = 0;
		public string reportContent = "";
		public string criminalContent = "";

		public ChatReport() : base(10030, 4096) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "reporterId") { __os__.marshal(reporterId); return true; }
			else if (fieldName == "reporterName") { __os__.marshal(reporterName); return true; }
			else if (fieldName == "criminalsId") { __os__.marshal(criminalsId); return true; }
			else if (fieldName == "criminalsName") { __os__.marshal(criminalsName); return true; }
			else if (fieldName == "criminalsServerId") { __os__.marshal(criminalsServerId); return true; }
			else if (fieldName == "reportContent") { __os__.marshal(reportContent); return true; }
			else if (fieldName == "criminalContent") { __os__.marshal(criminalContent); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Each name reads back with the typed call matching its write: both ids as long, the
			// server id as int, and names and contents as strings.
			if (fieldName == "reporterId") { reporterId = __os__.unmarshal_long(); return true; }
			else if (fieldName == "reporterName") { reporterName = __os__.unmarshal_String(); return true; }
			else if (fieldName == "criminalsId") { criminalsId = __os__.unmarshal_long(); return true; }
			else if (fieldName == "criminalsName") { criminalsName = __os__.unmarshal_String(); return true; }
			else if (fieldName == "criminalsServerId") { criminalsServerId = __os__.unmarshal_int(); return true; }
			else if (fieldName == "reportContent") { reportContent = __os__.unmarshal_String(); return true; }
			else if (fieldName == "criminalContent") { criminalContent = __os__.unmarshal_String(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChatReport:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",reporterId:").Append(reporterId);
			// String fields go through AppendEx rather than StringBuilder.Append, so their text
			// takes whatever formatting that helper applies.
			ProtocolExtension.AppendEx(sb.Append(",reporterName:"), reporterName);
			sb.Append(",criminalsId:").Append(criminalsId);
			ProtocolExtension.AppendEx(sb.Append(",criminalsName:"), criminalsName);
			sb.Append(",criminalsServerId:").Append(criminalsServerId);
			ProtocolExtension.AppendEx(sb.Append(",reportContent:"), reportContent);
			ProtocolExtension.AppendEx(sb.Append(",criminalContent:"), criminalContent);
			sb.Append("}}");
			return sb;
		}
	}
}
