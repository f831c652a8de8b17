/*
 * World boss data read from XML. One constants record covers the schedule, challenge counts,
 * rewards and the boss dungeons. Separate reward tables are keyed by damage, by boss level and by
 * rank. Each BossDungeonId ties a dungeon id to a boss id, a localized name, and the scale,
 * position, rotation and camera field of view used for its model texture.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("worldbossconst")]
	[Serializable]
	public class ConfWorldBossConst
	{
		//世界boss开放时间
		public SerializableTimeSpan start_time, end_time, duration;
		//世界boss开放星期
		public int open_week_days;

		//基础挑战次数
		public int basic_challenge_times;
		//增加挑战次数-消耗道具配置id
		public int add_challenge_times_hideitem_id;

		//伤害排行保留前几
		public int damage_rank_data_count;

		//参与副本奖励
		public ConfBonus[] challenge_rewards;
		//世界BOSS场景ID
		public BossDungeonId[] bossdungeonids;

		//最后一击奖励
		public ConfBonus[] last_shot_rewards;

		//博士回复的邮件
		public int mail;

		//随机的BOSS等级数组
		public int[] bossLevel;

		/// <summary>
		/// Formats the open window as start-end, passing each time through
		/// TimeUtil.FormatTimeSpanDetailByHM. Duration and the open week days are left out of the
		/// string.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("{0}-{1}",
				TimeUtil.FormatTimeSpanDetailByHM (start_time.ToTimeSpan ()),
				TimeUtil.FormatTimeSpanDetailByHM (end_time.ToTimeSpan ())
			);
		}
	}

	[XmlTypeAttribute("bossdungeonid")]
	[Serializable]
	public class BossDungeonId
	{
		//副本id
        [RefID(dict = typeof(ConfDungeon))]
		public int dungeon_id;

		public int boss_id;

		//boss名字(顶部显示)
		[LocaleAttribute(null)]
		public string boss_name;
		//贴图资源
		public int model_id;
		//模型贴图缩放
		public Anim.Config.Vector3 rendertotexture_scale;
		//模型贴图偏移
		public Anim.Config.Vector3 rendertotexture_position;
		//模型贴图旋转
		public Anim.Config.Vector3 demohero_rotation;
		//Boss贴图摄像机大小
		public float texture_camera_fov;
	}

	[XmlTypeAttribute("worldbossdamagereward")]
	[Serializable]
	public class ConfWorldBossDamageReward
	{
        public long damage;
		public ConfBonus[] bonuses;

		[ID]
		public int id;

		/// <summary>
		/// Both level bounds carry a Min(1) attribute.
		/// </summary>
		[Min(1)]
		public int min_level;
		[Min(1)]
		public int max_level;
	}

	[XmlTypeAttribute("worldbosslevelreward")]
	[Serializable]
	public class ConfWorldBossLevelReward
	{
		//数据对应BOSS等级
		[ID]
		public int level;
		public ConfBonus[] bonuses;
	}

	[XmlTypeAttribute("worldbossrankingreward")]
	[Serializable]
	public class ConfWorldBossRankingReward
	{
		[ID]
		public int id;
		//最小排名
		public int min_rank;
		//奖励
		public ConfBonus[] bonuses;
	}
}
