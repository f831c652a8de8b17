/*
 * Holds the per-type state attached to a DataItem through its Extra property. Each DataItem
 * subclass reads its own subclass with an as-cast and uses defaults when the cast yields null.
 */
namespace CALTAVIA
{
    using System;
    using System.Collections.Generic;
    public class ItemExtra
    {

    }

    /// <summary>
    /// Remaining uses and last begin time of a change card.
    /// </summary>
    public class ItemExtraChangeCard : ItemExtra
    {
        public int remain_use_count = 0;
        public long last_begin_time = 0;
    }

    /// <summary>
    /// Strengthen and refine progress and cost totals of a treasure.
    /// </summary>
    public class ItemExtraTreasure : ItemExtra
    {
        public int strengthen_level = 0;
        public int strengthen_exp = 0;
        public int refine_level = 0;
        public long sum_money = 0;
        public int sum_cash = 0;
        /// <summary>
        /// Item cost totals as a dictionary from int keys to int values. It starts empty rather
        /// than null.
        /// </summary>
        public Dictionary<int, int> sum_item_cost = new Dictionary<int, int>();
    }

    /// <summary>
    /// Level and experience within the current level of a gem.
    /// </summary>
    public class ItemGemExtra : ItemExtra
    {
        public int level;
        public int level_exp;//当前等级的经验值
    }

    //法师系统
    public class ItemMagicExtra : ItemExtra
    {
        /// <summary>
        /// Kept between 1 and 5 when set through DataItemMagic.ResetMagicLevel.
        /// </summary>
        public int level;

        /// <summary>
        /// 随机属性
        /// </summary>
        public ConfItemMagic.Attribute[] attributes;
    }


    /// <summary>
    /// Upgrade levels and cost totals of an equipment item.
    /// </summary>
    public class ItemExtraEquipment : ItemExtra
    {
        public int star_count;

        public int alchemy_level;

        public int strengthen_level = 0;

        public int refine_level = 0;

        public int refine_exp = 0;

        public long sum_money = 0;

        public int sum_cash = 0;

        public int sum_refine_stone_cost = 0;

        public int refine_count = 0;
        
    }

	
}
