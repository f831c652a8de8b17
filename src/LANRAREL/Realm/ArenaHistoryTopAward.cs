/*
 * Request message of type 11018 carrying one int, award_id; MarshalField writes it, UnmarshalField
 * reads it back, and AppendTo renders it, each only under the name "award_id".
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  领取巅峰名榜积分奖励
  /// </summary>
  public class ArenaHistoryTopAward : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 11018;

    public int award_id = 0;
    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaHistoryTopAward() : base(PROTOCOL_TYPE,128)
    {
    }
    /// <summary>
    /// Other names leave the stream untouched and return false.
    /// </summary>
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "award_id")
      {
        __os__.marshal(this.award_id);
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Reads the id as an int, matching the int written by MarshalField.
    /// </summary>
    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "award_id")
      {
        this.award_id = __os__.unmarshal_int();
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// With award_id 2 the text is {ArenaHistoryTopAward:{type:11018,serial:…,award_id:2}}.
    /// </summary>
    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ArenaHistoryTopAward:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",award_id:").Append(this.award_id);
      sb.Append("}}");
      return sb;
    }
  }
}
