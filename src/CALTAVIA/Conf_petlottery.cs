/*
 * Pet lottery tables: prize rows grouped by lottery_bag_id with an item, a count and weights;
 * constants for single and ten-draw costs, in currency or item form, plus free-draw settings; and
 * per-bag probability rows with a base weight, a delta and optional special weights.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
	[XmlType("petlottery")]
	[Serializable]
	public class ConfPetLottery {
		
		[ID] public int id;		
		
		/// <summary>
		/// Only itemId carries a reference tag. lottery_bag_id links rows here and in
		/// ConfPetLotteryProbability purely by equal values.
		/// </summary>
		public int lottery_bag_id;		
		
		[RefID(dict = typeof(ConfItem))] public int itemId;		
		
		public int count;		
		
		public bool shouldPreShow;		
		
		public int showWeight;		
		
		public bool hasSpecialAnim;

		public int base_weight;
        
        public bool vibrate_in_lottery;
		
        [Optional] public LotteryWeightControl[] weightControls;
		
	}

	[XmlType("petlotteryconst")]
	[Serializable]
	public class ConfPetLotteryConst {
		
		public ConfCost cost_once_currency;		
		
		public ConfCost cost_once_item;		
		
		public ConfCost cost_tenth_currency;		
		
		public ConfCost cost_tenth_item;		
		
		public int init_lottery_count;		
		
		public int lottery_ticket_id;		
		
		public int free_lottery_count;
		
		public int free_lottery_elapse;
		
		public ConfBonus tenth_return_bonus;
		
		public ConfBonus forScrunityBonus;
	}

	[XmlType("petlotteryprobability")]
	[Serializable]
	public class ConfPetLotteryProbability 
    {	
		
		[ID] public int id;		

		public int lottery_bag_id;		
		
		public int base_weight;		
		
		public int weight_delta;		
		
		[Optional] public SpecialWeight[] special_times;		
		
		[Optional] public SpecialWeight[] special_intervals;		
		
	}
}
