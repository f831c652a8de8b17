/*
 * Request message carrying one int month card id. The id is marshalled or unmarshalled under the
 * name monthCardId and printed after type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MonthCardAwardGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20004;
		/// <summary>
		/// Defaults to 0, so an unset id is still written as 0.
		/// </summary>
		public int monthCardId=0;
		public MonthCardAwardGet() : base ( 20004, 1024 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="monthCardId"){
				__os__.marshal(monthCardId);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="monthCardId"){
					// Replaces the id with the int read from the stream. Any other field name
					// falls through to false.
					monthCardId=__os__.unmarshal_int();
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MonthCardAwardGet:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",monthCardId:").Append(monthCardId);
			sb.Append("}}");
			return sb;
		}
	}
}
