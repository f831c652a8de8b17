/*
 * Network message carrying a friend's role identity in two forms: a plain long and a GServerRoleId
 * structure. MarshalField and UnmarshalField each handle one field per call, chosen by its name.
 * AppendTo renders the message as a brace-delimited text line that includes its type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FriendOnlineNotify : Protocol
	{
		/// <summary>
		/// Same number as the one passed to the base constructor; changing one without the other
		/// makes them disagree.
		/// </summary>
		public const int PROTOCOL_TYPE = 19408;
		public long friendRoleId = 0;
		/// <summary>
		/// Starts as a fresh instance rather than null, so a new message has a role id to marshal
		/// and print; unmarshalling replaces it with whatever unmarshal returns, cast to
		/// GServerRoleId.
		/// </summary>
		public GServerRoleId friendRoleIdNew = new GServerRoleId();
		
		public FriendOnlineNotify() : base(19408, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "friendRoleId") {
				__os__.marshal(friendRoleId);
				return true;
			}
			else if (fieldName == "friendRoleIdNew") {
				__os__.marshal((MarshalData)friendRoleIdNew);
				return true;
			}
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "friendRoleId") {
				friendRoleId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "friendRoleIdNew") {
				friendRoleIdNew = (GServerRoleId)__os__.unmarshal((MarshalData)friendRoleIdNew);
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{FriendOnlineNotify:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());			
			sb.Append(",friendRoleId:").Append(friendRoleId);
			sb.Append(",friendRoleIdNew:").AppendEx(friendRoleIdNew);
			sb.Append("}}");
			return sb;
		}
	}
}
