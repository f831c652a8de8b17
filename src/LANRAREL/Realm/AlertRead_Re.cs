/*
 * Reply message of type 21404, one above AlertRead's 21403, carrying successIdList, a list of long
 * ids that is encoded as a count followed by each id and rendered as text.
 */
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  标记预警为已读回包
  /// </summary>
  public class AlertRead_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 21404;

    /// <summary>
    /// A null list marshals as count 0 and prints as null.
    /// </summary>
    public List<long> successIdList = new List<long>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public AlertRead_Re() : base(PROTOCOL_TYPE,1024)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "successIdList")
      {
        if(this.successIdList != null)
        {
          // Writing the count before the ids lets UnmarshalField know how many longs to read; with
          // ids [1,2,3] the stream gets 3, then 1, 2 and 3.
          __os__.compact_uint32((uint)this.successIdList.Count);
          int index = 0;
          while(index < this.successIdList.Count)
          {
            __os__.marshal(this.successIdList[index]);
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
      if(fieldName == "successIdList")
      {
        uint __size__ = __os__.uncompact_uint32();
        // Each read starts a new list, so earlier ids are discarded and zero ids yield an empty
        // list, not null.
        this.successIdList = new List<long>();
        uint i = 0;
        while(i < __size__)
        {
          long __x__ = 0;
          __x__ = __os__.unmarshal_long();
          successIdList.Add(__x__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AlertRead_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",successIdList:");
      if(this.successIdList != null)
      {
        // The ids above print as [1,2,3].
        sb.Append('[');
        int iter = 0;
        while(iter < this.successIdList.Count)
        {
          if(iter != 0) sb.Append(',');
          sb.Append(this.successIdList[iter]);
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
