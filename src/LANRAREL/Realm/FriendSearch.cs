/*
 * Request message carrying a single search string, keyword, which defaults to an empty string and
 * travels under the field name "keyword". AppendTo prints it through AppendEx inside the usual
 * {FriendSearch:{type,serial,...}} wrapper.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FriendSearch : Protocol
	{
		public const int PROTOCOL_TYPE = 19412;
		public string keyword = "";
		
		public FriendSearch() : base(19412, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "keyword") {
				__os__.marshal(keyword);
				return true;
			}
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "keyword") {
				keyword = __os__.unmarshal_String();
				return true;
			}
			// Unknown field names fall through as unhandled.
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{FriendSearch:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());			
			sb.Append(",keyword:").AppendEx(keyword);
			sb.Append("}}");
			return sb;
		}
	}
}
