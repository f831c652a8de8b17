/*
 * Identifies a role by server id, role id and name, moving each to and from an OctetsStream by
 * field name with matching types on the write and read sides (int, long, string). Any other name
 * returns false. AppendTo prints them in declaration order and passes the name through AppendEx.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm {
  public class GRoleIdName : MarshalData {
    public GRoleIdName() { }
    public int serverId = 0;
    public long roleId = 0;
    public string roleName = "";
    /// <summary>
    /// Fixed type code 158, a constant that does not depend on the field values.
    /// </summary>
    public override int GetDataType() { return 158; }
    #region Marshal Serialization Code
    protected override bool MarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "serverId": os.marshal(serverId); break; 
        case "roleId": os.marshal(roleId); break; 
        // roleName defaults to "" and is written and read with the string overloads.
        case "roleName": os.marshal(roleName); break; 
        default: return false;
      }
      return true;
    }
    protected override bool UnmarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "serverId": serverId = os.unmarshal_int(); break; 
        case "roleId": roleId = os.unmarshal_long(); break; 
        case "roleName": roleName = os.unmarshal_String(); break; 
        default: return false;
      }
      return true;
    }
    #endregion
    #region ToString Code
    public override StringBuilder AppendTo(StringBuilder sb) {
      sb.Append("{GRoleIdName:{");
      sb.Append("serverId:").Append(this.serverId);
      sb.Append(",roleId:").Append(this.roleId);
      sb.Append(",roleName:").AppendEx(this.roleName);
      sb.Append("}}");
      return sb;
    }
    #endregion
  }
}
