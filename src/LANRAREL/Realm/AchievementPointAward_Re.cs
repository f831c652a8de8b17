/*
 * Reply message of type 10701, one above AchievementPointAward's 10700, holding one
 * GCostOrBonusResult named item_bonus; the overrides write, read back and render it as text only
 * under that field name.
 */
using LANRAREL.IO;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  领取成就点奖励回复
  /// </summary>
  public class AchievementPointAward_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 10701;

    /// <summary>
    /// Starts as a new instance rather than null.
    /// </summary>
    public LANRAREL.Realm.GCostOrBonusResult item_bonus = new LANRAREL.Realm.GCostOrBonusResult();
    /// <summary>
    ///  构造函数
    /// </summary>
    public AchievementPointAward_Re() : base(PROTOCOL_TYPE,1024)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "item_bonus")
      {
        __os__.marshal(this.item_bonus);
        return true;
      }
      else
        return false;
    }

    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "item_bonus")
      {
        // The returned object, cast back to GCostOrBonusResult, replaces the field; any other type
        // throws InvalidCastException.
        this.item_bonus = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(this.item_bonus);
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AchievementPointAward_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      // AppendEx renders the nested object after the item_bonus: label.
      sb.Append(",item_bonus:").AppendEx(this.item_bonus);
      sb.Append("}}");
      return sb;
    }
  }
}
