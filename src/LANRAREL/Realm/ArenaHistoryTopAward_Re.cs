/*
 * Reply message of type 11019, one above ArenaHistoryTopAward's 11018, holding a
 * GCostOrBonusResult named item_bonus and a list of ints named obtain_ids. The object is written
 * whole; the list goes as a count followed by each int and is read back into a new list from that
 * count.
 */
using LANRAREL.IO;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  领取巅峰名榜积分奖励回复
  /// </summary>
  public class ArenaHistoryTopAward_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 11019;

    public LANRAREL.Realm.GCostOrBonusResult item_bonus = new LANRAREL.Realm.GCostOrBonusResult();
    /// <summary>
    /// May be null; it is then written as count 0 and printed as null.
    /// </summary>
    public List<int> obtain_ids = new List<int>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaHistoryTopAward_Re() : base(PROTOCOL_TYPE,128)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "item_bonus")
      {
        __os__.marshal(this.item_bonus);
        return true;
      }
      else if(fieldName == "obtain_ids")
      {
        if(this.obtain_ids != null)
        {
          // For [1,4] this writes the count 2, then 1 and 4 in list order.
          __os__.compact_uint32((uint)this.obtain_ids.Count);
          int index = 0;
          while(index < this.obtain_ids.Count)
          {
            __os__.marshal(this.obtain_ids[index]);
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
      if(fieldName == "item_bonus")
      {
        // The cast result of unmarshal replaces item_bonus.
        this.item_bonus = (LANRAREL.Realm.GCostOrBonusResult)__os__.unmarshal(this.item_bonus);
        return true;
      }
      else if(fieldName == "obtain_ids")
      {
        uint __size__ = __os__.uncompact_uint32();
        // Every read builds a new list, so earlier ids are dropped and a count of 0 yields an
        // empty list, not null.
        this.obtain_ids = new List<int>();
        uint i = 0;
        while(i < __size__)
        {
          int __x__ = 0;
          __x__ = __os__.unmarshal_int();
          obtain_ids.Add(__x__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ArenaHistoryTopAward_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",item_bonus:").AppendEx(this.item_bonus);
      sb.Append(",obtain_ids:");
      if(this.obtain_ids != null)
      {
        sb.Append('[');
        int iter = 0;
        while(iter < this.obtain_ids.Count)
        {
          if(iter != 0) sb.Append(',');
          // Ints are appended as plain numbers, so [1,4] prints as [1,4].
          sb.Append(this.obtain_ids[iter]);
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
