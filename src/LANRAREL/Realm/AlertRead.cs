/*
 * Request message of type 21403 carrying a list of long ids, readIdList; the list is written as a
 * count followed by each id, read back into a new list from that count, and rendered as text.
 */
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  标记预警为已读 readIdList为已读预警id列表
  /// </summary>
  public class AlertRead : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 21403;

    /// <summary>
    /// May be set to null; it is then written as an empty list.
    /// </summary>
    public List<long> readIdList = new List<long>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public AlertRead() : base(PROTOCOL_TYPE,1024)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "readIdList")
      {
        if(this.readIdList != null)
        {
          // For ids [5, 9] this writes the count 2, then the ids 5 and 9 in list order.
          __os__.compact_uint32((uint)this.readIdList.Count);
          int index = 0;
          while(index < this.readIdList.Count)
          {
            __os__.marshal(this.readIdList[index]);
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
      if(fieldName == "readIdList")
      {
        uint __size__ = __os__.uncompact_uint32();
        // Replaces the field on every read, so earlier contents are lost; a count of 0 gives an
        // empty list, not null.
        this.readIdList = new List<long>();
        uint i = 0;
        while(i < __size__)
        {
          long __x__ = 0;
          __x__ = __os__.unmarshal_long();
          readIdList.Add(__x__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{AlertRead:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",readIdList:");
      if(this.readIdList != null)
      {
        sb.Append('[');
        int iter = 0;
        while(iter < this.readIdList.Count)
        {
          if(iter != 0) sb.Append(',');
          // Ids are appended as plain numbers, giving [5,9] for the list above.
          sb.Append(this.readIdList[iter]);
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
