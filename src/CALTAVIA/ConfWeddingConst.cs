/*
 * Wedding constants read from XML: a closeness requirement, engagement and divorce costs, two
 * timeouts, a remarriage interval, a matchmaker path-find target, a ring-history size and an array
 * of ceremony kinds.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("weddingconst")]
	[Serializable]
	public class ConfWeddingConst
	{
		/// <summary>
		/// Each ceremony kind has a localized name, a cost, a guest count, per-guest bonuses, a
		/// bonus for the failed case, and a scene reference.
		/// </summary>
		[Serializable]
		[XmlTypeAttribute("weddingceremony")]
		public class ConfWeddingCeremony
		{
			[LocaleAttribute(null)]
			public string name;
			public ConfCost cost;
			public int guest_count;
			public ConfBonus[] guest_bonus;
			/// <summary>
			/// RefID names ConfWeddingScene as the table this id points into.
			/// </summary>
			[RefID(dict = typeof(ConfWeddingScene))]
			public int weddingSceneId;
			public ConfBonus failed_bonus;
		}

		//发起人的亲密度要求
		public int min_closeness;

		//求婚代价
		public ConfCost engage_cost;

		//求婚请求保留时间
		public int engage_timeout;

		//婚礼邀请确认保留时间
		public int wedding_confirm_timeout;

		//婚礼种类
		public ConfWeddingCeremony[] weddingceremonys;

		//离婚代价
		public ConfCost divorcecost;

		//再婚间隔
		public int remarry_interval;

		//红娘NPC
		public ConfPathFind love_npc;

		//情缘悬赏任务页签编号
		public int inamorato_daily_task_tab;
		//结婚戒指经验记录缓存的最大条数
		public int max_ring_exp_history;
	}
}
