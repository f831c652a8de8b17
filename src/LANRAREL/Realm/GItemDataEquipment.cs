/*
 * Holds equipment progress and cost totals in nine fields. All are ints except sum_money, which is
 * a long, and each is written or read by exact name through an OctetsStream. AppendTo prints the
 * nine fields in declaration order. A new field needs a branch in all three methods with matching
 * widths; otherwise its name reaches the final return false in MarshalField and UnmarshalField and
 * is left out of AppendTo.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GItemDataEquipment : LANRAREL.Common.MarshalData
	{

		public int strengthen_level = 0;
		public int refine_level = 0;
		public int refine_exp = 0;
		public int refine_count = 0;

		//合成道具消耗
		public long sum_money = 0;  //金币
		/// <summary>
		/// This field and sum_refine_stone_cost are ints while sum_money is a long, so they are
		/// read with different calls.
		/// </summary>
		public int sum_cash = 0;   //钻石
		public int sum_refine_stone_cost = 0; //炼妖石

		//升星
		public int star = 0;
		public int alchemy_level = 0;   //药品精炼等级

		public GItemDataEquipment()
		{
		}


		public override int GetDataType()
		{
			return 19;
		}

		/// <summary>
		/// Each branch writes one field and returns true. Branch order does not affect the stream,
		/// because each call writes only the named field.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "strengthen_level")
			{
				__os__.marshal(strengthen_level);
				return true;
			}
			if (fieldName == "refine_level")
			{
				__os__.marshal(refine_level);
				return true;
			}
			if (fieldName == "refine_exp")
			{
				__os__.marshal(refine_exp);
				return true;
			}
			if (fieldName == "refine_count")
			{
				__os__.marshal(refine_count);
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
			if (fieldName == "sum_refine_stone_cost")
            {
				__os__.marshal(sum_refine_stone_cost);
				return true;
			}
			if (fieldName == "star")
            {
				__os__.marshal(star);
				return true;
			}
			if (fieldName == "alchemy_level")
			{
				__os__.marshal(alchemy_level);
				return true;
			}
			return false;
		}

		/// <summary>
		/// sum_money is the only long read here; reading it as an int would throw every later field
		/// out of step.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "strengthen_level")
			{
				strengthen_level = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "refine_level")
			{
				refine_level = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "refine_exp")
			{
				refine_exp = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "refine_count")
			{
				refine_count = __os__.unmarshal_int();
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
			if (fieldName == "sum_refine_stone_cost")
			{
				sum_refine_stone_cost = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "star")
			{
				star = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "alchemy_level")
			{
				alchemy_level = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		/// <summary>
		/// Prints every field, including star and alchemy_level, inside {GItemDataEquipment:{...}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemDataEquipment:{") ;
			sb.Append("strengthen_level:").Append(strengthen_level);
			sb.Append(",refine_level:").Append(refine_level);
			sb.Append(",refine_exp:").Append(refine_exp);
			sb.Append(",refine_count:").Append(refine_count);
			sb.Append(",sum_money:").Append(sum_money);
			sb.Append(",sum_cash:").Append(sum_cash);
			sb.Append(",sum_refine_stone_cost:").Append(sum_refine_stone_cost);
			sb.Append(",star:").Append(star);
			sb.Append(",alchemy_level:").Append(alchemy_level);
			sb.Append("}}");
		
			return sb;
		}
	}
}
