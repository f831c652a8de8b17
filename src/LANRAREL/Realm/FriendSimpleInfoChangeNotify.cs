/*
 * Notification carrying a friend's changed summary: a version string, a GServerRoleId, level, vip
 * value and name. Each field is marshalled or unmarshalled by name, one per call. Strings use
 * marshal/unmarshal_String, ints use unmarshal_int, and the role id is handled as nested
 * MarshalData.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FriendSimpleInfoChangeNotify : Protocol
	{
		public const int PROTOCOL_TYPE = 25659;
		public string version = "";
		/// <summary>
		/// Initialised to an instance so a freshly built message has a role id to marshal;
		/// unmarshalling replaces it with the value returned by unmarshal.
		/// </summary>
		public GServerRoleId roleId = new GServerRoleId();
		public int roleLevel = 0;
		public int vip = 0;
		public string roleName = "";
		
		public FriendSimpleInfoChangeNotify() : base(25659, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version") {
				__os__.marshal(version);
				return true;
			}
			else if (fieldName == "roleId") {
				__os__.marshal((MarshalData)roleId);
				return true;
			}
			else if (fieldName == "roleLevel") {
				__os__.marshal(roleLevel);
				return true;
			}
			else if (fieldName == "vip") {
				__os__.marshal(vip);
				return true;
			}
			else if (fieldName == "roleName") {
				__os__.marshal(roleName);
				return true;
			}
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version") {
				version = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "roleId") {
				roleId = (GServerRoleId)__os__.unmarshal((MarshalData)roleId);
				return true;
			}
			else if (fieldName == "roleLevel") {
				roleLevel = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "vip") {
				vip = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "roleName") {
				roleName = __os__.unmarshal_String();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{FriendSimpleInfoChangeNotify:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());			
			// Strings and the nested role id go through AppendEx, while the ints use plain Append.
			// The output therefore reads like {...,roleLevel:5,vip:0,...}, with the string fields
			// in AppendEx's format.
			sb.Append(",version:").AppendEx(version);
			sb.Append(",roleId:").AppendEx(roleId);
			sb.Append(",roleLevel:").Append(roleLevel);
			sb.Append(",vip:").Append(vip);
			sb.Append(",roleName:").AppendEx(roleName);
			sb.Append("}}");
			return sb;
		}
	}
}
