/*
 * Defines the message with protocol type 20110, which holds two flags, isDead and firstJoin, and
 * one GRoleInfo. Each field is marshalled or unmarshalled on its own by name, and AppendTo prints
 * them after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonRoleEnterNotifyOther : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 20110;
		public bool  isDead = false;
		public bool  firstJoin = false;
		/// <summary>
		/// The field starts as a fresh GRoleInfo, which UnmarshalField passes to unmarshal; the
		/// returned object then replaces the field.
		/// </summary>
		public GRoleInfo  roleInfo = new GRoleInfo();
		public MultiBattleDungeonRoleEnterNotifyOther() : base (PROTOCOL_TYPE, 102400) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "isDead") {
				__os__.marshal(isDead);
				return true;
			}
			if (fieldName == "firstJoin") {
				__os__.marshal(firstJoin);
				return true;
			}
			if (fieldName == "roleInfo") {
				__os__.marshal(roleInfo);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "isDead") {
				isDead = __os__.unmarshal_bool();
				return true;
			}
			if (fieldName == "firstJoin") {
				firstJoin = __os__.unmarshal_bool();
				return true;
			}
			if (fieldName == "roleInfo") {
				roleInfo = (GRoleInfo)__os__.unmarshal(roleInfo);
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonRoleEnterNotifyOther:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// StringBuilder.Append(bool) writes "True" or "False", so the flags appear capitalised
			// in the text.
			sb.Append(",isDead:").Append(isDead);
			sb.Append(",firstJoin:").Append(firstJoin);
			sb.Append(",roleInfo:");
			ProtocolExtension.AppendEx(sb, roleInfo);
			sb.Append("}}");
			return sb;
		}
	}
}
