/*
 * Carries a dungeon id and a role id for the hero-selection ready message, handling each field by
 * name for the stream and listing both in its text form.
 */
namespace LANRAREL.Realm
{
 //选择英雄 //和组队中一样,通知到后就可以自行改变角色状态 //只有角色在副本门口才能收到该消息 从组队匹配匹配成功收到MultiBattleDungeonMatching_Re协议之后，到挑战副本逻辑
 public class MultiBattleDungeonRoleReady : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e85;

  public int dungeonid = 0;
  public long roleId = 0;

  /// <summary>
  /// Passes 128 to the base, as the other two-field protocols in these files do.
  /// </summary>
  public MultiBattleDungeonRoleReady() : base(PROTOCOL_TYPE, 128) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "dungeonid")
   {
    __os__.marshal(dungeonid);
    return true;
   }
   if (fieldName == "roleId")
   {
    __os__.marshal(roleId);
    return true;
   }
   return false;
  }

  /// <summary>
  /// Reads dungeonid as an int and roleId as a long, matching the widths MarshalField writes;
  /// changing one side alone would misread the other field.
  /// </summary>
  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "dungeonid")
   {
    dungeonid = __os__.unmarshal_int();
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
   sb.Append("{MultiBattleDungeonRoleReady:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",dungeonid:").Append(dungeonid);
   sb.Append(",roleId:").Append(roleId);
   return sb.Append("}}");
  }
 }
}
