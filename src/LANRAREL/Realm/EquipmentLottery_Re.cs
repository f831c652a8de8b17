/*
 * Carries reply type 10419 with two nested GCostOrBonusResult records, a list of result records,
 * an int-to-Int64 map and a bool. Nested records go through the MarshalData overload and are read
 * back by passing an instance to os.unmarshal and casting the result. The list and the map are
 * count-prefixed, with null written as count 0. The map's entries are written as key then value in
 * enumeration order, and a repeated key on read throws. AppendTo prints the list as [...] and the
 * map as {key:value,...}.
 */
using LANRAREL.Common;
using LANRAREL.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm
{
    /// <summary>
    /// 装备打造
    /// </summary>
    public class EquipmentLottery_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 10419;

        public GCostOrBonusResult cost = new GCostOrBonusResult();// 打造所需要的花费
        public GCostOrBonusResult harmoniousResult = new GCostOrBonusResult(); // 和谐之羽的返回结果
        /// <summary>
        /// Starts non-null; a null list would still marshal as count 0.
        /// </summary>
        public List<GCostOrBonusResult> lottery_results = new List<GCostOrBonusResult>();// 打造后的装备
        /// <summary>
        /// Keys are written as int and values as Int64, each with its own overload.
        /// </summary>
        public Dictionary<int, Int64> lastFreeLotteryTimeMap = new Dictionary<int, Int64>();// 带砸蛋券类型的装备打造上一次免费打造时间 class, timestamp 膜拜五阶均衡装备，铭刻装备
        public bool isHalfPriceLotteryUsed = false; // 是否使用了 5折用券
        /// <summary>
        /// 协议类型构造器
        /// </summary>
        public EquipmentLottery_Re() : base(PROTOCOL_TYPE, 102400)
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
            if (fieldName == "cost") { os.marshal((MarshalData)cost); return true; }
            // Written through MarshalData like cost; both are read back by passing the current
            // instance to os.unmarshal.
            if (fieldName == "harmoniousResult") { os.marshal((MarshalData)harmoniousResult); return true; }
            if (fieldName == "lottery_results")
            {

                if (null != lottery_results)
                {
                    // Writes the count, then each result record back to back.
                    os.compact_uint32((uint)lottery_results.Count);
                    for (int __i__ = 0, __size__ = lottery_results.Count; __i__ < __size__; __i__++)
                    {
                        os.marshal((MarshalData)lottery_results[__i__]);
                    }
                }
                else
                {
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "lastFreeLotteryTimeMap")
            {

                if (null != lastFreeLotteryTimeMap)
                {
                    // Writes the count, then key and value for each entry. For example, {2:500,
                    // 4:900} is written as 2, 2, 500, 4, 900. The order follows Dictionary
                    // enumeration, not key order.
                    os.compact_uint32((uint)lastFreeLotteryTimeMap.Count);
                    foreach (KeyValuePair<int, Int64> pair in lastFreeLotteryTimeMap)
                    {
                        {
                            int __key = pair.Key;
                            os.marshal(__key);
                        }
                        {
                            Int64 __value = pair.Value;
                            // The value uses the long overload, so the reader must use
                            // unmarshal_long.
                            os.marshal(__value);
                        }
                    }
                }
                else
                {
                    // A null map is written as count 0 and decodes as empty.
                    os.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "isHalfPriceLotteryUsed") { os.marshal(isHalfPriceLotteryUsed); return true; }
            // Unknown names return false without writing.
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
            if (fieldName == "cost") { cost = (GCostOrBonusResult)os.unmarshal(cost); return true; }
            if (fieldName == "harmoniousResult") { harmoniousResult = (GCostOrBonusResult)os.unmarshal(harmoniousResult); return true; }
            if (fieldName == "lottery_results")
            {
                // A count above int.MaxValue casts negative, and the List constructor throws
                // ArgumentOutOfRangeException.
                uint __size97 = os.uncompact_uint32();
                lottery_results = new List<GCostOrBonusResult>((int)__size97);
                for (uint __j97 = 0; __j97 < __size97; ++__j97)
                {
                    // A new record is made for each element; the list stores what unmarshal
                    // returns, cast back.
                    GCostOrBonusResult __v = new GCostOrBonusResult();
                    __v = (GCostOrBonusResult)os.unmarshal(__v);
                    lottery_results.Add(__v);
                }
                return true;
            }
            if (fieldName == "lastFreeLotteryTimeMap")
            {
                uint __size98 = os.uncompact_uint32();
                // The map is rebuilt from scratch, presized to the count, so old entries are
                // dropped.
                lastFreeLotteryTimeMap = new Dictionary<int, Int64>((int)__size98);
                for (uint __j98 = 0; __j98 < __size98; ++__j98)
                {
                    int __k = 0;
                    __k = os.unmarshal_int();
                    Int64 __v = 0;
                    __v = os.unmarshal_long();
                    // Dictionary.Add throws ArgumentException on a repeated key, ending the decode
                    // partway through.
                    lastFreeLotteryTimeMap.Add(__k, __v);
                }
                return true;
            }
            if (fieldName == "isHalfPriceLotteryUsed") { isHalfPriceLotteryUsed = os.unmarshal_bool(); return true; }
            // An unknown name leaves every field as it was.
            return false;
        }

        /// <summary>
        /// 返回协议内容
        /// <returns>协议内容</returns>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EquipmentLottery_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // cost and harmoniousResult are formatted by AppendEx after their labels.
            sb.Append(",cost:"); ProtocolExtension.AppendEx(sb, (MarshalData)cost);
            sb.Append(",harmoniousResult:"); ProtocolExtension.AppendEx(sb, (MarshalData)harmoniousResult);
            sb.Append(",lottery_results:");
            if (null != lottery_results)
            {
                sb.Append('[');
                for (int __i__ = 0, __size__ = lottery_results.Count; __i__ < __size__; __i__++)
                {
                    if (__i__ != 0) sb.Append(',');
                    // Each result record is formatted by AppendEx, with a comma before all but the
                    // first.
                    ProtocolExtension.AppendEx(sb, (MarshalData)lottery_results[__i__]);
                }
                sb.Append(']');
            }
            else sb.Append("null");
            sb.Append(",lastFreeLotteryTimeMap:");
            if (null != lastFreeLotteryTimeMap)
            {
                // A map {2:500, 4:900} prints as {2:500,4:900}, in enumeration order.
                sb.Append('{');
                int __index__ = 0;
                foreach (KeyValuePair<int, Int64> pair in lastFreeLotteryTimeMap)
                {
                    // The post-increment tests the old value, so the first entry gets no leading
                    // comma.
                    if (__index__++ != 0) sb.Append(',');
                    {
                        int __key__ = pair.Key;
                        sb.Append(__key__);
                    }
                    sb.Append(":");
                    {
                        Int64 __value__ = pair.Value;
                        sb.Append(__value__);
                    }
                }
                sb.Append('}');
            }
            else sb.Append("null");
            // Append(bool) writes True or False.
            sb.Append(",isHalfPriceLotteryUsed:").Append(isHalfPriceLotteryUsed);
            sb.Append("}}");
            return sb;
        }
    }
}
