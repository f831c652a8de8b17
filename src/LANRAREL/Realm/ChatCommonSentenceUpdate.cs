/*
 * Defines message type 19436, which pairs an int sentence index with its string content. Each hook
 * maps the two field names to an int or string write or read and declines any other name. AppendTo
 * appends the index directly and routes the string through ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChatCommonSentenceUpdate : Protocol
	{
		public const int PROTOCOL_TYPE = 19436;

		public int sentenceIndex = 0;
		/// <summary>
		/// Starts as an empty string, so a message sent without setting it still writes a string
		/// value.
		/// </summary>
		public string sentenceContent = "";

		public ChatCommonSentenceUpdate() : base(19436, 4096) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "sentenceIndex") { __os__.marshal(sentenceIndex); return true; }
			else if (fieldName == "sentenceContent") { __os__.marshal(sentenceContent); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "sentenceIndex") { sentenceIndex = __os__.unmarshal_int(); return true; }
			else if (fieldName == "sentenceContent") { sentenceContent = __os__.unmarshal_String(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChatCommonSentenceUpdate:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",sentenceIndex:").Append(sentenceIndex);
			ProtocolExtension.AppendEx(sb.Append(",sentenceContent:"), sentenceContent);
			sb.Append("}}");
			return sb;
		}
	}
}
