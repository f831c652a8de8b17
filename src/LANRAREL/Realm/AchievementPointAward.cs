/*
 * Request message of type 10700 carrying one int, id, which MarshalField writes, UnmarshalField
 * reads back and AppendTo renders as text, each only under the field name "id".
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  领取成就点奖励
  /// </summary>
  public class AchievementPointAward : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 10700;

    public int id = 0;
    /// <summary>
    ///  构造函数
    /// </summary>
    public AchievementPointAward() : base(PROTOCOL_TYPE,1024)
    {
    }
    /// <summary>
    /// Any name other than "id" writes nothing and returns false.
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
    /// With id 3 this appends {AchievementPointAward:{type:10700,serial:…,id:3}}.
    /// </summary>
    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AchievementPointAward:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",id:").Append(this.id);
      sb.Append("}}");
      return sb;
    }
  }
}
