/*
 * Wedding scene rows read from XML, with their parts. Each scene is keyed by id and references a
 * stage template and an animation template. A scene also sets fixed and extra guest counts with a
 * cost for the extras, a total time, weighted guest bonus entries, host bonuses tiered by
 * contribution, a set of character view ids, and smart guest limits for iOS and Android that
 * default to 0.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("weddingdrawbonus")]
	[Serializable]
	public class ConfWeddingDrawBonus
	{
		/// <summary>
		/// Relative weight of this bonus entry. This class holds no selection logic.
		/// </summary>
		public int weight;
		public ConfBonus bonus;
	}

	[XmlTypeAttribute("weddinghostbonus")]
	[Serializable]
	public class ConfWeddingHostBonus
	{
		public int contribution;
		public ConfBonus[] bonuses;
	}

	[XmlTypeAttribute("weddingviewset")]
	[Serializable]
	public class ConfWeddingViewSet
	{
        /// <summary>
        /// Every view id, whether single or in the arrays, is tagged as pointing into
        /// ConfCharacterView.
        /// </summary>
        [RefID(dict = typeof(ConfCharacterView))]
		public int bridegroom_view_id;
        [RefID(dict = typeof(ConfCharacterView))]
        public int bride_view_id;
        [RefID(dict = typeof(ConfCharacterView))]
        public int[] guest_male_view_ids;
        [RefID(dict = typeof(ConfCharacterView))]
        public int[] guest_female_view_ids;
	}

	[XmlTypeAttribute("weddingscene")]
	[Serializable]
	public class ConfWeddingScene
	{
		[ID]
		public int id;
		public string name;
		//是否进入婚礼阶段
		public bool enter_wedding_stage;

		//舞台配置ID
        [RefID(dict = typeof(Metadata.StageTemplate))]
		public int stageId;

		//情侣动画ID
        [RefID(dict = typeof(Anim.Config.AnimTemplate))]
		public int f_f_animId;

		//男女动作ID
		public int f_m_animId;

		//男男动作ID
		public int m_m_animId;

		//固定宾客
		public int guest_count;
		//特邀人数
		public int extern_guest_count;
		//特邀宾客代价
		public ConfCost extern_guest_cost;


		//婚礼总持续时间
		public int total_time;
		//经验奖励
		public ConfWeddingDrawBonus[] guest_bonuses;
		//主办方奖励
		public ConfWeddingHostBonus[] host_bonuses;

		// 角色配置集合
		public ConfWeddingViewSet views;

		// 婚礼智能分配宾客上限人数 iOS
		public int ios_smart_guest_count = 0;
		// 婚礼智能分配宾客上限人数 Android
		public int android_smart_guest_count = 0;
	}
}
