/*
 * Reply message with no fields of its own. Both field hooks return false for every name, and
 * AppendTo prints only the type and serial values.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MobilePhoneBind_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20152;
		public MobilePhoneBind_Re() : base ( 20152, 4096 )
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
			sb.Append("{MobilePhoneBind_Re:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
