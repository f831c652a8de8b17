/*
 * Holds one farming record: an area id, a hero id, two int lists of assistants and critical
 * assistants, a start time, a duration and a list of GBonus awards. It moves that record to and
 * from an OctetsStream one named field at a time. MarshalField and UnmarshalField each match the
 * name against the seven fields, handle that single value and return true, or return false for any
 * other name. Ints and longs use the stream's fixed-type calls, and each of the three lists is
 * written as a compact length followed by its elements. Awards go through the stream's object
 * overloads. AppendTo writes the same fields as text and hands each award to AppendEx.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    public class GFarmingHistoryStatus : LANRAREL.Common.MarshalData
    {
        /// <summary>
        /// All three lists start empty rather than null; a list later set to null is still written,
        /// as count 0, and reads back empty.
        /// </summary>
        public int farmAreaId = 0;
        public int heroId = 0;
        public List<int> assistants = new List<int>();
        /// <summary>
        /// Kept separately from assistants; nothing here requires one list to contain the other or
        /// to share its length.
        /// </summary>
        public List<int> criticalAssistants = new List<int>();
        public long farmingStartedTime = 0;
        public long farmingDuration = 0;
        /// <summary>
        /// Each award is a GBonus object rather than a primitive, so it is written and read through
        /// the stream's object overloads.
        /// </summary>
        public List<GBonus> farmingAwards = new List<GBonus>();

        public GFarmingHistoryStatus() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0x52;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // Exact, case-sensitive name match; each branch handles one field and reports success
            // with true.
            if ("farmAreaId" == fieldName)
            {
                __os__.marshal(farmAreaId);
                return true;
            }
            else if ("heroId" == fieldName)
            {
                __os__.marshal(heroId);
                return true;
            }
            else if ("assistants" == fieldName)
            {
                // For example, assistants [3, 8, 5] writes compact 3 and then three ints, while
                // null writes only compact 0.
                if (null != assistants)
                {
                    __os__.compact_uint32((uint)assistants.Count);
                    foreach (int __v in assistants)
                    {
                        __os__.marshal(__v);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if ("criticalAssistants" == fieldName)
            {
                // Same encoding as assistants, applied to the separate critical list.
                if (null != criticalAssistants)
                {
                    __os__.compact_uint32((uint)criticalAssistants.Count);
                    foreach (int __v in criticalAssistants)
                    {
                        __os__.marshal(__v);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if ("farmingStartedTime" == fieldName)
            {
                __os__.marshal(farmingStartedTime);
                return true;
            }
            else if ("farmingDuration" == fieldName)
            {
                __os__.marshal(farmingDuration);
                return true;
            }
            else if ("farmingAwards" == fieldName)
            {
                // After the count, each GBonus is written with the object overload; two awards
                // write compact 2 followed by both award encodings in list order.
                if (null != farmingAwards)
                {
                    __os__.compact_uint32((uint)farmingAwards.Count);
                    foreach (GBonus __v in farmingAwards)
                    {
                        __os__.marshal(__v);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else
            {
                // Any name outside the seven handled fields writes nothing and returns false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if ("farmAreaId" == fieldName)
            {
                farmAreaId = __os__.unmarshal_int();
                return true;
            }
            else if ("heroId" == fieldName)
            {
                heroId = __os__.unmarshal_int();
                return true;
            }
            else if ("assistants" == fieldName)
            {
                {
                    // Replaces the list with a new one sized to the prefix and reads exactly that
                    // many ints, so any earlier contents are dropped.
                    uint size = __os__.uncompact_uint32();
                    assistants = new List<int>((int)size);
                    for (uint i = 0; i < size; ++i)
                    {
                        int __v = default(int);
                        __v = __os__.unmarshal_int();
                        assistants.Add(__v);
                    }
                }
                return true;
            }
            else if ("criticalAssistants" == fieldName)
            {
                {
                    uint size = __os__.uncompact_uint32();
                    criticalAssistants = new List<int>((int)size);
                    for (uint i = 0; i < size; ++i)
                    {
                        int __v = default(int);
                        __v = __os__.unmarshal_int();
                        criticalAssistants.Add(__v);
                    }
                }
                return true;
            }
            else if ("farmingStartedTime" == fieldName)
            {
                farmingStartedTime = __os__.unmarshal_long();
                return true;
            }
            else if ("farmingDuration" == fieldName)
            {
                farmingDuration = __os__.unmarshal_long();
                return true;
            }
            else if ("farmingAwards" == fieldName)
            {
                {
                    // A fresh GBonus is created for each element, and the object that unmarshal
                    // returns, cast back to GBonus, is what gets stored, so no award instance is
                    // shared between entries.
                    uint size = __os__.uncompact_uint32();
                    farmingAwards = new List<GBonus>((int)size);
                    for (uint i = 0; i < size; ++i)
                    {
                        GBonus __v = new GBonus();
                        __v = (GBonus)__os__.unmarshal(__v);
                        farmingAwards.Add(__v);
                    }
                }
                return true;
            }
            else
            {
                // False signals an unknown name, and no bytes are consumed.
                return false;
            }
        }


        /// <summary>
        /// Returns the same builder after appending; for example, empty criticalAssistants and one
        /// award render as criticalAssistants:[] and farmingAwards:[ followed by that award's text
        /// and ].
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFarmingHistoryStatus:{");
            sb.Append("farmAreaId:").Append(farmAreaId);
            sb.Append(",heroId:").Append(heroId);
            sb.Append(",assistants:");
            if (null != assistants)
            {
                sb.Append('[');
                for (int i = 0; i < assistants.Count; ++i)
                {
                    // A separator goes before each element after the first, so the output has no
                    // trailing comma.
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(assistants[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",criticalAssistants:");
            if (null != criticalAssistants)
            {
                sb.Append('[');
                for (int i = 0; i < criticalAssistants.Count; ++i)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(criticalAssistants[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",farmingStartedTime:").Append(farmingStartedTime);
            sb.Append(",farmingDuration:").Append(farmingDuration);
            sb.Append(",farmingAwards:");
            if (null != farmingAwards)
            {
                sb.Append('[');
                for (int i = 0; i < farmingAwards.Count; ++i)
                {
                    if (i != 0)
                        sb.Append(',');
                    // Awards use the AppendEx extension instead of StringBuilder.Append, so the
                    // GBonus text comes from AppendEx rather than from ToString.
                    sb.AppendEx(farmingAwards[i]);
                }
                sb.Append("]");
            }
            else
            {
                // A null award list prints as the word null, which is not the same as an empty
                // list's [].
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }

    }

}
