/*
 * Holds one farming history entry made of an area id, a hero id, a star value, a list of int
 * assistants, a start time, a duration and a list of long times, and moves it to and from an
 * OctetsStream one named field at a time. MarshalField and UnmarshalField match the given name
 * against the seven fields, write or read only that value, and return true, or return false for
 * any other name without touching the stream. Each field must use the same encoding on both sides:
 * ints pair with unmarshal_int, longs with unmarshal_long, and each list is a compact length
 * followed by its elements. AppendTo renders the same fields as nested brace text.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    public class GFarmingFriendHistoryStatus : LANRAREL.Common.MarshalData
    {
        /// <summary>
        /// Scalars default to 0 and both lists start empty rather than null, so a fresh instance
        /// marshals as zeros and two zero-length lists.
        /// </summary>
        public int farmAreaId = 0;
        public int heroId = 0;
        public int heroUpStar = 0;
        /// <summary>
        /// Callers may set this to null, but MarshalField writes null as count 0, so after a round
        /// trip it reads back as an empty list, not null.
        /// </summary>
        public List<int> assistants = new List<int>();
        public long farmingStartedTime = 0;
        public long farmingDuration = 0;
        /// <summary>
        /// Handled like assistants, except that each element is a long and so takes the long
        /// overloads on both sides.
        /// </summary>
        public List<long> wormProductTimes = new List<long>();

        public GFarmingFriendHistoryStatus() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document,
            // including the 0x52 of GFarmingHistoryStatus.
            return 0x53;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // Names are compared with string equality, so matching is exact and case-sensitive,
            // and a misspelt name falls through to return false.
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
            else if ("heroUpStar" == fieldName)
            {
                __os__.marshal(heroUpStar);
                return true;
            }
            else if ("assistants" == fieldName)
            {
                // A null list and an empty list both produce count 0; for example, assistants [4,
                // 7] writes compact length 2 and then the ints 4 and 7.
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
            else if ("wormProductTimes" == fieldName)
            {
                if (null != wormProductTimes)
                {
                    __os__.compact_uint32((uint)wormProductTimes.Count);
                    foreach (long __v in wormProductTimes)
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
                // False tells the caller that this class has no field by that name and that
                // nothing was written.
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
            else if ("heroUpStar" == fieldName)
            {
                heroUpStar = __os__.unmarshal_int();
                return true;
            }
            else if ("assistants" == fieldName)
            {
                {
                    // The length prefix says how many ints follow. The list is replaced, not
                    // appended to, with capacity preset to that count, so a count of 0 leaves an
                    // empty list.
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
            else if ("wormProductTimes" == fieldName)
            {
                {
                    // Same layout as assistants, but each element is read as a long to match the
                    // long overload used when writing.
                    uint size = __os__.uncompact_uint32();
                    wormProductTimes = new List<long>((int)size);
                    for (uint i = 0; i < size; ++i)
                    {
                        long __v = default(long);
                        __v = __os__.unmarshal_long();
                        wormProductTimes.Add(__v);
                    }
                }
                return true;
            }
            else
            {
                // An unknown name reads nothing, so the stream position is left for the caller to
                // deal with.
                return false;
            }
        }


        /// <summary>
        /// Writes into the given builder and returns that same builder so calls can chain; for
        /// example, assistants [4,7] with an empty wormProductTimes renders as assistants:[4,7] and
        /// wormProductTimes:[].
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GFarmingFriendHistoryStatus:{");
            sb.Append("farmAreaId:").Append(farmAreaId);
            sb.Append(",heroId:").Append(heroId);
            sb.Append(",heroUpStar:").Append(heroUpStar);
            sb.Append(",assistants:");
            if (null != assistants)
            {
                sb.Append('[');
                for (int i = 0; i < assistants.Count; ++i)
                {
                    // The comma goes before every element except the first, so no trailing
                    // separator is produced.
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(assistants[i]);
                }
                sb.Append("]");
            }
            else
            {
                // Unlike the wire form, the text keeps null and empty apart: null prints as null
                // and empty as [].
                sb.Append("null");
            }
            sb.Append(",farmingStartedTime:").Append(farmingStartedTime);
            sb.Append(",farmingDuration:").Append(farmingDuration);
            sb.Append(",wormProductTimes:");
            if (null != wormProductTimes)
            {
                sb.Append('[');
                for (int i = 0; i < wormProductTimes.Count; ++i)
                {
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(wormProductTimes[i]);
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
