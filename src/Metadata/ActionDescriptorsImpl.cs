/*
 * Concrete action descriptors. Each keeps its parameters as public serialized fields and overrides
 * GetSimpleInfo to build a one-line Chinese summary that starts with the "[@layer]" prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using Unique;
using UnityEngine;

namespace Metadata
{
	[Serializable]
	public class RandomDoActionDescriptor : ActionDescriptor
	{
		public float probability = 0;

		public override string GetSimpleInfo()
		{
			return string.Format("[@{0}]概率{1}随机行动", layer, probability);
		}
	}

	[Serializable]
	public class ControlVisibleDescriptor : ActionDescriptor
	{
		public bool visible = false;

		public override string GetSimpleInfo()
		{
			return string.Format("[@{0}]{1}", layer, visible ? "显示" : "隐藏");
		}
	}

	[Serializable]
	public class FinishBattleDescriptor : ActionDescriptor
	{
		public bool fail = false;

		public override string GetSimpleInfo()
		{
			return string.Format("[@{0}]{1}", layer, fail ? "关卡失败" : "关卡胜利");
		}
	}
	
    [Serializable]
    public class ChangeCameraStateDescriptor : ActionDescriptor
    {
        public int state;
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]摄像机切换到状态{1}", layer, state);
        }
    }
	
    [Serializable]
    public class ControlTransformDescriptor : ActionDescriptor
    {
        public bool usePosition = true;
        public bool useOrientation = false;
        public BBVector3 position;
        public BBVector3 orientation;

		public override string GetSimpleInfo()
		{
			// Each part becomes an empty string when its flag is off, so with both flags false the
			// summary is only "[@layer]".
			return string.Format("[@{0}]{1}{2}", layer,
				usePosition ? string.Format("设置位置到{0}", position) : "",
				useOrientation ? string.Format("面向{0}", orientation) : "");
		}
    }

    [Serializable]
    public class ChangeAIStrategyDescriptor : ActionDescriptor
    {
        public bool useTemplate = false;

        /// <summary>
        /// The RefID attribute ties this id to AITemplate entries; useTemplate is not part of the
        /// summary.
        /// </summary>
        [RefID(dict = typeof(AITemplate))]
        public int AI_ID = 0;

		public override string GetSimpleInfo()
		{
			return string.Format("[@{0}]AI切换为{1}", layer, AI_ID);
		}
    }
	
    [Serializable]
    public class ChangeAIStateDescriptor : ActionDescriptor
    {
		public int stateType = 0;

		public override string GetSimpleInfo()
		{
			return string.Format("[@{0}]AI切换到状态{1}", layer, stateType);
		}
	}
	
    [Serializable]
    public class SpawnStageUnitDescriptor : ActionDescriptor
	{
        public List<ObjectMeta>	metaList = new List<ObjectMeta>();
		public bool visible = true;

		public override string GetSimpleInfo()
		{
			// Each entry prints as its metaType directly followed by its id, with entries joined
			// by commas; an empty metaList leaves nothing after the colon.
			return string.Format("[@{0}]生成单位：{1}", layer, string.Join(",", metaList.Select(o => string.Format("{0}{1}", o.metaType, o.id)).ToArray()));
		}
	}
	
    [Serializable]
	public class SpawnHeroDescriptor : ActionDescriptor
	{
		public int index;
		public FFVector3 position;
		public FFVector3 rotation;

		public override string GetSimpleInfo()
		{
			return string.Format("[@{0}] {1}号英雄上场", layer, index);
		}
	}

    [Serializable]
    public class SpawnMonsterDescriptor : ActionDescriptor
	{
		public int				group = -1;
        public bool             useMetadata = false;
        public int				metaId = 0;

        [RefID(dict = typeof(NPCTemplate))]
        public int              templateId = 0;

		public int				areaId;
		public bool				randomPosition = false;
		public int				count;
		public bool				rotatedToLeader = false;
		public bool				visible = true;
		public FFVector3		rotation;

		public override string GetSimpleInfo()
		{
            // The id shown is metaId when useMetadata is set, otherwise templateId. For example,
            // layer 1, area 3, randomPosition false, group 2, templateId 100, count 5 and visible
            // true give "[@1]在区域3中心生成组2配置Id为100的单位5个,出生可见".
            return string.Format("[@{0}]在区域{1}{2}生成组{3}配置Id为{4}的单位{5}个,{6}",
				layer, areaId,randomPosition? "随机位置":"中心" , group,
				useMetadata ? metaId : templateId, count, visible ? "出生可见" : "出生不可见");
		}
	}

    [Serializable]
    public class ShowWarningTipsDescriptor : ActionDescriptor
    {
        public string warningMessage = "ai.Boss_Warning";
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]显示强敌来袭", layer);
        }
    }
	
	[Serializable]
    public class SpawnStageUnitByGroupDescriptor : ActionDescriptor
	{
		[Serializable]
		public class GroupConfig
		{
			public int group;
			public int weight;
		}

		/// <summary>
		/// Defaults to an empty array rather than null, so Sum and Select in GetSimpleInfo work
		/// without a null check and yield a total of 0.
		/// </summary>
		public GroupConfig[] configs = new GroupConfig[0];
		public bool visible = true;

		public override string GetSimpleInfo()
		{
			int totalWeight = configs.Sum(o => o.weight);
			// A percentage is added only when the total weight is positive and the group does not
			// carry all of it, which also avoids dividing by zero. For weights 1 and 3 the total
			// is 4, giving 25% and 75%. A single group of weight 5 matches the total and prints no
			// percentage.
			return string.Format("[@{0}]生成单位：{1}", layer, string.Join(",", configs.Select(o => string.Format("组{0}{1}", o.group, totalWeight > 0 && o.weight != totalWeight ? string.Format("({0}%)", o.weight * 100.0f / totalWeight) : "")).ToArray()));
		}
    }
}
