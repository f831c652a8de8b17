/*
 * Reply message of type 11015, one above ArenaMatchOpponent's 11014, holding an int rank and a
 * dictionary from int keys to lists of GSimpleArenaOpponent. The dictionary is written as an entry
 * count, then for each entry its key, the list's count and each opponent; UnmarshalField reverses
 * that, and AppendTo renders it as {key:[...],...}.
 */
using LANRAREL.IO;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
  /// <summary>
  ///  请求匹配对手回复
  /// </summary>
  public class ArenaMatchOpponent_Re : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 11015;

    public int rank = 0;
    /// <summary>
    /// Both the dictionary and any list inside it may be null: each is written as count 0, and
    /// printed as null.
    /// </summary>
    public Dictionary<int, List<LANRAREL.Realm.GSimpleArenaOpponent>> opponents = new Dictionary<int, List<LANRAREL.Realm.GSimpleArenaOpponent>>();
    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaMatchOpponent_Re() : base(PROTOCOL_TYPE,102400)
    {
    }
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "rank")
      {
        __os__.marshal(this.rank);
        return true;
      }
      else if(fieldName == "opponents")
      {
        if(this.opponents != null)
        {
          __os__.compact_uint32((uint)this.opponents.Count);
          // Entries are written in the dictionary's enumeration order; for {1:[a,b], 2:[]} the
          // stream gets 2, then 1, 2, a, b, then 2, 0.
          foreach(KeyValuePair<int, List<LANRAREL.Realm.GSimpleArenaOpponent>> pair in this.opponents)
          {
            int k = pair.Key;
            __os__.marshal(k);
            List<LANRAREL.Realm.GSimpleArenaOpponent> v = pair.Value;
            // A null list for a key is written as count 0, so it reads back as an empty list under
            // the same key.
            if(v != null)
            {
              __os__.compact_uint32((uint)v.Count);
              int index = 0;
              while(index < v.Count)
              {
                __os__.marshal(v[index]);
                index++;
              }
            }
            else
              __os__.compact_uint32(0);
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
      if(fieldName == "rank")
      {
        this.rank = __os__.unmarshal_int();
        return true;
      }
      else if(fieldName == "opponents")
      {
        // Builds a new dictionary every read, so entries held before are discarded.
        uint __map_size__ = __os__.uncompact_uint32();
        this.opponents = new Dictionary<int, List<LANRAREL.Realm.GSimpleArenaOpponent>>();
        uint i = 0;
        while(i < __map_size__)
        {
          int __k__=0;
          List<LANRAREL.Realm.GSimpleArenaOpponent> __v__=new List<LANRAREL.Realm.GSimpleArenaOpponent>();
          // The key is read before the list's count, matching the order MarshalField writes them.
          __k__ = __os__.unmarshal_int();
          {
            uint __size__ = __os__.uncompact_uint32();
            __v__ = new List<LANRAREL.Realm.GSimpleArenaOpponent>();
            uint j = 0;
            while(j < __size__)
            {
              LANRAREL.Realm.GSimpleArenaOpponent ___x__ = new LANRAREL.Realm.GSimpleArenaOpponent();
              ___x__ = (LANRAREL.Realm.GSimpleArenaOpponent)__os__.unmarshal(___x__);
              __v__.Add(___x__);
              j++;
            }
          }
          // Dictionary.Add throws ArgumentException if the stream holds the same key twice.
          opponents.Add(__k__, __v__);
          i++;
        }
        return true;
      }
      else
        return false;
    }

    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ArenaMatchOpponent_Re:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",rank:").Append(this.rank);
      sb.Append(",opponents:");
      if(this.opponents != null)
      {
        sb.Append('{');
        int iter = 0;
        foreach(KeyValuePair<int,List<LANRAREL.Realm.GSimpleArenaOpponent>> kvp in this.opponents)
        {
          // Each entry appears as key:[...], with commas between entries and between opponents, so
          // the example above prints {1:[a,b],2:[]}.
          if(iter != 0) sb.Append(',');
          sb.Append(kvp.Key);
          sb.Append(":");
          if(kvp.Value != null)
          {
            sb.Append('[');
            int iter_v = 0;
            while(iter_v < kvp.Value.Count)
            {
              if(iter_v != 0) sb.Append(',');
              sb.AppendEx(kvp.Value[iter_v]);
              iter_v++;
            }
            sb.Append("]");
          }
          else
          {
            sb.Append("null");
          }
          iter++;
        }
        sb.Append("}");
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
