/*
 * Reply message of type 19489, one above ActivityTopList's 19488, holding an int version, one
 * GRank named my, and a list of GRank named rank_list. Each override dispatches on the field name;
 * the list is written as a count followed by each element, and reading rebuilds it from that
 * count.
 */
using LANRAREL.IO;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  查询活动排行榜回复
  /// </summary>
  public class ActivityTopList_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 19489;

    public int version = 0;
    public LANRAREL.Realm.GRank my = new LANRAREL.Realm.GRank();
    /// <summary>
    /// May be null: marshalling then writes a count of 0 and AppendTo prints null, but
    /// unmarshalling always replaces it with a new list.
    /// </summary>
    public List<LANRAREL.Realm.GRank> rank_list = new List<LANRAREL.Realm.GRank>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public ActivityTopList_Re() : base(PROTOCOL_TYPE,10240000)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "version")
      {
        __os__.marshal(this.version);
        return true;
      }
      else if(fieldName == "my")
      {
        __os__.marshal(this.my);
        return true;
      }
      else if(fieldName == "rank_list")
      {
        if(this.rank_list != null)
        {
          // The count comes first so the reader knows how many GRank objects follow; with three
          // entries this writes 3, then the three ranks in list order.
          __os__.compact_uint32((uint)this.rank_list.Count);
          int index = 0;
          while(index < this.rank_list.Count)
          {
            __os__.marshal(this.rank_list[index]);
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
        this.version = __os__.unmarshal_int();
        return true;
      }
      else if(fieldName == "my")
      {
        this.my = (LANRAREL.Realm.GRank)__os__.unmarshal(this.my);
        return true;
      }
      else if(fieldName == "rank_list")
      {
        uint __size__ = __os__.uncompact_uint32();
        // A new list is built on every read, so entries from before are dropped and a null field
        // comes back as an empty list.
        this.rank_list = new List<LANRAREL.Realm.GRank>();
        uint i = 0;
        while(i < __size__)
        {
          LANRAREL.Realm.GRank __x__ = new LANRAREL.Realm.GRank();
          __x__ = (LANRAREL.Realm.GRank)__os__.unmarshal(__x__);
          rank_list.Add(__x__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ActivityTopList_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",version:").Append(this.version);
      sb.Append(",my:").AppendEx(this.my);
      sb.Append(",rank_list:");
      // Renders entries as [a,b,c], the comma written before every entry but the first, or null
      // when the list is null.
      if(this.rank_list != null)
      {
        sb.Append('[');
        int iter = 0;
        while(iter < this.rank_list.Count)
        {
          if(iter != 0) sb.Append(',');
          sb.AppendEx(this.rank_list[iter]);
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
