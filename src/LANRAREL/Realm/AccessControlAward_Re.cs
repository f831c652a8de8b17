/*
 * Reply message of type 62001, one above AccessControlAward's 62000, holding one
 * GCostOrBonusResult named bonus that the three overrides write, read back and render as text
 * under the field name "bonus".
 */
using LANRAREL.IO;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  请求领取回复
  /// </summary>
  public class AccessControlAward_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 62001;

    /// <summary>
    /// Starts as a new instance, not null.
    /// </summary>
    public LANRAREL.Realm.GCostOrBonusResult bonus = new LANRAREL.Realm.GCostOrBonusResult();
    /// <summary>
    ///  构造函数
    /// </summary>
    public AccessControlAward_Re() : base(PROTOCOL_TYPE,1024)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "bonus")
      {
        __os__.marshal(this.bonus);
        return true;
      }
      else
        return false;
    }

    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "bonus")
      {
        // The current object is handed to unmarshal and the returned value, cast back, replaces
        // the field; a returned object of another type throws InvalidCastException.
        this.bonus = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(this.bonus);
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AccessControlAward_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",bonus:").AppendEx(this.bonus);
      sb.Append("}}");
      return sb;
    }
  }
}
