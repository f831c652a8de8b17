/*
 * Replies to a buff selection with three fields: a list of ints in use, a map from int keys to int
 * lists, and a remaining-star count. Each collection is written as a compact length followed by
 * its ints, and the map nests a second length for every value list. Reading rebuilds fresh
 * collections in the same layout. AppendTo prints lists in brackets, the map in braces, and null
 * collections as null.
 */
using System.Text;
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeBuffSelect_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 21612;
        public List<int> buffInUseList = new List<int>();
        public Dictionary<int, List<int>> buffMap = new Dictionary<int, List<int>>();
        public int starRemained = 0;
        /// <summary>
        /// The first base argument equals PROTOCOL_TYPE 21612 and must move with it.
        /// </summary>
        public EndlessChallengeBuffSelect_Re() : base(21612, 4096) {}
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // A null list goes out as length 0 and comes back as an empty list.
            if (fieldName == "buffInUseList") {
                if (buffInUseList != null) {
                    __os__.compact_uint32((uint)buffInUseList.Count);
                    for (int e = 0; e < buffInUseList.Count; ++e) {
                        __os__.marshal(buffInUseList[e]);
                    }
                }
                else __os__.compact_uint32(0);
                return true;
            }
            // Each map entry is a key int, a compact inner length, then that many ints. For
            // example, {5:[1,2]} encodes as count 1, then 5, 2, 1, 2.
            if (fieldName == "buffMap") {
                if (buffMap != null) {
                    __os__.compact_uint32((uint)buffMap.Count);
                    foreach (KeyValuePair<int, List<int>> e_kv in buffMap) {
                        int e = e_kv.Key;
                        __os__.marshal(e);
                        List<int> v = e_kv.Value;
                        // A null value list is written as length 0, so after decoding its key maps
                        // to an empty list.
                        if (v != null) {
                            __os__.compact_uint32((uint)v.Count);
                            for (int i = 0; i < v.Count; ++i) {
                                __os__.marshal(v[i]);
                            }
                        }
                        else __os__.compact_uint32(0);
                    }
                }
                else __os__.compact_uint32(0);
                return true;
            }
            // starRemained is one plain int with no length prefix.
            if (fieldName == "starRemained") {
                __os__.marshal(starRemained);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            // The decoded length sets the capacity. Lengths above int.MaxValue become negative in
            // the cast and make the List constructor throw.
            if (fieldName == "buffInUseList") {
                uint __size__ = __os__.uncompact_uint32();
                buffInUseList = new List<int>((int)__size__);
                for (uint i = 0; i < __size__; ++i) {
                    int e = 0;
                    e = __os__.unmarshal_int();
                    buffInUseList.Add(e);
                }
                return true;
            }
            if (fieldName == "buffMap") {
                uint __size__ = __os__.uncompact_uint32();
                buffMap = new Dictionary<int, List<int>>((int)__size__);
                for (uint __c__ = 0; __c__ < __size__; ++__c__) {
                    int e = 0;
                    e = __os__.unmarshal_int();
                    List<int> v = new List<int>();
                    // The inner length is read right after the key, matching the write order.
                    // Reading them the other way round would take ints from the wrong positions.
                    uint __size_v__ = __os__.uncompact_uint32();
                    v = new List<int>((int)__size_v__);
                    for (uint i = 0; i < __size_v__; ++i) {
                        int e1 = 0;
                        e1 = __os__.unmarshal_int();
                        v.Add(e1);
                    }
                    // A key repeated in the stream makes Add throw ArgumentException.
                    buffMap.Add(e, v);
                }
                return true;
            }
            if (fieldName == "starRemained") {
                starRemained = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeBuffSelect_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",buffInUseList:");
            if (buffInUseList != null) {
                // Commas go only between elements, so [] means an empty list and [10,11] a list of
                // two.
                sb.Append('[');
                for (int e = 0; e < buffInUseList.Count; ++e) {
                    if (e > 0)
                        sb.Append(',');
                    sb.Append(buffInUseList[e]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append(",buffMap:");
            if (buffMap != null) {
                sb.Append('{');
                int e__ = 0;
                foreach (KeyValuePair<int, List<int>> e_kv in buffMap) {
                    // e__ increments after the test, so the first entry gets no leading comma.
                    if (e__++ > 0)
                        sb.Append(',');
                    sb.Append(e_kv.Key);
                    sb.Append(":");
                    // A map {5:[1,2],7:[]} prints exactly that way; a null value list prints as
                    // null, though it would decode as empty after a round trip.
                    if (e_kv.Value != null) {
                        sb.Append('[');
                        for (int i = 0; i < e_kv.Value.Count; ++i) {
                            if (i > 0)
                                sb.Append(',');
                            sb.Append(e_kv.Value[i]);
                        }
                        sb.Append(']');
                    }
                    else sb.Append("null");
                }
                sb.Append("}");
            }
            else sb.Append("null");
            // starRemained comes last in the text, after the map.
            sb.Append(",starRemained:").Append(starRemained);
            sb.Append("}}");
            return sb;
        }
    }
}
