/*
 * Reads a gem's level from its ItemGemExtra and its rules from ConfItemGem. Helpers compute
 * attribute values per level, the experience needed to level up, and whether the gem is an
 * experience provider or can be levelled or composed. Most helpers come in pairs, a static form
 * taking a config and an instance form passing GemConf. Equipped state is asked of ItemGemMan by
 * uuid.
 */
namespace CALTAVIA
{
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class DataItemGem : DataItem
	{

		/// <summary>
		/// Set on the first successful lookup and never refreshed afterwards, even if id changes.
		/// </summary>
		private ConfItemGem conf;

		public int Level {
			get{ return GemExtra.level; }
		}
		
		public ItemGemExtra GemExtra {
			get{ return this.Extra as ItemGemExtra; }
		}
        
		
		public ConfItemGem GemConf
		{
			get
			{
				if(conf == null)
                    conf = Config.Get<ConfItemGem>(this.id);

				if(conf == null)
				{
					LogMan.Error("宝石找不到{0}", this.id);
				}
				return conf;
			}
		}

        public int MaxLevel
        {
            get
            {
                return GemConf.max_level;
            }
        }

		/// <summary>
		/// Reads the cast base Conf, not GemConf, and returns -1 when that cast fails.
		/// </summary>
		public int Qualification {
			get{ 
				ConfItemGem conf = Conf as ConfItemGem;
				return conf != null ? conf.qualification : -1;
			}
		}

        public int SeriesId
        {
            get
            {
                ConfItemGem conf = Conf as ConfItemGem;
                return conf != null ? conf.gem_series_id : 0;
            }
        }
        
        /// <summary>
        /// Finds the level's config, then the entry whose gem_qualification matches. If there is no
        /// level config or no matching entry, it logs a warning and returns 0.
        /// </summary>
        public static int GetGemLevelUpExp(int level, int qualification)
        {
            var conf = Config.Get<ConfItemGemLevelUp>(level);
            if (conf != null && conf.qualification_levels.Length > 0)
            {
                for (int i = 0; i < conf.qualification_levels.Length; i++)
                {
                    if (conf.qualification_levels[i].gem_qualification == qualification)
                    {
                        return conf.qualification_levels[i].levelup_exp_cost;
                    }
                }
            }
            LogMan.Warning("宝石无法从配表中找到对应的等级" + level + "，以及其对应的品质" + qualification);
            return 0;
        }


        /// <summary>
        /// Gems that cannot be equipped count as experience providers. A null config gives false.
        /// </summary>
        public static bool IsExpProvider(ConfItemGem conf)
        {
            return conf != null ? !conf.equipable : false;
        }
        
		/// <summary>
		/// Subtracts the experience already earned at this level. For example, a cost of 500 with
		/// level_exp 120 leaves 380.
		/// </summary>
		public int CurrentLevelUpExpNeed {
			get
			{
				return GetGemLevelUpExp(this.Level, this.Qualification) - this.GemExtra.level_exp;
			}
		}
        public int GetBaseAttrCount()
        {
            return GetBaseAttrCount(this.GemConf);
        }
        public static int GetBaseAttrCount(ConfItemGem conf)
        {
            return conf.attr_values != null ? conf.attr_values.Length : 0;
        }
        public string GetBaseAttrName(int idx)
        {
            return GetBaseAttrName(this.GemConf, idx);
        }
        /// <summary>
        /// Returns an empty string for an index outside the attribute array.
        /// </summary>
        public static string GetBaseAttrName(ConfItemGem conf, int idx)
        {
            if (idx < 0 || idx >= GetBaseAttrCount(conf))
                return string.Empty;
            return conf.attr_values[idx].attr_set_pack.AttrSetName;
        }

     
        
		public int GetBaseAttrValue(int idx, int level)
        {
            return GetBaseAttrValue(this.GemConf, idx, level);
        }

		/// <summary>
		/// Returns -1 for a bad index. Otherwise the value grows linearly: a base of 50 with 10 per
		/// level gives 50 + 2 × 10 = 70 at level 3.
		/// </summary>
		public static int GetBaseAttrValue(ConfItemGem conf, int idx, int level )
		{
			if (idx < 0 || idx >= conf.attr_values.Length)
				return -1;
			var attr = conf.attr_values [idx];
			return attr.attr_set_pack.attrset_count + (level - 1) * attr.every_level_add;
		}
		public int GetBaseAttrValue(int idx)
		{
			return this.GetBaseAttrValue(idx, this.Level);
		}
		
		public string GetBaseAttrValueStr(int idx)
        {
            return GetBaseAttrValueStr(this.GemConf, idx, this.Level);
        }
		/// <summary>
		/// Formats through the attribute pack. It returns an empty string for a bad index or a
		/// missing entry or pack.
		/// </summary>
		public static string GetBaseAttrValueStr(ConfItemGem conf, int idx, int level )
		{
			if (idx >= 0 && idx < conf.attr_values.Length) {
				var attr = conf.attr_values [idx];
                if (attr != null && attr.attr_set_pack != null)
				    return attr.attr_set_pack.GetAttrSetValue(GetBaseAttrValue(conf, idx, level));

			}
            return string.Empty;
		}
        public bool IsExpProvider()
        {
           return IsExpProvider(GemConf);
        }

        public static bool IsLevelupAble(ConfItemGem conf)
        {
            return conf.levelupable;
        }
       
        public bool IsLevelupAble()
        {
            return IsLevelupAble(this.GemConf);
        }
        public static bool IsComposeAble(ConfItemGem conf)
        {
            return conf.gradeupable;
        }

        public bool IsComposeAble()
        {
            return IsComposeAble(this.GemConf);
        }
		
		//卡牌可以被装备
		
		public DataHero GetEquipedHero()
		{
            return Bean<ItemGemMan>.Instance.GetEquippedGemHero(this.uuid);
		}

		public bool IsEquiped()
		{
            return Bean<ItemGemMan>.Instance.IsGemEquiped(this.uuid);
		}

        /// <summary>
        /// Recommended as strengthening material when the gem provides experience or its quality is
        /// at or below the configured threshold.
        /// </summary>
        public bool IsRecommandStrengthenFood()
        {
            return this.IsExpProvider() || this.Quality <= Config.itemgemconst.min_strength_recommend;
        }
	}
	
	/// <summary>
	/// Holds gem data as a dictionary from int keys to long values.
	/// </summary>
	[Serializable]
	public class DataItemGemRun
	{
		public Dictionary<int, long> gems;
	}
}
