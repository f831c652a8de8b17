/*
 * Worship data read from XML. The constants record holds localized greetings, layout positions,
 * top-N and count limits, a sculpture scale, the ranking data sources, and a placeholder player
 * used when data is empty. Reward rows are keyed by id and weighted.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("worshipconst")]
	[Serializable]
	public class ConfWorshipConst
	{
		//随机膜拜话语
		[LocaleAttribute(null)]
		public string[] random_greetings;
		//地精在排名板上的位置
		public int dwarf_y;
		//排名板起初始位置
		public int origin_y;
		//膜拜用前几名数据
		public int worship_topN;
		//可膜拜次数
		public int worship_count;
		//地精形象ID
		public int dwarf_fashion_id;
		//话消失时间
		public int greating_vanish_time;
		//雕塑缩放
		public float sculpture_scale;
		//数据来源
		public DataSource[] data_sources;
		//空数据时的数据
		public SilhouettePlayer empty_player;
	}

	[XmlTypeAttribute("datasource")]
	[Serializable]
	public class DataSource
	{
		//数据类型
		public RankingType type;
		//数据对应称号
		[RefID(dict = typeof(ConfTitle))]
		public int title;
	}

	/// <summary>
	/// The class name differs from its XML type name, emptyplayer. Its four ids are tagged as
	/// pointing into the career, face, hair and hero tables.
	/// </summary>
	[XmlTypeAttribute("emptyplayer")]
	[Serializable]
	public class SilhouettePlayer
	{
		//职业ID 读职业头像资源
		[RefID(dict = typeof(ConfRoleCareer))]
		public int careerId;
		//面部ID
		[RefID(dict = typeof(ConfRoleFace))]
		public int faceId;
		//发型ID
		[RefID(dict = typeof(ConfRoleHair))]
		public int hairId;
		//英雄ID
		[RefID(dict = typeof(ConfHero))]
		public int heroId;
	}

	/// <summary>
	/// A weighted reward row. The weight is a relative value, and this class holds no selection
	/// logic.
	/// </summary>
	[XmlTypeAttribute("worshipreward")]
	[Serializable]
	public class ConfWorshipReward
	{
		[ID]
		public int id;
		//膜拜权重
		public int weight;
		//奖励
		public ConfBonus bonus;
	}
}
