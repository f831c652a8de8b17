/*
 * Groups the fortune constants read from XML under one root. These cover daily-target and
 * open-server sprites and layout values, the first-NEW icon placement, rebate defaults, and the
 * Luhan flower mail and announcement ids. The root class is marked LuaConf(false), while
 * show_luhan_feature_in_fortune_main alone is marked LuaConf(true), setting that one flag apart
 * from its sibling members.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType(TypeName = "fortuneconst")]
    [LuaConf(false)]
	public class ConfFortuneConst 
	{
		public ConfDailyTargetConst dailytargetconst;                 // 每日目标活动常量配置
		public ConfOpenServerConst openserverconst;                   // 开服竞赛活动常量配置
		public ConfFortuneFirstNewIcon firstnewconst;                 // 福利功能NEW标记常量配置
		public ConfFortuneRebateConst rebateconst;                    // 福利功能返利常量配置
		public ConfFortuneLuhanFlowerConst luhanflowerconst;          // 送鲁汉的花活动常量
        [LuaConf(true)]
        public bool show_luhan_feature_in_fortune_main;

	}

	[System.Serializable]
	[XmlType(TypeName = "dailytargetconst")]
	public class ConfDailyTargetConst {

		[Sprite]
		public string gainAwardSprite;

		[Sprite]
		public string goToTargetSprite;
	}

	[System.Serializable]
	[XmlType(TypeName = "openserverconst")]
	public class ConfOpenServerConst {

		[Sprite]
		public string boxTakenSprite;

		[Sprite]
		public string boxAvailableSprite;

		[Sprite]
		public string boxNormalSprite;

		[Sprite]
		public string gainAwardSprite;

		[Sprite]
		public string goToTargetSprite;

        /// <summary>
        /// Refers to a ConfActivity id for the open-server competition.
        /// </summary>
        [RefID(dict = typeof(ConfActivity))]
		public int openserverId;

		public int visible_box_count;

		public float distance_per_scroll;

		public float animTime;

		public float[] sliderScales;		//屏幕宽度显示

	}

	[System.Serializable]
	[XmlType(TypeName = "firstnewconst")]
	public class ConfFortuneFirstNewIcon {

		[Sprite]
		public string firstNewSprite;
		public float localX;
		public float localY;
		public int width;
		public int height;
	}

	/// <summary>
	/// The field initializers act as defaults. XmlSerializer builds the object first and overwrites
	/// only the elements present, so an omitted ratio stays 0.1, the duration stays 7, and the
	/// bonus stays a zero-count cash entry.
	/// </summary>
	[System.Serializable]
	[XmlType(TypeName = "rebateconst")]
	public class ConfFortuneRebateConst 
	{
		public float rebate_ratio = 0.1f;
		public int durative_day = 7;
		public ConfBonus rebate_bonus = new ConfBonus (){ bonus_id = 0, bonus_type = EGoodsType.GOODS_CASH, bonus_count = 0};
	}

	[System.Serializable]
	[XmlType(TypeName = "luhanflowerconst")]
	public class ConfFortuneLuhanFlowerConst 
	{
		public int mail_id;
		public int announcement_id;
        [Optional]
        public string flower_effect_path;
	}
}
