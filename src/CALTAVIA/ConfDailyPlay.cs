/*
 * Configures one daily play entry read from XML, with icons, localized texts, active dates, times
 * and weekdays, an allowed play count and nested rule texts. Entries can nest: parent_id points at
 * another ConfDailyPlay row and hasChild marks a parent. Name calls Locale.L on the name key each
 * time it is read.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("dailyplay")]
	public class ConfDailyPlay
	{
		[ID]
		public int             id;
		public bool            hasChild;
		public DailyPlayType   play_type;
		[RefID(dict = typeof(ConfDailyPlay)), Optional]
		public int             parent_id;
		[Sprite]
		public string          icon;
		[Sprite]
		public string          icon_background;
		[Optional]
		public string          icon_big;
		[Sprite]
		public string          dungeon_difficulty_sprite;

		[Locale]
		public string          name;
		[Locale]
		public string          desc;
		
        public string Name
        {
            get { return Locale.L(name); }
        }
		
		public ModuleName      module;

		[Sprite]
        public string[]   main_drop_icons;

		/// <summary>
		/// 日期范围
		/// </summary>
		public DateTime        begin_date;
		public DateTime        end_date;

		/// <summary>
		/// 时间范围
		/// </summary>
		public string          begin_time;
		/// <summary>
		/// Both time bounds are kept as raw strings, and nothing here parses them or checks their
		/// format.
		/// </summary>
		public string          end_time;

		/// <summary>
		/// 一周中的哪些天生效
		/// </summary>
		public int             days_of_week;

		/// <summary>
		/// 允许挑战次数
		/// </summary>
		public int             play_times;

		/// <summary>
		/// 玩法规则
		/// </summary>
		public ConfDailyRules  rules;
	}
	
	
	/// <summary>
	/// Held in ConfDailyPlay.rules, and each array element is one text line.
	/// </summary>
	[Serializable, XmlType("rules")]
	public class ConfDailyRules
	{
        /// <summary>
        /// 玩法规则文本数组（多行）
        /// </summary>
        public string[]        rule_des_array;

        /// <summary>
        /// 奖励规则文本数组（多行）
        /// </summary>
        public string[]        reward_des_array;

        /// <summary>
        /// 难度描述文本
        /// </summary>
        public string[]        difficulty_des_array;
    }
}
