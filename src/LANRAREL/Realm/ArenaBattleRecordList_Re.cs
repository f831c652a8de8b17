/*
 * Reply message of type 11017, one above ArenaBattleRecordList's 11016, holding a list of
 * GBattleRecord named arena_battle_records. The list is written as a count followed by each record
 * and read back into a new list of that many records; AppendTo renders it as a bracketed list.
 */
using LANRAREL.IO;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  请求战斗记录回复
  /// </summary>
  public class ArenaBattleRecordList_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 11017;

    /// <summary>
    /// May be null; it is then written as count 0 and printed as null.
    /// </summary>
    public List<LANRAREL.Realm.GBattleRecord> arena_battle_records = new List<LANRAREL.Realm.GBattleRecord>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaBattleRecordList_Re() : base(PROTOCOL_TYPE,102400)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "arena_battle_records")
      {
        if(this.arena_battle_records != null)
        {
          // With two records this writes the count 2, then each record in list order through
          // marshal.
          __os__.compact_uint32((uint)this.arena_battle_records.Count);
          int index = 0;
          while(index < this.arena_battle_records.Count)
          {
            __os__.marshal(this.arena_battle_records[index]);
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
      if(fieldName == "arena_battle_records")
      {
        uint __size__ = __os__.uncompact_uint32();
        // Built fresh on each read, so earlier records are dropped and a count of 0 gives an empty
        // list.
        this.arena_battle_records = new List<LANRAREL.Realm.GBattleRecord>();
        uint i = 0;
        while(i < __size__)
        {
          LANRAREL.Realm.GBattleRecord __x__ = new LANRAREL.Realm.GBattleRecord();
          __x__ = (LANRAREL.Realm.GBattleRecord)__os__.unmarshal(__x__);
          arena_battle_records.Add(__x__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ArenaBattleRecordList_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",arena_battle_records:");
      if(this.arena_battle_records != null)
      {
        // Commas go before every record except the first, so two records print as [r1,r2].
        sb.Append('[');
        int iter = 0;
        while(iter < this.arena_battle_records.Count)
        {
          if(iter != 0) sb.Append(',');
          sb.AppendEx(this.arena_battle_records[iter]);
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
