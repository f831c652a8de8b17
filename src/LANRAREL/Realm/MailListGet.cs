/*
 * Request message with no fields of its own. Both field hooks return false for every name, and its
 * text form carries only type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MailListGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=19200;
		public MailListGet() : base ( 19200, 1024 )
		{
		}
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
			sb.Append("{MailListGet:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
