/*
 * Reply message of type 10703, one above ActivityPointAward's 10702, carrying one
 * GCostOrBonusResult named item_bonus that is written, read back and rendered as text only under
 * that name.
 */
using LANRAREL.IO;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  领取活跃度奖励回复
  /// </summary>
  public class ActivityPointAward_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 10703;

    /// <summary>
    /// Starts as a new instance rather than null.
    /// </summary>
    public LANRAREL.Realm.GCostOrBonusResult item_bonus = new LANRAREL.Realm.GCostOrBonusResult();
    /// <summary>
    ///  构造函数
    /// </summary>
    public ActivityPointAward_Re() : base(PROTOCOL_TYPE,1024)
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
        // Unmarshal receives the current object and its result, cast back, becomes the field; a
        // result of another type throws InvalidCastException.
        this.item_bonus = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(this.item_bonus);
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ActivityPointAward_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",item_bonus:").AppendEx(this.item_bonus);
      sb.Append("}}");
      return sb;
    }
  }
}
