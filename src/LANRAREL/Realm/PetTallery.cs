/*
 * Declares two messages. PetLottery, type 25232, carries a single byte. PetLottery_Re, type 25233,
 * carries two GCostOrBonusResult objects, a list of them, an int-to-long dictionary and a bool.
 * Fields are written and read by name in MarshalField and UnmarshalField, which return false for
 * any other name. Collections are sent as a compact uint32 count followed by their items, and a
 * null collection is sent as a count of 0. AppendTo prints every field after the type and serial.
 */
using LANRAREL.IO;
using System;
using System.Text;
using System.Collections.Generic;

using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class PetLottery : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 25232;

		public byte lottery_type = 0;

		public PetLottery() : base(PROTOCOL_TYPE, 1024) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// The byte is written with marshal(byte) and read back with unmarshal_byte.
			if (fieldName == "lottery_type") {
				__os__.marshal(lottery_type);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "lottery_type") {
				lottery_type = __os__.unmarshal_byte();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PetLottery:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",lottery_type:").Append(lottery_type);
			sb.Append("}}");
			return sb;
		}
	}

	public class PetLottery_Re : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 25233;

		public GCostOrBonusResult cost = new GCostOrBonusResult();
		public GCostOrBonusResult harmoniousResult = new GCostOrBonusResult();
		public List<GCostOrBonusResult> lottery_results = new List<GCostOrBonusResult>();
		public Dictionary<int,long> lastFreeLotteryTimeMap = new Dictionary<int,long>();
		public bool isHalfPriceLotteryUsed = false;

		public PetLottery_Re() : base(PROTOCOL_TYPE, 102400) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// The two object fields have no null branch. They start as fresh instances, and each
			// is passed directly to marshal.
			if (fieldName == "cost") {
				__os__.marshal(cost);
				return true;
			}
			else if (fieldName == "harmoniousResult") {
				__os__.marshal(harmoniousResult);
				return true;
			}
			else if (fieldName == "lottery_results") {
				if (lottery_results != null) {
					__os__.compact_uint32((uint)lottery_results.Count);
					for (int __i1__ = 0; __i1__ < lottery_results.Count; ++__i1__) {
						__os__.marshal(lottery_results[__i1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "lastFreeLotteryTimeMap") {
				if (lastFreeLotteryTimeMap != null) {
					// Writes the entry count, then an int key and a long value for each entry; for
					// example, {1:100} writes 1, the int 1, then the long 100.
					__os__.compact_uint32((uint)lastFreeLotteryTimeMap.Count);
					foreach (KeyValuePair<int,long> __para1__ in lastFreeLotteryTimeMap) {
						int __elem1__ = __para1__.Key;
						__os__.marshal(__elem1__);
						long __elem2__ = __para1__.Value;
						__os__.marshal(__elem2__);
					}
				} else {
					// A null dictionary goes out as a count of 0, so it reads back as an empty
					// dictionary.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "isHalfPriceLotteryUsed") {
				__os__.marshal(isHalfPriceLotteryUsed);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "cost") {
				// The current cost instance is handed to unmarshal, and the object it returns,
				// cast back, replaces the field.
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}
			else if (fieldName == "harmoniousResult") {
				harmoniousResult = (GCostOrBonusResult)__os__.unmarshal(harmoniousResult);
				return true;
			}
			else if (fieldName == "lottery_results") {
				uint __vsize1__ = __os__.uncompact_uint32();
				lottery_results = new List<GCostOrBonusResult>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					GCostOrBonusResult __elem1__ = new GCostOrBonusResult();
					__elem1__ = (GCostOrBonusResult)__os__.unmarshal(__elem1__);
					lottery_results.Add(__elem1__);
				}
				return true;
			}
			else if (fieldName == "lastFreeLotteryTimeMap") {
				uint __vsize1__ = __os__.uncompact_uint32();
				// Presized to the count just read. If a key appears twice in the stream,
				// Dictionary.Add throws ArgumentException.
				lastFreeLotteryTimeMap = new Dictionary<int,long>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					int __elem1__ = 0;
					__elem1__ = __os__.unmarshal_int();
					long __elem2__ = 0;
					__elem2__ = __os__.unmarshal_long();
					lastFreeLotteryTimeMap.Add(__elem1__,__elem2__);
				}
				return true;
			}
			else if (fieldName == "isHalfPriceLotteryUsed") {
				isHalfPriceLotteryUsed = __os__.unmarshal_bool();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PetLottery_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",cost:").AppendEx(cost);
			sb.Append(",harmoniousResult:").AppendEx(harmoniousResult);
			sb.Append(",lottery_results:");
			if (lottery_results != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < lottery_results.Count; ++__i1__) {
					if (__i1__ > 0) sb.Append(',');
					sb.AppendEx(lottery_results[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",lastFreeLotteryTimeMap:");
			if (lastFreeLotteryTimeMap != null) {
				sb.Append('{');
				int __item_index1__ = 0;
				foreach (KeyValuePair<int,long> __para1__ in lastFreeLotteryTimeMap) {
					if (__item_index1__ > 0) sb.Append(',');
					__item_index1__++;
					// Keys and values are appended with the plain Append overloads, so a map of 1
					// to 100 prints as {1:100}.
					sb.Append(__para1__.Key);
					sb.Append(":");
					sb.Append(__para1__.Value);
				}
				sb.Append("}");
			} else {
				sb.Append("null");
			}
			// StringBuilder.Append(bool) writes True or False.
			sb.Append(",isHalfPriceLotteryUsed:").Append(isHalfPriceLotteryUsed);
			sb.Append("}}");
			return sb;
		}
	}

}
