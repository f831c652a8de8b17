/*
 * Holds four integer counters, a nested GCostOrBonusResult, a list of GMonthCard objects, seven
 * dictionaries and a list of int ids, and moves them to and from an OctetsStream one named field
 * at a time. MarshalField and UnmarshalField each compare fieldName against the same literals. On
 * a match they write or read just that field and return true; for any other name they do nothing
 * and return false. Collections travel as a compact count followed by the elements, and each map
 * entry goes as its key and then its value. AppendTo renders every field, in declaration order, as
 * brace-delimited text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GBillingRoleInfo : MarshalData
    {
        /// <summary>
        /// Every collection and the award object start as non-null empty instances. A new object
        /// therefore marshals each collection as a count of 0, and AppendTo prints [] or {} for it
        /// rather than null.
        /// </summary>
        public GBillingRoleInfo()
		{
            award = new GCostOrBonusResult();
            monthCards = new System.Collections.Generic.List<GMonthCard>();
            chargeGiftCountMap = new System.Collections.Generic.Dictionary<int, int>();
            chargeNormalCountMap = new System.Collections.Generic.Dictionary<int, int>();
            chargeAmountHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
            chargeGiftHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
            taskBuyHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
            chargeGiftLastGetTimeMap = new System.Collections.Generic.Dictionary<int, long>();
            chargeDailyCountMap = new System.Collections.Generic.Dictionary<int, int>();
            limitedGiftIds = new System.Collections.Generic.List<int>();
		}
        /// <summary>
        /// Returns a fixed type code, 107 here. Each class in this document returns a different
        /// code.
        /// </summary>
        public override int GetDataType() { return 107; }

        /// <summary>
        /// The four integer fields are written with the int overload of marshal and read back with
        /// unmarshal_int. Changing any of them to long would mean changing both sides together, as
        /// GCaptain does for uuid and exp.
        /// </summary>
        public  int cash = 0;
        public  int cashIncrement = 0;
        public  int vipExp = 0;
        public  int vipLevel = 0;
        /// <summary>
        /// Not null after construction. UnmarshalField hands this object to the stream and stores
        /// the returned object back in its place.
        /// </summary>
        public  GCostOrBonusResult award;
        public System.Collections.Generic.List<GMonthCard> monthCards;
        public System.Collections.Generic.Dictionary<int, int> chargeGiftCountMap;
        public System.Collections.Generic.Dictionary<int, int> chargeNormalCountMap;
        /// <summary>
        /// Keys in this map are longs and values are ints. The same holds for chargeGiftHistoryMap
        /// and taskBuyHistoryMap, so all three are read with unmarshal_long for the key and then
        /// unmarshal_int for the value.
        /// </summary>
        public System.Collections.Generic.Dictionary<long, int> chargeAmountHistoryMap;
        public System.Collections.Generic.Dictionary<long, int> chargeGiftHistoryMap;
        public System.Collections.Generic.Dictionary<long, int> taskBuyHistoryMap;
        /// <summary>
        /// This map reverses the widths of the three history maps: int keys with long values.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, long> chargeGiftLastGetTimeMap;
        public System.Collections.Generic.Dictionary<int, int> chargeDailyCountMap;
        public System.Collections.Generic.List<int> limitedGiftIds;

        /// <summary>
        /// Writes only the field whose name equals fieldName, then returns true. Any other name
        /// writes nothing and returns false. The literals here must match those in UnmarshalField.
        /// A name handled on only one side would be written without ever being read back by this
        /// class, or the reverse.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "cash")
            {
                __os__.marshal(cash);
                return true;
            }
            if (fieldName == "cashIncrement")
            {
                __os__.marshal(cashIncrement);
                return true;
            }
            if (fieldName == "vipExp")
            {
                __os__.marshal(vipExp);
                return true;
            }
            if (fieldName == "vipLevel")
            {
                __os__.marshal(vipLevel);
                return true;
            }
            if (fieldName == "award")
            {
                __os__.marshal(award);
                return true;
            }
            if (fieldName == "monthCards")
            {
                // A null list is written as count 0, exactly like an empty one, so the reader
                // cannot tell the two apart. UnmarshalField always rebuilds a non-null list.
                if (monthCards != null)
                {
                    // Count is never negative, so the uint cast keeps its value. For example, two
                    // cards write 2, then card 0, then card 1.
                    __os__.compact_uint32((uint)monthCards.Count);
                    for (int i1 = 0; i1 < monthCards.Count; i1++)
                    {
                        __os__.marshal(monthCards[i1]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "chargeGiftCountMap")
            {
                if (chargeGiftCountMap != null)
                {
                    __os__.compact_uint32((uint)chargeGiftCountMap.Count);
                    // Entries go out in the dictionary's enumeration order, each as an int key and
                    // then an int value. For example, a map holding 7→1 and 9→3 writes the count
                    // 2, then 7, 1, 9, 3.
                    foreach (var pair in chargeGiftCountMap)
                    {
                        int key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "chargeNormalCountMap")
            {
                if (chargeNormalCountMap != null)
                {
                    __os__.compact_uint32((uint)chargeNormalCountMap.Count);
                    foreach (var pair in chargeNormalCountMap)
                    {
                        int key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "chargeAmountHistoryMap")
            {
                if (chargeAmountHistoryMap != null)
                {
                    // Each entry writes a long key followed by an int value. The reader must use
                    // the long read for keys, as UnmarshalField does.
                    __os__.compact_uint32((uint)chargeAmountHistoryMap.Count);
                    foreach (var pair in chargeAmountHistoryMap)
                    {
                        long key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "chargeGiftHistoryMap")
            {
                if (chargeGiftHistoryMap != null)
                {
                    __os__.compact_uint32((uint)chargeGiftHistoryMap.Count);
                    foreach (var pair in chargeGiftHistoryMap)
                    {
                        long key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "taskBuyHistoryMap")
            {
                if (taskBuyHistoryMap != null)
                {
                    __os__.compact_uint32((uint)taskBuyHistoryMap.Count);
                    foreach (var pair in taskBuyHistoryMap)
                    {
                        long key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "chargeGiftLastGetTimeMap")
            {
                if (chargeGiftLastGetTimeMap != null)
                {
                    // The value written here is a long, so a reader of this field needs
                    // unmarshal_long for values, not for keys.
                    __os__.compact_uint32((uint)chargeGiftLastGetTimeMap.Count);
                    foreach (var pair in chargeGiftLastGetTimeMap)
                    {
                        int key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "chargeDailyCountMap")
            {
                if (chargeDailyCountMap != null)
                {
                    __os__.compact_uint32((uint)chargeDailyCountMap.Count);
                    foreach (var pair in chargeDailyCountMap)
                    {
                        int key = pair.Key;
                        __os__.marshal(key);
                        var valu = pair.Value;
                        __os__.marshal(valu);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            if (fieldName == "limitedGiftIds")
            {
                if (limitedGiftIds != null)
                {
                    // Ids are written in list index order. Because UnmarshalField appends them in
                    // stream order, the list comes back in that same order.
                    __os__.compact_uint32((uint)limitedGiftIds.Count);
                    for (int i1 = 0; i1 < limitedGiftIds.Count; i1++)
                    {
                        __os__.marshal(limitedGiftIds[i1]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            // No literal matched, so nothing has been written to the stream.
            return false;
        }
        /// <summary>
        /// Reads only the field named by fieldName and returns true. For any other name it returns
        /// false without calling the stream. For each name, the reads must use the same widths in
        /// the same order that MarshalField used for that name.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "cash")
            {
                this.cash = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "cashIncrement")
            {
                this.cashIncrement = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "vipExp")
            {
                this.vipExp = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "vipLevel")
            {
                this.vipLevel = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "award")
            {
                // The current award object is passed to the stream. The returned object, cast back
                // to GCostOrBonusResult, then replaces the field.
                this.award = (GCostOrBonusResult)__os__.unmarshal(this.award);
                return true;
            }
            if (fieldName == "monthCards")
            {
                // The count is read first, and then the list is replaced by a new one. Any cards
                // held before are dropped, and a count of 0 leaves an empty list, not null.
                uint size_monthCards = __os__.uncompact_uint32();
                this.monthCards = new System.Collections.Generic.List<GMonthCard>();
                for (uint i1 = 0; i1 < size_monthCards; i1++)
                {
                    // A fresh GMonthCard is created for each element and passed to unmarshal. The
                    // cast result is what gets added to the list.
                    LANRAREL.Realm.GMonthCard elem_i1 = new LANRAREL.Realm.GMonthCard();
                    elem_i1 = (LANRAREL.Realm.GMonthCard)__os__.unmarshal(elem_i1);
                    this.monthCards.Add(elem_i1);
                }
                return true;
            }
            if (fieldName == "chargeGiftCountMap")
            {
                uint size_chargeGiftCountMap = __os__.uncompact_uint32();
                // Replacing the dictionary discards any earlier entries. Dictionary.Add throws
                // ArgumentException if the stream holds the same key twice. A duplicate therefore
                // ends this read with the entries read so far already in the new map.
                this.chargeGiftCountMap = new System.Collections.Generic.Dictionary<int, int>();
                for (uint i1 = 0; i1 < size_chargeGiftCountMap; i1++)
                {
                    // The key is read before the value, matching the write order. For the stream
                    // 2, 7, 1, 9, 3, the map becomes 7→1 and 9→3.
                    int elem_i1_key = 0;
                    elem_i1_key = __os__.unmarshal_int();
                    int elem_i1_value = 0;
                    elem_i1_value = __os__.unmarshal_int();
                    chargeGiftCountMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "chargeNormalCountMap")
            {
                uint size_chargeNormalCountMap = __os__.uncompact_uint32();
                this.chargeNormalCountMap = new System.Collections.Generic.Dictionary<int, int>();
                for (uint i1 = 0; i1 < size_chargeNormalCountMap; i1++)
                {
                    int elem_i1_key = 0;
                    elem_i1_key = __os__.unmarshal_int();
                    int elem_i1_value = 0;
                    elem_i1_value = __os__.unmarshal_int();
                    chargeNormalCountMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "chargeAmountHistoryMap")
            {
                uint size_chargeAmountHistoryMap = __os__.uncompact_uint32();
                this.chargeAmountHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
                for (uint i1 = 0; i1 < size_chargeAmountHistoryMap; i1++)
                {
                    long elem_i1_key = 0;
                    // Keys in this map are longs, so this long read pairs with the long key
                    // MarshalField writes for the same name.
                    elem_i1_key = __os__.unmarshal_long();
                    int elem_i1_value = 0;
                    elem_i1_value = __os__.unmarshal_int();
                    chargeAmountHistoryMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "chargeGiftHistoryMap")
            {
                uint size_chargeGiftHistoryMap = __os__.uncompact_uint32();
                this.chargeGiftHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
                for (uint i1 = 0; i1 < size_chargeGiftHistoryMap; i1++)
                {
                    long elem_i1_key = 0;
                    elem_i1_key = __os__.unmarshal_long();
                    int elem_i1_value = 0;
                    elem_i1_value = __os__.unmarshal_int();
                    chargeGiftHistoryMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "taskBuyHistoryMap")
            {
                uint size_taskBuyHistoryMap = __os__.uncompact_uint32();
                this.taskBuyHistoryMap = new System.Collections.Generic.Dictionary<long, int>();
                for (uint i1 = 0; i1 < size_taskBuyHistoryMap; i1++)
                {
                    long elem_i1_key = 0;
                    elem_i1_key = __os__.unmarshal_long();
                    int elem_i1_value = 0;
                    elem_i1_value = __os__.unmarshal_int();
                    taskBuyHistoryMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "chargeGiftLastGetTimeMap")
            {
                uint size_chargeGiftLastGetTimeMap = __os__.uncompact_uint32();
                this.chargeGiftLastGetTimeMap = new System.Collections.Generic.Dictionary<int, long>();
                for (uint i1 = 0; i1 < size_chargeGiftLastGetTimeMap; i1++)
                {
                    int elem_i1_key = 0;
                    elem_i1_key = __os__.unmarshal_int();
                    long elem_i1_value = 0;
                    // The value is a long here, the reverse of the three history maps, whose long
                    // part is the key.
                    elem_i1_value = __os__.unmarshal_long();
                    chargeGiftLastGetTimeMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "chargeDailyCountMap")
            {
                uint size_chargeDailyCountMap = __os__.uncompact_uint32();
                this.chargeDailyCountMap = new System.Collections.Generic.Dictionary<int, int>();
                for (uint i1 = 0; i1 < size_chargeDailyCountMap; i1++)
                {
                    int elem_i1_key = 0;
                    elem_i1_key = __os__.unmarshal_int();
                    int elem_i1_value = 0;
                    elem_i1_value = __os__.unmarshal_int();
                    chargeDailyCountMap.Add(elem_i1_key, elem_i1_value);
                }
                return true;
            }
            if (fieldName == "limitedGiftIds")
            {
                uint size_limitedGiftIds = __os__.uncompact_uint32();
                // Ids are appended in stream order. Like every other collection read here, a count
                // of 0 yields an empty list.
                this.limitedGiftIds = new System.Collections.Generic.List<int>();
                for (uint i1 = 0; i1 < size_limitedGiftIds; i1++)
                {
                    int elem_i1 = 0;
                    elem_i1 = __os__.unmarshal_int();
                    this.limitedGiftIds.Add(elem_i1);
                }
                return true;
            }
            // Unknown name: this call has read nothing from the stream.
            return false;
        }
        /// <summary>
        /// Appends the text form to sb and returns the same builder, so calls can be chained. A
        /// default instance yields
        /// {GBillingRoleInfo:{cash:0,cashIncrement:0,vipExp:0,vipLevel:0,award: then AppendEx's
        /// text for the award, then monthCards:[], and each map as {}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GBillingRoleInfo:{");
            sb.Append("cash:");
            sb.Append(cash);
            sb.Append(",cashIncrement:");
            sb.Append(cashIncrement);
            sb.Append(",vipExp:");
            sb.Append(vipExp);
            sb.Append(",vipLevel:");
            sb.Append(vipLevel);
            sb.Append(",award:");
            // The nested award and the month cards go through AppendEx. The plain numeric fields
            // use Append.
            sb.AppendEx(award);
            sb.Append(",monthCards:");
            // Null collections print the literal null. Unlike the marshalled form, the text output
            // therefore does tell a null collection from an empty one.
            if (monthCards != null)
            {
                sb.Append("[");
                for (int i1 = 0; i1 < monthCards.Count; i1++)
                {
                    if (i1 != 0) sb.Append(",");
                    sb.AppendEx(monthCards[i1]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",chargeGiftCountMap:");
            if (chargeGiftCountMap != null)
            {
                sb.Append("{");
                // The counter only decides where commas go: before every entry except the first. A
                // map with 1→2 and 3→4 prints {1:2,3:4}.
                int i2 = 0;
                foreach (var pair in chargeGiftCountMap)
                {
                    if (i2 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i2++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",chargeNormalCountMap:");
            if (chargeNormalCountMap != null)
            {
                sb.Append("{");
                int i3 = 0;
                foreach (var pair in chargeNormalCountMap)
                {
                    if (i3 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i3++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",chargeAmountHistoryMap:");
            if (chargeAmountHistoryMap != null)
            {
                sb.Append("{");
                int i4 = 0;
                foreach (var pair in chargeAmountHistoryMap)
                {
                    if (i4 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i4++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",chargeGiftHistoryMap:");
            if (chargeGiftHistoryMap != null)
            {
                sb.Append("{");
                int i5 = 0;
                foreach (var pair in chargeGiftHistoryMap)
                {
                    if (i5 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i5++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",taskBuyHistoryMap:");
            if (taskBuyHistoryMap != null)
            {
                sb.Append("{");
                int i6 = 0;
                foreach (var pair in taskBuyHistoryMap)
                {
                    if (i6 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i6++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",chargeGiftLastGetTimeMap:");
            if (chargeGiftLastGetTimeMap != null)
            {
                sb.Append("{");
                int i7 = 0;
                foreach (var pair in chargeGiftLastGetTimeMap)
                {
                    if (i7 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i7++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",chargeDailyCountMap:");
            if (chargeDailyCountMap != null)
            {
                sb.Append("{");
                int i8 = 0;
                foreach (var pair in chargeDailyCountMap)
                {
                    if (i8 != 0) sb.Append(",");
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                    i8++;
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",limitedGiftIds:");
            if (limitedGiftIds != null)
            {
                sb.Append("[");
                for (int i9 = 0; i9 < limitedGiftIds.Count; i9++)
                {
                    if (i9 != 0) sb.Append(",");
                    sb.Append(limitedGiftIds[i9]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            // Closes the field brace and the outer brace opened by the first Append.
            sb.Append("}}");
            return sb;
        }
	}
}
