/*
 * Reply to a revive request, carrying one cost result that is written as a nested MarshalData and
 * read back into it.
 */
namespace LANRAREL.Realm
{
 // 角色复活
 public class MultiBattleDungeonRoleRelive_Re : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e91;

  /// <summary>
  /// Starts as an empty instance because UnmarshalField passes the current value into unmarshal and
  /// stores the returned object, cast to GCostOrBonusResult.
  /// </summary>
  public GCostOrBonusResult cost = new GCostOrBonusResult();

  public MultiBattleDungeonRoleRelive_Re() : base(PROTOCOL_TYPE, 128) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "cost")
   {
    __os__.marshal((LANRAREL.Common.MarshalData)cost);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "cost")
   {
    cost = (GCostOrBonusResult)__os__.unmarshal(cost);
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleRelive_Re:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",cost:"), cost);
   return sb.Append("}}");
  }
 }
}
