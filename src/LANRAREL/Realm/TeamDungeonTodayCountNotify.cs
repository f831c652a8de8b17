/*
 * Moves a map from int key to int count, plus one int total, between this object and an
 * OctetsStream, and prints both for logs. The map is written as a compact entry count followed by
 * each key and its value. Reading rebuilds the dictionary from that layout, and MarshalField and
 * UnmarshalField return false for names they don't know.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TeamDungeonTodayCountNotify: Protocol 
        {
                public const int PROTOCOL_TYPE = 20401;
                /// <summary>
                /// Starts empty, not null. A null map is still written as zero entries and printed
                /// as null.
                /// </summary>
                public Dictionary<int, int> single_dungeon_today_count = new Dictionary<int, int>();
                public int team_dungeon_total_time = 0;

                public TeamDungeonTodayCountNotify() : base(PROTOCOL_TYPE,10240) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Writes the entry count, then a key and a value for each pair in the
                    // dictionary's enumeration order, which the code does not sort. For example,
                    // {5:2} becomes count 1, then 5, then 2.
                    if ("single_dungeon_today_count" == fieldName)
                    { if(single_dungeon_today_count !=null){__os__.compact_uint32((uint)single_dungeon_today_count.Count);foreach(KeyValuePair<int, int> __kv_pair in single_dungeon_today_count){__os__.marshal(__kv_pair.Key);__os__.marshal(__kv_pair.Value);}}else{__os__.compact_uint32(0);}  return true; }
					if ("team_dungeon_total_time" == fieldName)
                    { __os__.marshal(team_dungeon_total_time);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Rebuilds the dictionary on every read, using the count as its capacity. Add
                    // throws if the same key appears twice in the stream, and a count above
                    // int.MaxValue turns negative in the cast and makes the constructor throw.
                    if ("single_dungeon_today_count" == fieldName)
                    { uint __n=__os__.uncompact_uint32();single_dungeon_today_count=new Dictionary<int, int>((int)__n);for(uint __i=0;__i<__n;__i++){int __k=__os__.unmarshal_int();int __v=__os__.unmarshal_int();single_dungeon_today_count.Add(__k,__v);}  return true; }
					// Plain int read, at the same width as the write in MarshalField.
					if ("team_dungeon_total_time" == fieldName)
                    { team_dungeon_total_time = __os__.unmarshal_int(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TeamDungeonTodayCountNotify:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints entries as {5:2,8:0} in enumeration order. The post-increment on __i
                    // puts a comma before every entry but the first, an empty map prints {}, and a
                    // null map prints null.
                    sb.Append(",single_dungeon_today_count:");if(single_dungeon_today_count !=null){sb.Append('{');int __i=0;foreach(KeyValuePair<int, int> __kv_pair in single_dungeon_today_count){if(__i++!=0)sb.Append(',');{sb.Append(__kv_pair.Key);sb.Append(":");sb.Append(__kv_pair.Value);}}sb.Append("}");}else{sb.Append("null");}
					sb.Append(",team_dungeon_total_time:").Append(team_dungeon_total_time);
                    sb.Append("}}");
                    return sb;
		}
        }
}
