/*
 * Holds the dungeon configuration row read from XML and the small records it embeds:
 * level-difference damage modifiers, probable random drops, preset roles and festival reward
 * ratios. ConfDungeon links to many other tables by id, including a prerequisite dungeon, multi
 * and multi-group drop tables, star achievement templates and passive skills. Name localizes the
 * name key each time it is read.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Pairs a level difference with a damage increase factor and a damage reduction factor, and
    /// nothing here applies them.
    /// </summary>
    [Serializable]
    public class ConfDungeonLevelRepress
    {
        public int level_difference;
        public float damage_deepen;
        public float damage_derate;
    }

    /// <summary>
    /// One entry of a dungeon's optional probable_drops list: a probability and the id of a random
    /// drop.
    /// </summary>
    [Serializable, XmlType("drop")]
    public class ConfProbableDrops
    {
        public int probability;
        public int random_drop_id;
    }

    /// <summary>
    /// Places a ConfDungeonRole preset at a slot index in the dungeon's optional roles list.
    /// </summary>
    [Serializable]
    public class DungeonRole
    {
        public int index;
        [RefID(dict = typeof(ConfDungeonRole))]
        public int roleId;
    }

    [Serializable, XmlType("dungeon")]
	public class ConfDungeon
	{
		[ID]
		public int		                id;
		public DungeonPlayType		    playType;
		
		[Locale]
		public string	                name;

		public string	                short_name;

        [Locale]
		public string	                desc;

		public int[]	                stages;

        /// <summary>
        /// Refers to another ConfDungeon row, so dungeons can chain into a prerequisite order.
        /// </summary>
        [RefID(dict = typeof(ConfDungeon)), Optional] 
        public int                      pre_dungeon_id;

		public int		                open_role_level;

		public bool						fight_power_suppress_active;

        public ConfCost[]               dungeonCosts;
        public int                      count_limit;

        [RefID(dict = typeof(ConfMultiDrop)), Optional]
		public int		                multi_drop_id;

        [RefID(dict = typeof(ConfMultiGroupDrop)), Optional]
        public int                      multi_group_drop_id;
		
        /// <summary>
        /// Defaults to an empty string rather than null, so an omitted value still gives a usable
        /// string.
        /// </summary>
        [Optional]
        public string footStepEventName = string.Empty;

		public ConfBonus[]              display_drop_items;

		public ConfBonus[]	            first_pass_drop_items;
		public ConfBonus[]	            first_pass_suprise_drop_items;

        public DungeonMode	            mode;

		public string 	                brief_map_path;

		[Sprite]
		public string 	                boss_portrait;

		[Sprite]
		public string 	                icon_path;
		public string 	                rank_icon_path;

		public int                      init_rage;
		public float                    damage_gain_rage_rate;

		public AutoAttackType           auto_attack_type;
		public int		                dungeonDropFactorId;

		[RefID(dict = typeof(Metadata.StageAchievementTemplate))]
		public int[]	                star_conditions;

		public int                      cleanout_times;
		public ConfCleanoutCondition[]  cleanout_conditions;

		public int		                main_drop_id;

		public float	                countdown;
		
		public int		                complete_stage;
		public int[]	                complete_achievements;
		public int		                failed_stage;
		public int[]	                failed_achievements;
		/// <summary>
		/// Stored as long, unlike the int requirements here, so fight power values beyond the int
		/// range fit.
		/// </summary>
		public long		                req_fight_power;
        public int		                req_role_level;

        // 精力转移率
		public float                    transfer_firepower_rate;
        // 精力转移后最大值
		public int                      transfer_firepower_max_size;

		public bool		                first_complete_hide_return;
		public bool		                first_complete_hide_next;
        [Optional]
		public ConfProbableDrops[]      probable_drops;
		public int		                limit_hero_num;
		
		[Optional]
		public int						friend_recommend_rule2_id;
        [Optional]
        public HeroFeatureType[]		req_leader_types;

		public float					dps_verify_time;

		public bool						use_dungeon_monster_level;
		public int						dungeon_monster_level;
		public int[]					dungeon_validate_types;

		public bool						use_fight_power_match;
		public float					match_fight_power_offset;

        [Optional]
        public DungeonRole[]            roles;

        [Optional]
        public ConfFestivalRewardRatio[] festivalRewardRatios;

        [Optional]
        public Metadata.StageAudioMetadata audioMeta;

        /// <summary>
        /// Defaults to true, so a row that leaves castEidolon out keeps it enabled.
        /// </summary>
        [Optional]
        public bool castEidolon = true;

        /// <summary>
        /// 副本的关卡被动技能
        /// </summary>
        [Optional]
        [RefID(dict = typeof(ConfSkill))]
        public int[] dungeonPassiveSkills;

        /// <summary>
        /// 副本元素效果
        /// </summary>
        [Optional]
        public HeroElement elementBuff;

        public string Name { get { return Locale.L(name); } }
	}
	
    /// <summary>
    /// Wraps one float array, and a dungeon holds an array of these, which gives a list of ratio
    /// lists.
    /// </summary>
    public class ConfFestivalRewardRatio
    {
        public float[] festivalRewardRatio;
    }
}
