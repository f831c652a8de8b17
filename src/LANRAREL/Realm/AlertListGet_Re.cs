/*
 * Reply message of type 21402, one above AlertListGet's 21401, holding a string version and a list
 * of GAlert named alerts. The list is written as a count and then each alert, and read back by
 * taking that count and unmarshalling that many GAlert objects into a new list.
 */
using LANRAREL.IO;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  拉取预警消息回复
  /// </summary>
  public class AlertListGet_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 21402;

    /// <summary>
    /// Unlike the int version field in ActivityTopList_Re, this one is a string, read with
    /// unmarshal_String and rendered with AppendEx.
    /// </summary>
    public string version = "";
    public List<LANRAREL.Realm.GAlert> alerts = new List<LANRAREL.Realm.GAlert>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public AlertListGet_Re() : base(PROTOCOL_TYPE,4096)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "version")
      {
        __os__.marshal(this.version);
        return true;
      }
      else if(fieldName == "alerts")
      {
        // A null list is written as count 0, so the reader sees it as empty.
        if(this.alerts != null)
        {
          __os__.compact_uint32((uint)this.alerts.Count);
          int index = 0;
          while(index < this.alerts.Count)
          {
            __os__.marshal(this.alerts[index]);
            index++;
          }
        }
        else
          __os__.compact_uint32(0);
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
      else if(fieldName == "alerts")
      {
        uint __size__ = __os__.uncompact_uint32();
        // Built fresh on each read, so any alerts held before are discarded.
        this.alerts = new List<LANRAREL.Realm.GAlert>();
        uint i = 0;
        while(i < __size__)
        {
          LANRAREL.Realm.GAlert __x__ = new LANRAREL.Realm.GAlert();
          __x__ = (LANRAREL.Realm.GAlert)__os__.unmarshal(__x__);
          alerts.Add(__x__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AlertListGet_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",version:").AppendEx(this.version);
      sb.Append(",alerts:");
      // Prints [a,b] with commas only between entries, or null for a null list.
      if(this.alerts != null)
      {
        sb.Append('[');
        int iter = 0;
        while(iter < this.alerts.Count)
        {
          if(iter != 0) sb.Append(',');
          sb.AppendEx(this.alerts[iter]);
          iter++;
        }
        sb.Append("]");
      }
      else
      {
        sb.Append("null");
      }
      sb.Append("}}");
      return sb;
    }
  }
}
