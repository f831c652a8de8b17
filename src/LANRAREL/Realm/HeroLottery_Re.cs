/*
 * Holds a reply of protocol type 10509 with two GCostOrBonusResult values, a map from int keys to
 * long values, and a bool, and moves them to and from an OctetsStream one named field at a time.
 * MarshalField and UnmarshalField check the same four names, and each name must be read back with
 * the same encoding it was written with. Any other name returns false. The map travels as a
 * compact count followed by int key and long value pairs. AppendTo renders every field as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroLottery_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10509;

    
        public GCostOrBonusResult lottery_result;
        public GCostOrBonusResult harmoniousResult;
        public Dictionary<int, Int64> lastFreeLotteryTimeMap;
        public bool isHalfPriceLotteryUsed;
        /// <summary>
        /// Both results start as default instances and the map starts empty, so a fresh reply
        /// marshals a zero count instead of taking the null branch. The first base argument repeats
        /// PROTOCOL_TYPE.
        /// </summary>
        public HeroLottery_Re()
            : base(10509, 102400)
        {this.lottery_result = new GCostOrBonusResult();  this.harmoniousResult = new GCostOrBonusResult();  this.lastFreeLotteryTimeMap = new Dictionary<int, Int64>(); this.isHalfPriceLotteryUsed = false; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("lottery_result" == fieldName)
            { __os__.marshal(lottery_result); return true; }



            if ("harmoniousResult" == fieldName)
            { __os__.marshal(harmoniousResult); return true; }



            if ("lastFreeLotteryTimeMap" == fieldName)
            {
                // A null map is written as count 0, so it reads back as an empty map rather than
                // null.
                if (lastFreeLotteryTimeMap != null)
                {
                    // The count goes first so the reader knows how many pairs follow. For example,
                    // a map of 1→100 and 2→200 writes 2, then 1, 100, 2, 200, in the dictionary's
                    // enumeration order.
                    __os__.compact_uint32((UInt32)(lastFreeLotteryTimeMap.Count));
                    Dictionary<int, Int64>.Enumerator e = lastFreeLotteryTimeMap.GetEnumerator();
                    while (e.MoveNext())
                    {
                        int f = e.Current.Key;
                        __os__.marshal(f);
                        Int64 g = e.Current.Value;
                        __os__.marshal(g);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
            return true; }



            if ("isHalfPriceLotteryUsed" == fieldName)
            { __os__.marshal(isHalfPriceLotteryUsed); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("lottery_result" == fieldName)
            { lottery_result = (GCostOrBonusResult)__os__.unmarshal(lottery_result); return true; }



            if ("harmoniousResult" == fieldName)
            { harmoniousResult = (GCostOrBonusResult)__os__.unmarshal(harmoniousResult); return true; }



            if ("lastFreeLotteryTimeMap" == fieldName)
            {
                UInt32 d = __os__.uncompact_uint32();
                // The count read back presizes the map. A count above int.MaxValue turns negative
                // in the cast, and the Dictionary constructor then throws
                // ArgumentOutOfRangeException.
                lastFreeLotteryTimeMap = new Dictionary<int, Int64>((int)d);
                for (UInt32 e = 0; e < d; e++)
                {
                    int f = 0;
                    f = __os__.unmarshal_int();
                    Int64 g = 0;
                    g = __os__.unmarshal_long();
                    // Add throws ArgumentException if the stream repeats a key. Keys marshalled
                    // from a Dictionary are always distinct.
                    lastFreeLotteryTimeMap.Add(f, g);
                }
            return true; }



            if ("isHalfPriceLotteryUsed" == fieldName)
            { isHalfPriceLotteryUsed = __os__.unmarshal_bool(); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroLottery_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",lottery_result:").AppendEx((MarshalData)lottery_result);


            sb.Append(",harmoniousResult:").AppendEx((MarshalData)harmoniousResult);


            sb.Append(",lastFreeLotteryTimeMap:");
            if (lastFreeLotteryTimeMap != null)
            {
                sb.Append('{');
                int b = 0;
                var e = lastFreeLotteryTimeMap.GetEnumerator();
                while (e.MoveNext())
                {
                    // The prefix increment makes b equal 1 on the first entry, so a comma goes
                    // before every entry but the first, giving {1:100,2:200}. An empty map prints
                    // {}.
                    if (++b != 1) sb.Append(',');
                    sb.Append(e.Current.Key);
                    sb.Append(":");
                    sb.Append(e.Current.Value);
                }
                sb.Append('}');
            }
            else
            {
                sb.Append("null");
            }

            // Append(bool) writes True or False.
            sb.Append(",isHalfPriceLotteryUsed:").Append(this.isHalfPriceLotteryUsed);
            return sb.Append("}}");
        }
    

    }
}
