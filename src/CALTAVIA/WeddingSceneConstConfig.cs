/*
 * Wedding scene constants read from XML: a UI bundle, a summon cooldown that defaults to 10, and
 * an array of gifts. Each gift has a use limit, a cost, a contribution, an action name, an effect
 * and a float time.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("weddinggift")]
	[Serializable]
	public class ConfWeddingGift
	{

		//次数限制
		public int limit_times;
		//代价
		public ConfCost cost;
		//增加婚礼经验
		public int contribution;
		//执行动作
		public string actionName;
		//特效
		public string effect;
		//执行时间
		public float time;
	}

	[XmlTypeAttribute("weddingsceneconst")]
	[Serializable]
	public class ConfWeddingSceneConst
	{
		[Bundle]
		public string ui_bundle;
		public ConfWeddingGift[] gifts;
        public float summon_cd = 10;
	}
}
