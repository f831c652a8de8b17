/*
 * Request message of type 21401 with no fields of its own: both field hooks return false for every
 * name, and AppendTo renders only the type and serial.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  拉取预警消息（客户端主动进入聊天界面的时候拉取一次并设置轮询）
  /// </summary>
  public class AlertListGet : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 21401;

    /// <summary>
    ///  构造函数
    /// </summary>
    public AlertListGet() : base(PROTOCOL_TYPE,1024)
    {
    }
    /// <summary>
    /// This method writes nothing for any name.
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
      sb.Append("{AlertListGet:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append("}}");
      return sb;
    }
  }
}
