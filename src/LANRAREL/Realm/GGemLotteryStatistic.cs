/*
 * Keeps lottery statistics: a map from an int key to a long time, a used flag and two int
 * counters, converted to and from an OctetsStream by field name. The map is encoded as a compact
 * entry count followed by key and value pairs in the dictionary's enumeration order. The flag and
 * the counters each take a single typed call. UnmarshalField rebuilds the map from scratch, and
 * AppendTo prints it as {key:value,...}.
 */
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 幻晶石扭蛋统计类型
    public class GGemLotteryStatistic : LANRAREL.Common.MarshalData
    {
        /// <summary>
        /// May be set to null; MarshalField then writes count 0, so it reads back as an empty map.
        /// </summary>
        public Dictionary<int, long> lastFreeLotteryTimeMap = new Dictionary<int, long>(); // 上次免费抽奖的时间
        public bool isHalfPriceGemLotteryUsed = false; // 8集齐抽卡半价优惠是否已经使用过
        public int gem_lottery_whole_count = 0; // 幻晶石扭蛋，集齐后，一人生涯中再次抽取需要的原价次数
        public int freeLotteryCountWithoutClean = 0; // 记录两次 7 抽权益之间的抽取次数，角色表可以清0次数统计，此字段作为额外记录，专门用来位置权益时间统计抽取次数

        public GGemLotteryStatistic() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 0x27;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("lastFreeLotteryTimeMap" == fieldName)
            {
                if (null != lastFreeLotteryTimeMap)
                {
                    // Entry count first, then each int key immediately followed by its long value;
                    // for example, {1:500, 2:900} writes compact 2, then 1, 500, 2, 900.
                    __os__.compact_uint32((uint)lastFreeLotteryTimeMap.Count);
                    foreach (KeyValuePair<int, long> __kv in lastFreeLotteryTimeMap)
                    {
                        var __k = __kv.Key;
                        __os__.marshal(__k);
                        var __v = __kv.Value;
                        __os__.marshal(__v);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if ("isHalfPriceGemLotteryUsed" == fieldName)
            {
                // Single bool, paired with unmarshal_bool on read.
                __os__.marshal(isHalfPriceGemLotteryUsed);
                return true;
            }
            else if ("gem_lottery_whole_count" == fieldName)
            {
                __os__.marshal(gem_lottery_whole_count);
                return true;
            }
            else if ("freeLotteryCountWithoutClean" == fieldName)
            {
                __os__.marshal(freeLotteryCountWithoutClean);
                return true;
            }
            else
            {
                // A name outside the four fields writes nothing and returns false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if ("lastFreeLotteryTimeMap" == fieldName)
            {
                {
                    // A new dictionary replaces the old one, so entries present before the read
                    // are dropped, and Dictionary.Add throws ArgumentException if the stream holds
                    // the same key twice.
                    uint size = __os__.uncompact_uint32();
                    lastFreeLotteryTimeMap = new Dictionary<int, long>((int)size);
                    for (uint i = 0; i < size; ++i)
                    {
                        int __k = default(int);
                        __k = __os__.unmarshal_int();
                        long __v = default(long);
                        __v = __os__.unmarshal_long();
                        lastFreeLotteryTimeMap.Add(__k, __v);
                    }
                }
                return true;
            }
            else if ("isHalfPriceGemLotteryUsed" == fieldName)
            {
                // Read as a bool to match the bool overload used when writing.
                isHalfPriceGemLotteryUsed = __os__.unmarshal_bool();
                return true;
            }
            else if ("gem_lottery_whole_count" == fieldName)
            {
                gem_lottery_whole_count = __os__.unmarshal_int();
                return true;
            }
            else if ("freeLotteryCountWithoutClean" == fieldName)
            {
                freeLotteryCountWithoutClean = __os__.unmarshal_int();
                return true;
            }
            else
            {
                // Unknown names consume no bytes.
                return false;
            }
        }


        /// <summary>
        /// Returns the same builder after appending; the map is rendered in braces, while the lists
        /// in the other types use brackets.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GGemLotteryStatistic:{");
            sb.Append("lastFreeLotteryTimeMap:");
            if (null != lastFreeLotteryTimeMap)
            {
                sb.Append('{');
                int __i__ = 0;
                foreach (KeyValuePair<int, long> __kv in lastFreeLotteryTimeMap)
                {
                    var __k__ = __kv.Key;
                    var __v__ = __kv.Value;
                    // __i__ counts entries so that a comma precedes every pair after the first, as
                    // in {1:500,2:900}; pair order follows dictionary enumeration.
                    if (__i__++ != 0)
                        sb.Append(',');
                    sb.Append(__k__);
                    sb.Append(':');
                    sb.Append(__v__);
                }
                sb.Append("}");
            }
            else
            {
                // A null map prints as null, while an empty map prints as {}.
                sb.Append("null");
            }
            sb.Append(",isHalfPriceGemLotteryUsed:").Append(isHalfPriceGemLotteryUsed);
            sb.Append(",gem_lottery_whole_count:").Append(gem_lottery_whole_count);
            sb.Append(",freeLotteryCountWithoutClean:").Append(freeLotteryCountWithoutClean);
            sb.Append("}}");
            return sb;
        }

    }

}
