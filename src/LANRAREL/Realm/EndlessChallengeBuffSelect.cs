/*
 * Sends a map of int pairs named selectMap. It goes on the wire as a compact count followed by a
 * key int and a value int for each entry, is read back into a new dictionary, and prints as
 * {key:value,...} in log text.
 */
using System.Text;
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeBuffSelect : Protocol
    {
        public const int PROTOCOL_TYPE = 21611;
        /// <summary>
        /// Entries are written in the dictionary's enumeration order, one key int and one value int
        /// each.
        /// </summary>
        public Dictionary<int, int> selectMap = new Dictionary<int, int>();
        public EndlessChallengeBuffSelect() : base(21611, 1024) {}
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "selectMap") {
                // A null map is written as count 0, so the receiver decodes it as an empty map,
                // not null.
                if (selectMap != null) {
                    __os__.compact_uint32((uint)selectMap.Count);
                    foreach (KeyValuePair<int, int> e_kv in selectMap) {
                        int e = e_kv.Key;
                        __os__.marshal(e);
                        int v = e_kv.Value;
                        __os__.marshal(v);
                    }
                }
                else __os__.compact_uint32(0);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "selectMap") {
                // The count is read first and bounds the loop. A count above int.MaxValue turns
                // negative in the cast, and the Dictionary constructor then throws.
                uint __size__ = __os__.uncompact_uint32();
                selectMap = new Dictionary<int, int>((int)__size__);
                for (uint __c__ = 0; __c__ < __size__; ++__c__) {
                    int e = 0;
                    e = __os__.unmarshal_int();
                    int v = 0;
                    v = __os__.unmarshal_int();
                    // Add throws ArgumentException if the stream carries the same key twice.
                    selectMap.Add(e, v);
                }
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeBuffSelect:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",selectMap:");
            if (selectMap != null) {
                sb.Append('{');
                int e__ = 0;
                foreach (KeyValuePair<int, int> e_kv in selectMap) {
                    // e__ counts the entries already printed, so a comma precedes every entry but
                    // the first. Two entries print as {1:2,3:4}.
                    if (e__++ > 0)
                        sb.Append(',');
                    sb.Append(e_kv.Key);
                    sb.Append(":");
                    sb.Append(e_kv.Value);
                }
                sb.Append("}");
            }
            else sb.Append("null");
            sb.Append("}}");
            return sb;
        }
    }
}
