/*
 * Notify message of type 21407 holding a string version and one GAlert; the overrides write, read
 * back and render each under its own field name.
 */
using LANRAREL.IO;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  下发预警通知
  /// </summary>
  public class AlertSendNotify : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 21407;

    /// <summary>
    /// Read back with unmarshal_String and rendered with AppendEx, like the version of
    /// AlertListGet_Re.
    /// </summary>
    public string version = "";
    public LANRAREL.Realm.GAlert alert = new LANRAREL.Realm.GAlert();
    /// <summary>
    ///  构造函数
    /// </summary>
    public AlertSendNotify() : base(PROTOCOL_TYPE,409600)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "version")
      {
        __os__.marshal(this.version);
        return true;
      }
      else if(fieldName == "alert")
      {
        __os__.marshal(this.alert);
        return true;
      }
      else
        return false;
    }

    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "version")
      {
        this.version = __os__.unmarshal_String();
        return true;
      }
      else if(fieldName == "alert")
      {
        // The returned object, cast back to GAlert, replaces the field; a result of another type
        // throws InvalidCastException.
        this.alert = (LANRAREL.Realm.GAlert)__os__.unmarshal(this.alert);
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AlertSendNotify:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      // Both fields go through AppendEx rather than Append.
      sb.Append(",version:").AppendEx(this.version);
      sb.Append(",alert:").AppendEx(this.alert);
      sb.Append("}}");
      return sb;
    }
  }
}
