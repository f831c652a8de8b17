/*
 * Request message of type 10702 carrying one int, id; MarshalField writes it, UnmarshalField reads
 * it back, and AppendTo renders the message as text.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  领取活跃度奖励
  /// </summary>
  public class ActivityPointAward : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 10702;

    public int id = 0;
    /// <summary>
    ///  构造函数
    /// </summary>
    public ActivityPointAward() : base(PROTOCOL_TYPE,1024)
    {
    }
    /// <summary>
    /// Returns true only for the exact name "id"; other names leave the stream untouched and return
    /// false.
    /// </summary>
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "id")
      {
        __os__.marshal(this.id);
        return true;
      }
      else
        return false;
    }

    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "id")
      {
        this.id = __os__.unmarshal_int();
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// With id 12 the text is {ActivityPointAward:{type:10702,serial:…,id:12}}.
    /// </summary>
    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ActivityPointAward:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",id:").Append(this.id);
      sb.Append("}}");
      return sb;
    }
  }
}
