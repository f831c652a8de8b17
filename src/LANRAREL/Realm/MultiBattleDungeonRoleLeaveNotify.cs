/*
 * Carries a server id and a role id for a role leaving the team-matched dungeon, reading and
 * writing each field by name through the stream and listing both in a brace-delimited text form.
 */
namespace LANRAREL.Realm
{
 //广播角色离开组队匹配副本
 public class MultiBattleDungeonRoleLeaveNotify : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e95;

  public int serverId = 0;
  public long roleId = 0;

  public MultiBattleDungeonRoleLeaveNotify() : base(PROTOCOL_TYPE, 128) { }

  /// <summary>
  /// Returns true only for the two names it writes; any other name gets false, so the caller can
  /// tell this class did not handle it.
  /// </summary>
  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "serverId")
   {
    __os__.marshal(serverId);
    return true;
   }
   if (fieldName == "roleId")
   {
    __os__.marshal(roleId);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "serverId")
   {
    serverId = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "roleId")
   {
    roleId = __os__.unmarshal_long();
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleLeaveNotify:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",serverId:").Append(serverId);
   sb.Append(",roleId:").Append(roleId);
   return sb.Append("}}");
  }
 }
}
