/*
 * Request message of type 11016 with no fields of its own; both field hooks return false for every
 * name and AppendTo shows only type and serial.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  请求战斗记录
  /// </summary>
  public class ArenaBattleRecordList : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 11016;

    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaBattleRecordList() : base(PROTOCOL_TYPE,102400)
    {
    }
    /// <summary>
    /// No name is handled, so nothing is written for any field.
    /// </summary>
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
      sb.Append("{ArenaBattleRecordList:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append("}}");
      return sb;
    }
  }
}
