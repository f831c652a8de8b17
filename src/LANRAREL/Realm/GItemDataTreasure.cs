/*
 * Holds treasure upgrade levels and cost totals: three int levels, a long sum_money, an int
 * sum_cash and an int-to-int map sum_item_cost. Each field is written or read by exact name
 * through an OctetsStream. The map is written as a compact count followed by int key and value
 * pairs, and reading it builds a new dictionary. AppendTo prints the scalar fields in order and
 * the map as {key:value,...}.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace LANRAREL.Realm
{
	public class GItemDataTreasure : LANRAREL.Common.MarshalData
	{

		public int strengthen_level = 0;
		public int strengthen_exp = 0;
		public int refine_level = 0;

		//消耗品
		public long sum_money = 0;  //金币
		public int sum_cash = 0;   //钻石
		/// <summary>
		/// A null map is sent as count 0 and reads back as an empty map, never null.
		/// </summary>
		public Dictionary<int,int> sum_item_cost = new Dictionary<int, int>();  //道具

		public GItemDataTreasure()
		{
		}


		public override int GetDataType()
		{
			return 20;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "strengthen_level")
			{
				__os__.marshal(strengthen_level);
				return true;
			}
			if (fieldName == "strengthen_exp")
			{
				__os__.marshal(strengthen_exp);
				return true;
			}
			if (fieldName == "refine_level")
			{
				__os__.marshal(refine_level);
				return true;
			}
			if (fieldName == "sum_money")
			{
				__os__.marshal(sum_money);
				return true;
			}
			if (fieldName == "sum_cash")
			{
				__os__.marshal(sum_cash);
				return true;
			}
			if (fieldName == "sum_item_cost")
			{
				if (sum_item_cost != null)
				{
					// For example, {501:3, 502:1} is written as count 2, then 501, 3, 502, 1, in
					// the dictionary's enumeration order.
					__os__.compact_uint32((uint)sum_item_cost.Count);
				
					foreach (var __i6__ in sum_item_cost)
					{			
						{
							int _k_ = __i6__.Key;
							__os__.marshal(_k_);
						}
						{
							int _v_ = __i6__.Value;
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
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "strengthen_level")
			{
				strengthen_level = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "strengthen_exp")
			{
				strengthen_exp = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "refine_level")
			{
				refine_level = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "sum_money")
			{
				sum_money = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "sum_cash")
			{
				sum_cash = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "sum_item_cost")
			{
				var __sizesum_item_cost__ = __os__.uncompact_uint32();
				// A new dictionary is built on each read, so old entries are dropped. A key
				// repeated in the stream makes Add throw ArgumentException.
				sum_item_cost = new Dictionary<int, int>();
				for (uint __sizesum_item_cost__i = 0; 
					__sizesum_item_cost__i < __sizesum_item_cost__;
					__sizesum_item_cost__i = __sizesum_item_cost__i + 1)
				{
					int _k_ = 0;
					_k_ = __os__.unmarshal_int();
					int _v_ = 0;
					_v_ = __os__.unmarshal_int();
				
					sum_item_cost.Add(_k_, _v_);
				}
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemDataTreasure:{") ;
			sb.Append("strengthen_level:").Append(strengthen_level);
			sb.Append(",strengthen_exp:").Append(strengthen_exp);
			sb.Append(",refine_level:").Append(refine_level);
			sb.Append(",sum_money:").Append(sum_money);
			sb.Append(",sum_cash:").Append(sum_cash);
			sb.Append(",sum_item_cost:");
			if (sum_item_cost != null)
			{
				sb.Append('{');
				// Counter that puts a comma before every pair except the first; an empty map
				// prints as {}.
				var __firsttoken__i7__ = 0;
			
				foreach (var __i7__ in sum_item_cost)
				{			
					if (__firsttoken__i7__++ > 0) sb.Append(',');
					sb.Append(__i7__.Key);
					sb.Append(":");
					sb.Append(__i7__.Value);
				}
					
				sb.Append("}"); 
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
