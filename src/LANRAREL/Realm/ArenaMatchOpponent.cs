/*
 * Request message of type 11014 with no fields of its own: both field hooks return false for every
 * name and AppendTo shows only type and serial.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  请求匹配对手
  /// </summary>
  public class ArenaMatchOpponent : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 11014;

    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaMatchOpponent() : base(PROTOCOL_TYPE,128)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      return false;
    }

    /// <summary>
    /// Reads nothing for any field name.
    /// </summary>
    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ArenaMatchOpponent:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append("}}");
      return sb;
    }
  }
}
