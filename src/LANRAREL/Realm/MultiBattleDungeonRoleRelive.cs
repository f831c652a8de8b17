/*
 * Defines a revive request with no fields: both field handlers return false for every name, and
 * the text form shows only the type and the serial.
 */
namespace LANRAREL.Realm
{
 // 角色复活
 public class MultiBattleDungeonRoleRelive : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e90;

  public MultiBattleDungeonRoleRelive() : base(PROTOCOL_TYPE, 128) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleRelive:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   return sb.Append("}}");
  }
 }
}
