/*
 * Carries a hero-lottery record through an OctetsStream. MarshalField writes one named field,
 * UnmarshalField reads it back with the same width, and AppendTo renders every field as
 * brace-delimited text. Each field must be written and read with the same type (byte, long, int or
 * bool), or every later read in the stream shifts out of place. The one map is written as a
 * compact count followed by int key and long value pairs, and reading it always replaces the map
 * with a new one.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	public class GHeroLotteryStatistic : LANRAREL.Common.MarshalData
	{

		public byte lottery_currency_type = 0;
		public long last_free_hero_lottery_time = 0;
		public int free_lottery_count = 0;
		public int free_lottery_count_without_clean = 0;
		public int hero_lottery_whole_count = 0;
		/// <summary>
		/// Keyed by int with a long value. A null map is written as count 0 and comes back as an
		/// empty map, not null.
		/// </summary>
		public Dictionary<int, long> lastFreeLotteryTimeMap = new Dictionary<int, long>();
		public bool isHalfPriceLotteryUsed = false;

		public GHeroLotteryStatistic()
		{
		}


		public override int GetDataType()
		{
			// Fixed type code for this class; it does not depend on any field value.
			return 24;
		}

		/// <summary>
		/// Writes only the field whose name matches fieldName exactly (case-sensitive) and returns
		/// true. Any other name returns false and writes nothing.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "lottery_currency_type")
			{
				__os__.marshal(lottery_currency_type);
				return true;
			}
			if (fieldName == "last_free_hero_lottery_time")
			{
				__os__.marshal(last_free_hero_lottery_time);
				return true;
			}
			if (fieldName == "free_lottery_count")
			{
				__os__.marshal(free_lottery_count);
				return true;
			}
			if (fieldName == "free_lottery_count_without_clean")
			{
				__os__.marshal(free_lottery_count_without_clean);
				return true;
			}
			if (fieldName == "hero_lottery_whole_count")
			{
				__os__.marshal(hero_lottery_whole_count);
				return true;
			}
			if (fieldName == "lastFreeLotteryTimeMap")
			{
				if (lastFreeLotteryTimeMap != null)
				{
					// The count goes before the pairs so the reader knows how many to consume. For
					// example, {3:100, 7:250} is written as count 2, then 3, 100, 7, 250, in the
					// dictionary's enumeration order.
					__os__.compact_uint32((uint)lastFreeLotteryTimeMap.Count);
				
					foreach (var __i0__ in lastFreeLotteryTimeMap)
					{			
						{
							int _k_ = __i0__.Key;
							__os__.marshal(_k_);
						}
						{
							long _v_ = __i0__.Value;
							__os__.marshal(_v_);
						}
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "isHalfPriceLotteryUsed")
			{
				__os__.marshal(isHalfPriceLotteryUsed);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the named field from the stream, overwrites the current value and returns true. An
		/// unknown name returns false and reads nothing.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "lottery_currency_type")
			{
				lottery_currency_type = __os__.unmarshal_byte();
				return true;
			}
			if (fieldName == "last_free_hero_lottery_time")
			{
				last_free_hero_lottery_time = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "free_lottery_count")
			{
				free_lottery_count = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "free_lottery_count_without_clean")
			{
				free_lottery_count_without_clean = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "hero_lottery_whole_count")
			{
				hero_lottery_whole_count = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "lastFreeLotteryTimeMap")
			{
				var __sizelastFreeLotteryTimeMap__ = __os__.uncompact_uint32();
				// A new dictionary is built on every read, so old entries never mix with received
				// ones. A key repeated in the stream makes Add throw ArgumentException.
				lastFreeLotteryTimeMap = new Dictionary<int, long>();
				for (uint __sizelastFreeLotteryTimeMap__i = 0; 
					__sizelastFreeLotteryTimeMap__i < __sizelastFreeLotteryTimeMap__;
					__sizelastFreeLotteryTimeMap__i = __sizelastFreeLotteryTimeMap__i + 1)
				{
					int _k_ = 0;
					_k_ = __os__.unmarshal_int();
					long _v_ = 0;
					_v_ = __os__.unmarshal_long();
				
					lastFreeLotteryTimeMap.Add(_k_, _v_);
				}
				return true;
			}
			if (fieldName == "isHalfPriceLotteryUsed")
			{
				isHalfPriceLotteryUsed = __os__.unmarshal_bool();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GHeroLotteryStatistic:{") ;
			sb.Append("lottery_currency_type:").Append(lottery_currency_type);
			sb.Append(",last_free_hero_lottery_time:").Append(last_free_hero_lottery_time);
			sb.Append(",free_lottery_count:").Append(free_lottery_count);
			sb.Append(",free_lottery_count_without_clean:").Append(free_lottery_count_without_clean);
			sb.Append(",hero_lottery_whole_count:").Append(hero_lottery_whole_count);
			sb.Append(",lastFreeLotteryTimeMap:");
			if (lastFreeLotteryTimeMap != null)
			{
				sb.Append('{');
				// Counter that puts a comma before every pair except the first; an empty map
				// prints as {}.
				var __firsttoken__i1__ = 0;
			
				foreach (var __i1__ in lastFreeLotteryTimeMap)
				{			
					if (__firsttoken__i1__++ > 0) sb.Append(',');
					sb.Append(__i1__.Key);
					sb.Append(":");
					sb.Append(__i1__.Value);
				}
					
				sb.Append("}"); 
			}
			else
			{
				// A null map prints the literal null, which an empty map never does.
				sb.Append("null");
			}
			sb.Append(",isHalfPriceLotteryUsed:").Append(isHalfPriceLotteryUsed);
			sb.Append("}}");
		
			return sb;
		}
	}
}
