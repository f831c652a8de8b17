/*
 * Request message of type 19488 carrying one int, activity_id; MarshalField and UnmarshalField
 * handle only that field name, and AppendTo renders the message as text.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  查询活动排行榜
  /// </summary>
  public class ActivityTopList : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 19488;

    /// <summary>
    /// Sent as 0 unless set before marshalling.
    /// </summary>
    public int activity_id = 0;
    /// <summary>
    ///  构造函数
    /// </summary>
    public ActivityTopList() : base(PROTOCOL_TYPE,1024)
    {
    }
    /// <summary>
    /// Any name other than "activity_id" writes nothing and returns false.
    /// </summary>
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "activity_id")
      {
        __os__.marshal(this.activity_id);
        return true;
      }
      else
        return false;
    }

    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "activity_id")
      {
        this.activity_id = __os__.unmarshal_int();
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// With activity_id 4 this appends {ActivityTopList:{type:19488,serial:…,activity_id:4}}.
    /// </summary>
    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ActivityTopList:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",activity_id:").Append(this.activity_id);
      sb.Append("}}");
      return sb;
    }
  }
}
