/*
 * Carries the endless-challenge state as protocol type 21602. It holds seven int counters, the
 * buffs in use, a floor-to-buffs map, two claimed-award lists and a list of 64-bit records.
 * MarshalField and UnmarshalField each handle one field name per call and return false for a name
 * they do not know, so both must list the same names with matching encodings for a round trip to
 * work. Every collection is written as a compact uint32 count followed by its elements, and a null
 * collection is written as count 0, so it reads back as an empty collection rather than null.
 * AppendTo renders the same fields as brace-delimited text.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 无尽挑战-5-快速同步
    /// </summary>
    public class EndlessChallengeSync_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 21602;

        public int floorId = 0;
        public int battleCount = 0;
        public int resetCount = 0;
        public int star = 0;			// 总星数
        public int starRemain = 0;	// 可用星数
        public int highestStar = 0;	// 历史最高星数
        public int challengingFloor = 0; // 正在挑战中的层数（挑战中的指从进入挑战到战斗完成且未离开的状态）取0时为没有挑战中，表示刚进入无尽挑战，可以开始挑战某一层
        /// <summary>
        /// Starts non-null, so marshalling a fresh instance writes count 0 rather than taking the
        /// null branch.
        /// </summary>
        public List<int> buffInUseList = new List<int>(); 	// 已装备的buff
        /// <summary>
        /// Any value list may be null; it is encoded as count 0 and so decodes as an empty list,
        /// not null.
        /// </summary>
        public Dictionary<int, List<int>> buffMap = new Dictionary<int, List<int>>(); 	// 层数-buff
        public List<int> openedStarAwardList = new List<int>(); // 已领取的星数奖励列表
        public List<int> openedFloorAwardList = new List<int>(); // 已领取的层数奖励列表
        /// <summary>
        /// Unlike the int lists above, these elements go through the long overload of marshal and
        /// are read back with unmarshal_long, so the element encoding differs.
        /// </summary>
        public List<Int64> dungeonWinRecords = new List<Int64>(); // guid-大世界外部活动-胜利场会记录-61
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EndlessChallengeSync_Re() : base(PROTOCOL_TYPE, 4096)
        {
            // Do Nothing
        }

        /// <summary>
        /// Marshal给定的域名
        /// </summary>
        /// <param name="fieldName">域名</param>
        /// <param name="os">序列化容器</param>
        /// <returns>true成功，false失败（无指定域名）</returns>
        protected override bool MarshalField(String fieldName, OctetsStream os)
        {
            // Marshal  runtime object only
            if (fieldName == "floorId") { os.marshal(floorId); return true; }
            // Each scalar uses the marshal overload picked by its static type, int here; changing
            // a field's type changes its encoding, and the matching unmarshal_ call in
            // UnmarshalField must change with it.
            if (fieldName == "battleCount") { os.marshal(battleCount); return true; }
            if (fieldName == "resetCount") { os.marshal(resetCount); return true; }
            if (fieldName == "star") { os.marshal(star); return true; }
            if (fieldName == "starRemain") { os.marshal(starRemain); return true; }
            if (fieldName == "highestStar") { os.marshal(highestStar); return true; }
            if (fieldName == "challengingFloor") { os.marshal(challengingFloor); return true; }
            if (fieldName == "buffInUseList")
            {

                // A null list takes the else branch and is written as count 0, so the reader
                // cannot tell null from empty.
                if (null != buffInUseList)
                {
                    // The count comes first so the reader knows how many ints follow; for example,
                    // [3,7] is written as count 2, then 3, then 7.
                    os.compact_uint32((uint)buffInUseList.Count);
                    for (int __i__ = 0, __size__ = buffInUseList.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal(buffInUseList[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "buffMap")
            {

                if (null != buffMap)
                {
                    // Writes the entry count, then each entry's key followed by its list in the
                    // same count-prefixed form. For example, {1:[5,6], 2:[]} is written as 2, 1,
                    // 2, 5, 6, 2, 0. Entries follow the Dictionary's enumeration order, which is
                    // not sorted by key.
                    os.compact_uint32((uint)buffMap.Count);
                    foreach (KeyValuePair<int, List<int>> pair in buffMap)
                    {
                        {
                            int __key = pair.Key;
                            os.marshal(__key);
                        }
                        {
                            List<int> __value = pair.Value;
                            // A null value list is written as count 0, keeping the
                            // key/count/elements layout intact for the reader.
                            if (null != __value)
                            {
                                os.compact_uint32((uint)__value.Count);
                                for (int __i__ = 0, __size__ = __value.Count; __i__ < __size__; __i__++)
                                {
                                    os.marshal(__value[__i__]);
                                }
                            }
                            else
                            {
                                os.compact_uint32(0);
                            }
                        }
                    }
                }
                else
                {
                    // A null map is written as an empty map, count 0.
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "openedStarAwardList")
            {

                if (null != openedStarAwardList)
                {
                    os.compact_uint32((uint)openedStarAwardList.Count);
                    for (int __i__ = 0, __size__ = openedStarAwardList.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal(openedStarAwardList[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "openedFloorAwardList")
            {

                if (null != openedFloorAwardList)
                {
                    os.compact_uint32((uint)openedFloorAwardList.Count);
                    for (int __i__ = 0, __size__ = openedFloorAwardList.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal(openedFloorAwardList[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "dungeonWinRecords")
            {

                if (null != dungeonWinRecords)
                {
                    // Same layout as the int lists, count then elements, but each element uses the
                    // long overload.
                    os.compact_uint32((uint)dungeonWinRecords.Count);
                    for (int __i__ = 0, __size__ = dungeonWinRecords.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal(dungeonWinRecords[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            // Reached only when no name matched; nothing has been written to the stream in that
            // case.
            return false;
        }

        /// <summary>
        /// 反序列化指定的域名
        /// </summary>
        /// <param name="fieldName">域名</param>
        /// <param name="os">序列化容器</param>
        /// <returns>true成功，false失败（无指定域名）</returns>
        protected override bool UnmarshalField(String fieldName, OctetsStream os)
        {
            // Unmarshal  runtime object only
            if (fieldName == "floorId") { floorId = os.unmarshal_int(); return true; }
            // Each read must mirror its write: an int written with marshal(int) is read with
            // unmarshal_int, in the same position.
            if (fieldName == "battleCount") { battleCount = os.unmarshal_int(); return true; }
            if (fieldName == "resetCount") { resetCount = os.unmarshal_int(); return true; }
            if (fieldName == "star") { star = os.unmarshal_int(); return true; }
            if (fieldName == "starRemain") { starRemain = os.unmarshal_int(); return true; }
            if (fieldName == "highestStar") { highestStar = os.unmarshal_int(); return true; }
            if (fieldName == "challengingFloor") { challengingFloor = os.unmarshal_int(); return true; }
            if (fieldName == "buffInUseList")
            {
                // The count is cast to int for the capacity. A count above int.MaxValue becomes
                // negative, and the List constructor rejects it with ArgumentOutOfRangeException;
                // a large valid count preallocates that capacity before any element is read.
                uint __size91 = os.uncompact_uint32();
                // The field is replaced by a new list rather than appended to, so earlier contents
                // are dropped.
                buffInUseList = new List<int>((int)__size91);
                for (uint __j91 = 0; __j91 < __size91; ++__j91)
                {
                    int __v = 0;
                    __v = os.unmarshal_int();
                    buffInUseList.Add(__v);
                }
                return true;
            }
            if (fieldName == "buffMap")
            {
                // Decodes the layout from the marshal side: the map count, then for each entry the
                // key, the inner count and that many ints.
                uint __size92 = os.uncompact_uint32();
                buffMap = new Dictionary<int, List<int>>((int)__size92);
                for (uint __j92 = 0; __j92 < __size92; ++__j92)
                {
                    int __k = 0;
                    __k = os.unmarshal_int();
                    List<int> __v = new List<int>();
                    uint __size93 = os.uncompact_uint32();
                    __v = new List<int>((int)__size93);
                    for (uint __j93 = 0; __j93 < __size93; ++__j93)
                    {
                        int s = 0;
                        s = os.unmarshal_int();
                        __v.Add(s);
                    }
                    // Dictionary.Add throws ArgumentException if the stream repeats a key, so a
                    // duplicate floor aborts the decode partway through.
                    buffMap.Add(__k, __v);
                }
                return true;
            }
            if (fieldName == "openedStarAwardList")
            {
                uint __size94 = os.uncompact_uint32();
                openedStarAwardList = new List<int>((int)__size94);
                for (uint __j94 = 0; __j94 < __size94; ++__j94)
                {
                    int __v = 0;
                    __v = os.unmarshal_int();
                    openedStarAwardList.Add(__v);
                }
                return true;
            }
            if (fieldName == "openedFloorAwardList")
            {
                uint __size95 = os.uncompact_uint32();
                openedFloorAwardList = new List<int>((int)__size95);
                for (uint __j95 = 0; __j95 < __size95; ++__j95)
                {
                    int __v = 0;
                    __v = os.unmarshal_int();
                    openedFloorAwardList.Add(__v);
                }
                return true;
            }
            if (fieldName == "dungeonWinRecords")
            {
                // The count is handled as for the int lists, but the elements are read with
                // unmarshal_long to mirror the long overload used on write.
                uint __size96 = os.uncompact_uint32();
                dungeonWinRecords = new List<Int64>((int)__size96);
                for (uint __j96 = 0; __j96 < __size96; ++__j96)
                {
                    long __v = 0;
                    __v = os.unmarshal_long();
                    dungeonWinRecords.Add(__v);
                }
                return true;
            }
            // An unknown name leaves every field untouched and reads nothing from the stream.
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            // The output looks like {EndlessChallengeSync_Re:{type:21602,serial:…,floorId:…}};
            // keys are unquoted, so it is not JSON.
            sb.Append("{EndlessChallengeSync_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",floorId:").Append(floorId);
            sb.Append(",battleCount:").Append(battleCount);
            sb.Append(",resetCount:").Append(resetCount);
            sb.Append(",star:").Append(star);
            sb.Append(",starRemain:").Append(starRemain);
            sb.Append(",highestStar:").Append(highestStar);
            sb.Append(",challengingFloor:").Append(challengingFloor);
            sb.Append(",buffInUseList:");
            // Here null prints as null and an empty list as [], so the text distinguishes the two
            // cases that marshalling collapses into count 0.
            if (null != buffInUseList)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = buffInUseList.Count; __i__ < __size__; __i__++)
                {
                    // A comma goes before every element except the first, so [3,7] prints without
                    // a trailing comma.
                    if (__i__ != 0) sb.Append(',');
                    sb.Append(buffInUseList[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append(",buffMap:");
            if (null != buffMap)
            {
                // A map such as {1:[5,6]} prints as buffMap:{1:[5,6]}.
                sb.Append('{');
                int __index__ = 0;
                foreach (KeyValuePair<int, List<int>> pair in buffMap)
                {
                    // The post-increment tests the old value, so only the first entry skips the
                    // leading comma.
                    if (__index__++ != 0) sb.Append(',');
                    {
                        int __key__ = pair.Key;
                        sb.Append(__key__);
                    }
                    sb.Append(":");
                    {
                        List<int> __value__ = pair.Value;
                        if (null != __value__)
                        {
                            sb.Append('[');
                            for (int __i__ = 0, __size__ = __value__.Count; __i__ < __size__; __i__++)
                            {
                                if (__i__ != 0) sb.Append(',');
                                sb.Append(__value__[__i__]);
                            }
                            sb.Append(']');
                        }
                        else sb.Append("null");
                    }
                }
                sb.Append('}');
            }
            else sb.Append("null");
            sb.Append(",openedStarAwardList:");
            if (null != openedStarAwardList)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = openedStarAwardList.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    sb.Append(openedStarAwardList[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append(",openedFloorAwardList:");
            if (null != openedFloorAwardList)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = openedFloorAwardList.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    sb.Append(openedFloorAwardList[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append(",dungeonWinRecords:");
            if (null != dungeonWinRecords)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = dungeonWinRecords.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    sb.Append(dungeonWinRecords[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            // Closes both braces opened on the first Append.
            sb.Append("}}");
            return sb;
        }
    }
}
