/*
 * Serializable condition records derived from ConditionDescriptor, each overriding
 * GetSimpleInfo(StageTemplate) to build a Chinese summary. Every summary opens with "不得出现" when
 * the inherited expectResult is false, and with nothing when it is true. Campaign masks are stored
 * as int and cast to EffectTargetType for display. Unit-type lists are rendered as names passed
 * through TrimLeft("UnitType") and joined with "或". GadgetStateDescriptor is the only record that
 * reads the stage argument: it resolves the gadget, then its template, then the state's animation
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using Anim.Config;
using Unique.StageUnits;
using CALTAVIA.Fight;

namespace Metadata
{
    [Serializable]
    public class AnyPlayerInViewFieldDescriptor : ConditionDescriptor
    {
        public override string GetSimpleInfo(StageTemplate stage)
        {
            // Only the leader and non-leader labels are joined here; other unit kinds are not
            // listed.
            return String.Format("{0}{1}看见阵营为{2}的{3}", expectResult ? "" : "不得出现", monster, (EffectTargetType)targetTypes,
                String.Join("或", new string[] { searchForLeader ? "领导" : null, searchForNonLeader ? "跟班" : null }.Where(s => s != null).ToArray()));
        }

        public ObjectData monster = new ObjectData();
        public int targetTypes = (int)EffectTargetType.Enemy;
        public bool searchForLeader = true;
        public bool searchForNonLeader = true;
    }

    [Serializable]
    public class AnyTargetInViewFieldDescriptor : ConditionDescriptor
    {
        public ObjectData target = new ObjectData();
        public List<UnitType> unitTypes = new List<UnitType>();
        public int targetTypes = (int)EffectTargetType.Enemy;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return String.Format("{0}{1}看见阵营为{2}的{3}", expectResult ? "" : "不得出现", target, (EffectTargetType)targetTypes,
                String.Join("或", unitTypes.Select(o => o.ToString().TrimLeft("UnitType")).ToArray()));
        }
    }

    [Serializable]
    public class AnyTargetInSkillRangeDescriptor : ConditionDescriptor
    {
        public ObjectData target = new ObjectData();
        public List<UnitType> unitTypes = new List<UnitType>();
        public int targetTypes = (int)EffectTargetType.Enemy;
        public int skillIndex;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            // The placeholders appear out of order in the text. Target is {1} and the camp is {2},
            // so the text reads as "camp {2}'s {3} within {1}'s skill {4} range", even though the
            // arguments are passed as target, camp, types, index.
            return String.Format("{0}阵营为{2}的{3}在{1}第{4}个技能的攻击范围内", expectResult ? "" : "不得出现", target, (EffectTargetType)targetTypes,
                String.Join("或", unitTypes.Select(o => o.ToString().TrimLeft("UnitType")).ToArray()), skillIndex);
        }
    }

    [Serializable]
    public class NewAnyTargetInSkillRangeDescriptor : ConditionDescriptor
    {
        public ObjectData target = new ObjectData();
        public int skillIndex;
        /// <summary>
        /// Not reflected in the summary.
        /// </summary>
        public AIPickData targets;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}目标在{1}第{2}个技能的攻击范围内", expectResult ? "" : "不得出现", target, skillIndex);
        }
    }

    [Serializable]
    public class OtherTargetTooCloseDescriptor : ConditionDescriptor
    {
        public List<UnitType> unitTypes = new List<UnitType>();
        public int targetTypes = (int)EffectTargetType.Enemy;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return String.Format("{0}过于靠近阵营为{1}的{2}其他目标", expectResult ? "" : "不得出现", (EffectTargetType)targetTypes,
                String.Join("或", unitTypes.Select(o => o.ToString().TrimLeft("UnitType")).ToArray()));
        }
    }

    [Serializable]
    public class TriggerMultiEventFiredDescriptor : ConditionDescriptor
    {
        public List<EventData> events = new List<EventData>();
        public EventResultOp op;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            // Returns a fixed string; events and op are not reflected in the summary.
            return "???[火炬使用]迷之功能，不建议使用";
        }
    }

    [Serializable]
    public class CharacterFSMStateDescriptor : ConditionDescriptor
    {
        [Serializable]
        public class ExtraData
        {
            [RefID(dict = typeof(ConfSkill))]
            public int skillID;
        }

        public ObjectData target = new ObjectData();
        /// <summary>
        /// Printed as a raw int, not as a state name.
        /// </summary>
        public int type;
        /// <summary>
        /// Left null, the summary has no skill suffix; when set, it appends "且释放技能" plus the
        /// skillID.
        /// </summary>
        public ExtraData extraData = null;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            return String.Format("{0}{1}的动作状态机处于{2}状态{3}", expectResult ? "" : "不得出现", target, type, extraData != null ? "且释放技能" + extraData.skillID : "");
        }
    }

    [Serializable]
    public class GadgetStateDescriptor : ConditionDescriptor
    {
        public ObjectData target = new ObjectData();
        public int targetState;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            // Each lookup step short-circuits to null, so a missing stage, gadget, template or
            // state leaves animationName null.
            GadgetTemplate gadgetTemplate = GetGadgetTemplate(stage);
            GadgetTemplate.StateData stateData = gadgetTemplate == null ? null : gadgetTemplate.states.GetItemEx(targetState);
            string animationName = stateData == null? null : stateData.animationName;

            // With animationName null, stateData is concatenated (a null reference adds nothing).
            // "找不到配置" (config not found) is added only when a stage was supplied, so a null stage
            // prints an empty state. When found, the text is the state followed by ":" and the
            // animation name.
            return String.Format("{0}物件{1}的动画处于状态{2}", expectResult ? "" : "不得出现", target,
                animationName == null ?stateData + (stage != null ? "找不到配置" : "") : stateData + ":" + animationName);
        }

        private GadgetTemplate GetGadgetTemplate(StageTemplate stage)
        {
            // A null stage or gadget list means there is nothing to resolve.
            if (stage == null || stage.gadgets == null)
                return null;

            // Matches by target.id. The "as" cast turns a match that is not GadgetMetadata into
            // null, as if nothing were found.
            GadgetMetadata data = stage.gadgets.Find(o => o.id == target.id) as GadgetMetadata;
            if (data == null)
                return null;

            return Config.Get<GadgetTemplate>(data.gadgetTemplateID, true);
        }
    }

}
