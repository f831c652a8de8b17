/*
 * Request message with one flag, isLoginRequest, written and read as a bool under that field name.
 * AppendTo prints it; for example, true gives
 * {FriendRecommendListGet:{type:19414,serial:<serial>,isLoginRequest:True}} because
 * StringBuilder.Append renders a bool as True or False.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FriendRecommendListGet : Protocol
	{
		public const int PROTOCOL_TYPE = 19414;
		public bool isLoginRequest = false;
		
		public FriendRecommendListGet() : base(19414, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "isLoginRequest") {
				__os__.marshal(isLoginRequest);
				return true;
			}
			// Any other field name is reported as not handled.
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "isLoginRequest") {
				isLoginRequest = __os__.unmarshal_bool();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{FriendRecommendListGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());			
			sb.Append(",isLoginRequest:").Append(isLoginRequest);
			sb.Append("}}");
			return sb;
		}
	}
}
