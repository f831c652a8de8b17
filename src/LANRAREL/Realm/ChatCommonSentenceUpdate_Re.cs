/*
 * Defines reply message 19437 with no payload; both field hooks decline every name, and AppendTo
 * prints only type and serial, e.g. {ChatCommonSentenceUpdate_Re:{type:19437,serial:5}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChatCommonSentenceUpdate_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 19437;

		/// <summary>
		/// The type number here matches PROTOCOL_TYPE above.
		/// </summary>
		public ChatCommonSentenceUpdate_Re() : base(19437, 1024) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChatCommonSentenceUpdate_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
