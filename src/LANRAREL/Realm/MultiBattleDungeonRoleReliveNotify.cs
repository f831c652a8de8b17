/*
 * Broadcasts which role revived, identified by a server id and a role id, with name-keyed field
 * handling and a text form that lists both.
 */
namespace LANRAREL.Realm
{
 // 角色复活
 public class MultiBattleDungeonRoleReliveNotify : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e92;

  /// <summary>
  /// The server id pairs with roleId to name the role, as in the other notify messages in these
  /// files.
  /// </summary>
  public int serverId = 0;
  public long roleId = 0;

  public MultiBattleDungeonRoleReliveNotify() : base(PROTOCOL_TYPE, 128) { }

  /// <summary>
  /// serverId is written as an int and roleId as a long; UnmarshalField reads the same widths, and
  /// the two must stay in step for both fields to decode.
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
   sb.Append("{MultiBattleDungeonRoleReliveNotify:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",serverId:").Append(serverId);
   sb.Append(",roleId:").Append(roleId);
   return sb.Append("}}");
  }
 }
}
