/*
 * Returns the state after a reset: five ints, a list of buffs in use, and a map from int keys to
 * int lists. Each field is written or read alone when its name is passed in. Ints go directly, and
 * collections go as a compact length followed by their ints, with the map nesting a length for
 * each value list. Reading replaces the collections with new ones sized from the decoded lengths.
 * AppendTo prints every field in declaration order.
 */
using System.Text;
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeReset_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 21618;
        public int floorId = 0;
        public int resetCount = 0;
        public int star = 0;
        public int starRemain = 0;
        public int challengingFloor = 0;
        public List<int> buffInUseList = new List<int>();
        public Dictionary<int, List<int>> buffMap = new Dictionary<int, List<int>>();
        /// <summary>
        /// The first base argument equals PROTOCOL_TYPE 21618 and must change with it.
        /// </summary>
        public EndlessChallengeReset_Re() : base(21618, 4096) {}
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // The five scalar fields each go out as one int with no prefix; a name matched by no
            // branch returns false.
            if (fieldName == "floorId") {
                __os__.marshal(floorId);
                return true;
            }
            if (fieldName == "resetCount") {
                __os__.marshal(resetCount);
                return true;
            }
            if (fieldName == "star") {
                __os__.marshal(star);
                return true;
            }
            if (fieldName == "starRemain") {
                __os__.marshal(starRemain);
                return true;
            }
            if (fieldName == "challengingFloor") {
                __os__.marshal(challengingFloor);
                return true;
            }
            // A null list is sent as length 0 and decodes as an empty list.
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
            // Each map entry is the key, its list's compact length, then the list's ints. For
            // example, {3:[8]} becomes count 1, then 3, 1, 8.
            if (fieldName == "buffMap") {
                if (buffMap != null) {
                    __os__.compact_uint32((uint)buffMap.Count);
                    foreach (KeyValuePair<int, List<int>> e_kv in buffMap) {
                        int e = e_kv.Key;
                        __os__.marshal(e);
                        List<int> v = e_kv.Value;
                        // A null value list is written as length 0 and decodes as an empty list
                        // for that key.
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
            return false;
        }
        /// <summary>
        /// Decoding must match MarshalField's encoding field by field; every scalar is taken with
        /// unmarshal_int.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floorId") {
                floorId = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "resetCount") {
                resetCount = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "star") {
                star = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "starRemain") {
                starRemain = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "challengingFloor") {
                challengingFloor = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "buffInUseList") {
                // The decoded length sets the capacity. Values above int.MaxValue become negative
                // through the cast and the List constructor throws ArgumentOutOfRangeException.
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
                    // The inner length follows the key, the same order MarshalField writes them.
                    uint __size_v__ = __os__.uncompact_uint32();
                    v = new List<int>((int)__size_v__);
                    for (uint i = 0; i < __size_v__; ++i) {
                        int e1 = 0;
                        e1 = __os__.unmarshal_int();
                        v.Add(e1);
                    }
                    // ArgumentException is thrown if the stream repeats a key.
                    buffMap.Add(e, v);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// A sample line is
        /// {EndlessChallengeReset_Re:{type:21618,serial:S,floorId:4,resetCount:1,star:9,starRemain:2,challengingFloor:5,buffInUseList:[10,11],buffMap:{5:[1,2]}}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeReset_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",floorId:").Append(floorId);
            sb.Append(",resetCount:").Append(resetCount);
            sb.Append(",star:").Append(star);
            sb.Append(",starRemain:").Append(starRemain);
            sb.Append(",challengingFloor:").Append(challengingFloor);
            sb.Append(",buffInUseList:");
            if (buffInUseList != null) {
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
                    // e__ is tested before it increments, so only entries after the first get a
                    // comma.
                    if (e__++ > 0)
                        sb.Append(',');
                    sb.Append(e_kv.Key);
                    sb.Append(":");
                    // Null value lists print as null here, unlike their decoded form, which is an
                    // empty list.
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
            sb.Append("}}");
            return sb;
        }
    }
}
