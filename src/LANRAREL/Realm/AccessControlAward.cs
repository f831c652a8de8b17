/*
 * Request message of type 62000 that carries one int, id: MarshalField writes it to an
 * OctetsStream, UnmarshalField reads it back, and AppendTo renders the message as text.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  请求领取
  /// </summary>
  public class AccessControlAward : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 62000;

    public int id = 0;
    /// <summary>
    ///  构造函数
    /// </summary>
    public AccessControlAward() : base(PROTOCOL_TYPE,1024)
    {
    }
    /// <summary>
    /// Handles only the exact name "id", writing it and returning true; every other name writes
    /// nothing and returns false.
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
    /// With id 7 the text is {AccessControlAward:{type:62000,serial:…,id:7}}, the serial coming
    /// from GetSerial.
    /// </summary>
    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AccessControlAward:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",id:").Append(this.id);
      sb.Append("}}");
      return sb;
    }
  }
}
