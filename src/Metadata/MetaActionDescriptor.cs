/*
 * Serializable configuration records for AI and stage actions, each derived from ActionDescriptor
 * or RandomDoActionDescriptor. Most records also override GetSimpleInfo to build a one-line
 * Chinese summary. The summary starts with the inherited layer value as "[@layer]" and fills
 * String.Format slots from the record's own fields. Where a summary lists optional parts, the code
 * builds a string array with null for each absent part, filters the nulls out with Where, and
 * joins the rest, so disabled or empty parts vanish without leaving separators behind. Records
 * without an override get their summary from ActionDescriptor.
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
    public class SearchPlayerDescriptor : ActionDescriptor
    {
        /// <summary>
        /// Each enabled search flag contributes a label and disabled ones become null. After
        /// filtering, the labels are joined with "或" ("or"); for example, leader and summoned
        /// enabled with non-leader disabled yields "领导或召唤物". If all three flags are false, the join
        /// is empty and nothing appears between "搜寻" and ",cd".
        /// </summary>
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]搜寻{1},cd为{2}", layer, String.Join("或", new string[] { searchForLeader ? "领导" : null,
                searchForNonLeader ? "跟班" : null, searchForSummonedMonster ? "召唤物" : null }.Where(o => o != null).ToArray())
                , searchCooldown
                );
        }

        /// <summary>
        /// Printed after "cd为" in the summary.
        /// </summary>
        public float searchCooldown = 3;
        /// <summary>
        /// Each of the three search flags below adds one label to the summary when true, and all
        /// three default to true.
        /// </summary>
        public bool searchForLeader = true;
        public bool searchForNonLeader = true;
        public bool searchForSummonedMonster = true;
        public int specificHatred;

        public SearchPlayerMode searchMode;
    }

    [Serializable]
    public class SearchTargetDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            // Six positional slots are filled here. Slot {1} is "随机" (random) or "最近" (nearest),
            // chosen by randomSelectTarget. The attribute text is formatted only when attrs has
            // entries and is otherwise empty. The int targetTypes is cast back to EffectTargetType
            // before flag formatting.
            return String.Format("[@{0}]搜寻{1}的{2}的{3}{4},cd为{5}", layer, randomSelectTarget ? "随机" : "最近",
                attrs.Count > 0 ? AIFormatter.FormatCharacterAttribute(attrs) : "",
                AIFormatter.FormatEffectTargetTypeFlag((EffectTargetType)targetTypes),AIFormatter.FormatUnitTypes(unitTypes), searchCooldown);
        }

        public float searchCooldown = 3;
        public bool randomSelectTarget = false; //设置为随机的话， 自己也可以被寻找到
        /// <summary>
        /// Neither this flag nor npcTemplateID is reflected in the summary text.
        /// </summary>
        public bool isSearchNpcTemplateID = false;
        public int npcTemplateID = 0;
        public List<UnitType> unitTypes = new List<UnitType>();
        /// <summary>
        /// Stored as a plain int holding EffectTargetType bits, with the Enemy bit as the default,
        /// and cast back to the enum where it is formatted.
        /// </summary>
        public int targetTypes = (int)EffectTargetType.Enemy;
        public List<CharacterAttribute> attrs = new List<CharacterAttribute>();
        public SearchPlayerMode searchMode = SearchPlayerMode.None;
    }

    [Serializable]
    public class RandomSelectSkillDescriptor : ActionDescriptor
    {
        /// <summary>
        /// When false, the summary omits the skill list, whatever CustomizeSkillIDs holds.
        /// </summary>
        public bool CustomizeList = false;
        /// <summary>
        /// RefID ties each entry to a ConfSkill key.
        /// </summary>
        [RefID(dict = typeof(ConfSkill))]
        public List<int> CustomizeSkillIDs;
        public override string GetSimpleInfo()
        {
            // The array has a single element. It is null when CustomizeList is off or the ID list
            // is null or empty, so the outer join then yields "" and the text reads "从中随机选一个技能".
            // With CustomizeList on and IDs [101, 205], the element is "技能101,205".
            return String.Format("[@{0}]从{1}中随机选一个技能", layer, String.Join("、", new string[] { !CustomizeList || CustomizeSkillIDs == null || CustomizeSkillIDs.Count <= 0 ? null : "技能" + String.Join(",", CustomizeSkillIDs.Select(o => o.ToString()).ToArray()) }.Where(o => o != null).ToArray()));
        }
    }

    [Serializable]
    public class CastSkillDescriptor : ActionDescriptor
    {
        public bool waitSkillEnd = true;
        public override string GetSimpleInfo()
        {
            // An empty string leaves "等待技能结束" (wait for the skill to end); false inserts "不" so
            // the text reads "does not wait".
            return String.Format("[@{0}]释放技能，{1}等待技能结束", layer, waitSkillEnd ? string.Empty: "不");
        }
    }

    [Serializable]
    public class CastHealSkillDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]释放治疗技能", layer);
        }
    }

    [Serializable]
    public class HandleManuallyMoveSkillDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]可手动位移技能", layer);
        }
    }

    [Serializable]
    public class ChangeBuffDescriptor : ActionDescriptor
    {
        public bool useContextTarget;
        [RefID(dict = typeof(ConfBuff))]
        public List<int> addBuffIDs;
        [RefID(dict = typeof(ConfBuff))]
        public List<int> removeBuffIDs;
        public override string GetSimpleInfo()
        {
            // Adds and removes each become a part that is null when their list is null or empty.
            // Present parts are joined with ","; IDs inside a part are joined with "、". For
            // example, add [1, 2] with no removals gives "[@layer]增加buff1、2", and both lists empty
            // leave only "[@layer]".
            return string.Format("[@{0}]{1}", layer, String.Join(",", new string[] { !(addBuffIDs == null || addBuffIDs.Count <= 0) ? "增加buff" + String.Join("、", addBuffIDs.Select(o => o.ToString()).ToArray()) : null,
                !(removeBuffIDs == null || removeBuffIDs.Count <= 0) ? "移除buff" + String.Join("、", removeBuffIDs.Select(o => o.ToString()).ToArray()) : null}.Where(o => o != null).ToArray()));
        }
    }

    [Serializable]
    public class ChangePassiveSkillDescriptor : ActionDescriptor
    {
        /// <summary>
        /// RefID marks both lists as ConfSkill keys.
        /// </summary>
        [RefID(dict = typeof(ConfSkill))]
        public List<int> addPassiveSkillIDs;
        [RefID(dict = typeof(ConfSkill))]
        public List<int> removePassiveSkillIDs;

        /// <summary>
        /// Not reflected in the summary.
        /// </summary>
        public AIPickData pickData;
        public override string GetSimpleInfo()
        {
            // Follows the same null-part pattern as ChangeBuffDescriptor.GetSimpleInfo, with
            // passive skill IDs in place of buff IDs.
            return String.Format("[@{0}]{1}", layer, String.Join(",", new string[] { !(addPassiveSkillIDs == null || addPassiveSkillIDs.Count <= 0) ? "增加被动技能" + String.Join("、", addPassiveSkillIDs.Select(o => o.ToString()).ToArray()) : null,
                !(removePassiveSkillIDs == null || removePassiveSkillIDs.Count <= 0) ? "移除被动技能" + String.Join("、", removePassiveSkillIDs.Select(o => o.ToString()).ToArray()) : null}.Where(o => o != null).ToArray()));
        }
    }

    [Serializable]
    public class SuicideDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]自杀", layer);
        }
    }

    [Serializable]
    public class StartPlayModeDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]开启玩法", layer);
        }
    }

    [Serializable]
    public class StopPlayModeDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]关闭玩法", layer);
        }
    }

    [Serializable]
    public class KillStageUnitsDescriptor : ActionDescriptor
    {
        public AIPickData picker;

        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]击杀单位", layer);
        }
    }

    [Serializable]
    public class ActiveAreaAnimTriggerDescriptor : ActionDescriptor
    {
        public AIPickData picker;
        public bool enable;

        public override string GetSimpleInfo()
        {
            // The enable flag picks between "开启" (turn on) and "关闭" (turn off).
            return String.Format("[@{0}]{1}区域动画触发器", layer, enable ? "开启": "关闭");
        }
    }

    [Serializable]
    public class KillMonsterGroupDescriptor : ActionDescriptor
    {
        public int group;
        public override string GetSimpleInfo()
        {
            // The "[@...]" slot here holds group rather than the inherited layer.
            return String.Format("组[@{0}]自杀", group);
        }
    }

    [Serializable]
    public class KillAllPlayerDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]杀死所有玩家", layer);
        }
    }

    [Serializable]
    public class SpawnRecommendPlayerDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]刷出好友推送英雄", layer);
        }
    }

    [Serializable]
    public class ShowStageProgressDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]显示副本进度", layer);
        }
    }

    [Serializable]
    public class ChangeSceneRenderParamDescriptor : ActionDescriptor
    {
        public int index;

        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]修改场景光照为{1}", layer, index);
        }
    }

    [Serializable]
    public class ChangeStageProgressDescriptor : ActionDescriptor
    {
        public int progress;
        public override string GetSimpleInfo()
        {
            // A "%" is appended after the value, so progress is shown as a percentage.
            return String.Format("[@{0}]设置副本进度{1}%", layer, progress);
        }
    }

    [Serializable]
    public class ChangeStageIndicatorDescriptor : ActionDescriptor
    {
        public int index;

        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]场景指示器指示目标到{1}", layer, index);
        }
    }

    [Serializable]
    public class IdleDescriptor : ActionDescriptor
    {
        public bool useTemplate;
        public float time;
        public float randomTime;
        public bool faceToTarget;

        /// <summary>
        /// The time range and the facing choice fill slots {1} and {2}.
        /// </summary>
        public override string GetSimpleInfo()
        {
            // With useTemplate, only randomTime is printed, as an extra on top of the template's
            // seconds. Otherwise the range runs from time to time + randomTime; for example, time
            // 2 and randomTime 1.5 give "2~3.5秒".
            return String.Format("[@{0}]休闲{1}{2}", layer, useTemplate ? string.Format("模板配置的秒数~+{0}秒", randomTime) :
                string.Format("{0}~{1}秒", time, time + randomTime), faceToTarget ? "且朝向目标" : "朝向不变");
        }
    }

    [Serializable]
    public class IdleMoveShowStealerUnitDescriptor : ActionDescriptor
    {
        public bool useTemplate;
        public float time;
        public float randomTime;
        /// <summary>
        /// Treated as a fraction: the summary multiplies it by 100 to print a percentage.
        /// </summary>
        public float moveProbability;
        public bool faceToTarget;

        public override string GetSimpleInfo()
        {
            // Timing text is built the same way as in IdleDescriptor. A nonzero moveProbability
            // appends a clause; for example, 0.25 prints "25%" ("moves with 25% probability even
            // if already visible"). A value of 0 adds nothing.
            return String.Format("[@{0}]移动到玩家可视随机位置{1},{2}{3}", layer, useTemplate ? string.Format("模板配置的秒数~+{0}秒", randomTime) :
                string.Format("{0}~{1}秒", time, time + randomTime), faceToTarget ? "等待时朝向目标" : "等待时朝向不变", moveProbability != 0 ? string.Format("，即使已经可视，也有{0}%概率移动", moveProbability * 100) : "");
        }
    }
	
    [Serializable]
    public class SelectSkillDescriptor : ActionDescriptor
    {
        public int skillIndex;

        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]选择技能{1}", layer, skillIndex);
        }
    }

    [Serializable]
    public class MoveDescriptor : ActionDescriptor
    {
        public RandomSingle time = new RandomSingle();

        public override string GetSimpleInfo()
        {
            // The time text comes from RandomSingle.Format rather than a raw number.
            return String.Format("[@{0}]向当前朝向移动{1}秒", layer, time.Format());
        }
    }

    /// <summary>
    /// Fields only; without an override, the summary comes from ActionDescriptor.
    /// </summary>
    [Serializable]
    public class MoveToCharacterDescriptor : ActionDescriptor
    {
        public StopCondition stopCondition;
        public float stopDistance = 1;
    }

    [Serializable]
    public class MoveByIndicatorDescriptor : ActionDescriptor
    {
        public int startIndex;
    }

    public class MoveToIndicatorDescriptor : ActionDescriptor
    {
        public int toIndex;
    }

    [Serializable]
    public class MoveToPositionDescriptor : ActionDescriptor
    {
        public BBVector3 position;
        public bool bezierMove;
        public FFVector3[] controlPoints;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool addCurrentPosToControlPoint = true;
    }

    [Serializable]
    public class RandomMoveDescriptor : ActionDescriptor
    {
        public RandomSingle time = new RandomSingle();
    }

    /// <summary>
    /// Derives from RandomDoActionDescriptor rather than directly from ActionDescriptor.
    /// </summary>
    [Serializable]
    public class RandomMoveTowardUnitDescriptor : RandomDoActionDescriptor
    {
        public Range angel = new Range();
        public RandomSingle time = new RandomSingle();
    }

    [Serializable]
    public class RotateDescriptor : ActionDescriptor
    {
        public RandomSingle time = new RandomSingle();
        public RandomSingle angle = new RandomSingle();
    }

    [Serializable]
    public class RotateToCharacterDescriptor : ActionDescriptor
    {
        public bool rotateToLeader;
        public RandomSingle time = new RandomSingle();
    }

    [Serializable]
    public class RotateToCharacterDurationDescriptor : ActionDescriptor
    {
        public RandomSingle time = new RandomSingle();
        public RandomSingle speed = new RandomSingle();
    }

    [Serializable]
    public class RotateToPositionDescriptor : ActionDescriptor
    {
        public FFVector3 position;
        /// <summary>
        /// Flags whether position is taken in self space.
        /// </summary>
        public bool selfSpace;
        public RandomSingle time = new RandomSingle();
    }

    [Serializable]
    public class BackToBirthPointDescriptor : ActionDescriptor
    {
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]回到出生点", layer);
        }
    }

    [Serializable]
    public class GadgetChangeStateDescriptor : ActionDescriptor
    {
        public int targetState;
        public int gadgetTemplateID;

        public override string GetSimpleInfo()
        {
            // Prints the gadget template ID first and the target state second.
            return String.Format("[@{0}]小物件{1}切换为状态{2}", layer, gadgetTemplateID, targetState);
        }
    }

    [Serializable]
    public class GadgetChangeStateByDirectionDescriptor : ActionDescriptor
    {
        public int gadgetTemplateID;
        public bool forward = true;
    }

    [Serializable]
    public class GadgetEnableChangeDescriptor : ActionDescriptor
    {
        public int gadgetTemplateID;
        public bool enable = true;
    }

    [Serializable]
    public class PlayActionDescriptor : ActionDescriptor
    {
        public string actionName;
        public float time;
    }

    [Serializable]
    public class PlayCutSceneAnimDescriptor : ActionDescriptor
    {
        /// <summary>
        /// RefID makes id a key into AnimTemplate.
        /// </summary>
        [RefID(dict = typeof(AnimTemplate))]
        public int id;
        public bool waitAnimEnd = true;
        public List<ObjectData> other_units = null;
        public override string GetSimpleInfo()
        {
            // waitAnimEnd chooses between "and wait for the animation to end" and "and keep
            // playing".
            return String.Format("[@{0}]播放动画{1}{2}", layer, id, waitAnimEnd ? "并等待动画结束" : "并同时游戏");
        }
    }

    [Serializable]
    public class ChangeAnimationStateDescriptor : ActionDescriptor
    {
        [RefID(dict = typeof(AnimTemplate))]
        public int id;
        public string message;
        public override string GetSimpleInfo()
        {
            // message is printed as the name of the state to jump to.
            return string.Format("[@{0}]跳转动画{1}到{2}状态", layer, id, message);
        }
    }

    [Serializable]
    public class FinishStageMissionDescriptor : ActionDescriptor
    {
        public int id;
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]结束id为{1}的战斗内任务", layer, id);
        }
    }

    [Serializable]
    public class PlayMovieDescriptor : ActionDescriptor
    {
        /// <summary>
        /// Bundle marks the path as an asset bundle reference.
        /// </summary>
        [Bundle]
        public string moviePath;
        public bool enableSubtitle = true;
        public bool waitAnimEnd = true;
    }

    [Serializable]
    public class PostStageAudioEventDescriptor : ActionDescriptor
    {
        public StageAudioEvent audioEvent;
        public string param1;
        public string param2;
    }

    [Serializable]
    public class StopCutSceneAnimDescriptor : ActionDescriptor
    {
        [RefID(dict = typeof(AnimTemplate))]
        public int id;
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]停止动画{1}", layer, id);
        }
    }

    [Serializable]
    public class DoTriggerTutorialDescriptor : ActionDescriptor
    {
        [RefID(dict = typeof(ConfTutorial))]
        public int id;
        /// <summary>
        /// Not reflected in the summary.
        /// </summary>
        public bool waitEnd = false;

        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]触发教程{1}", layer, id);
        }
    }

    [Serializable]
    public class ShowDialogueDescriptor : ActionDescriptor
    {
        /// <summary>
        /// One weighted dialogue option, used by randomDialogues.
        /// </summary>
        public class RandomDialogueData
        {
            [RefID(dict = typeof(ConfDialogue))]
            public int dialogueID;
            public float weight;
        }

        [RefID(dict = typeof(ConfDialogue))]
        public int dialogueID;
        /// <summary>
        /// The summary prints only dialogueID, whether or not random dialogues are enabled.
        /// </summary>
        public bool useRandomDialogue = false;
        public RandomDialogueData[] randomDialogues = null;
        public bool waitEnd = false;
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]显示对话{1}{2}", layer, dialogueID, waitEnd ? "并等待对话结束" : "并继续游戏");
        }
    }

    [Serializable]
    public class ChangeFootStepEventDescriptor : ActionDescriptor
    {
        public string eventName;
        public bool useTemplate;
    }

    [Serializable]
    public class ChangeCharacterDataDescriptor : ActionDescriptor
    {
        /// <summary>
        /// Members take implicit values from 0 (MoveSpeed) to 14 (FootGFXEnable) in declaration
        /// order, so inserting or reordering members shifts the numbers of every later member.
        /// </summary>
        public enum CharacterDataType
        {
            MoveSpeed,
            Camp,
            MoveAction,
            ViewFieldRadius,
            ViewFieldDegree,
            StandAction,
            IgnoreCollider,
            HasGravity,
            IgnoreDynamicObject,
            HitWithOthers,
            NeverDie,
            Targetable,
            NotDamageable,
            DamageAnimation,
            FootGFXEnable,
        }
        public CharacterDataType characterDataType;
        /// <summary>
        /// The float, string and bool slots sit side by side, one of each type.
        /// </summary>
        public float value_float = 0;
        public string value_string;
        public bool value_bool;
        public bool useTemplate;
    }

    public class GetCharacterDataDescriptor : ActionDescriptor
    {
        public CharacterDataMask characterData;
        public string bbDataName;
        public AITargetData target = new AITargetData();
    }

    [Serializable]
    public class ChangeBlackBoardDataDescriptor : ActionDescriptor
    {
        //如果变量已存在则修改其对应的值
        //否则新增一个变量
        public string dataName = string.Empty;
        //TargetInViewField:0:100              //目标0和目标100有镜头接触则置1
        public string expression = string.Empty;
    }

    [Serializable]
    public class SelectTargetDescriptor : ActionDescriptor
    {
        public AITargetData target = new AITargetData();
    }

    [Serializable]
    public class LoadPassengerDescriptor : ActionDescriptor
    {
        public bool passengerCanMove;
        public bool load = true;
        public List<UnitType> types = new List<UnitType>();
    }

    [Serializable]
    public class GetRandomPostionAroundTargetDescriptor : ActionDescriptor
    {
        public string blackBoardDataName;
        public float radius;
    }

    [Serializable]
    public class GetVector3DistanceDescriptor : ActionDescriptor
    {
        public BBVector3 position1;
        public BBVector3 position2;
        public string distanceDataName;
    }

    [Serializable]
    public class IncreaseCountdownDescriptor : ActionDescriptor
    {
        /// <summary>
        /// The summary wording covers both increase and decrease, so the value may carry either
        /// sign.
        /// </summary>
        public float time;
        public override string GetSimpleInfo()
        {
            return String.Format("[@{0}]增加(减少)倒计时{1}s", layer, time);
        }
    }

    [Serializable]
    public class ChangeWaveDescriptor : ActionDescriptor
    {
        public string desc = "";
        public BBInt current;
        public BBInt total;
        public override string GetSimpleInfo()
        {
            // current and total are inserted through their own string conversion, separated by
            // "/".
            return string.Format("[@{0}]{1}{2}/{3}", layer,desc,current,total);
        }
       
    }

    [Serializable]
    public class IncreaseWaveDescriptor : ActionDescriptor
    {
        /// <summary>
        /// Signed, matching the "增加(减少)" wording; the default is 0.
        /// </summary>
        public int increment = 0;
        public string desc = "";
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]增加(减少)当前{1}{2}", layer, desc, increment);
        }
    }

    [Serializable]
    public class ShowWordsDescriptor : ActionDescriptor
    {
        /// <summary>
        /// Locale marks the text as localized content.
        /// </summary>
        [Locale]
        public string words;
        public float time;
        public Color topColor = new Color(255, 242, 73, 255);
        public Color bottomColor = new Color(254, 76, 36, 255);
        public override string GetSimpleInfo()
        {
            return string.Format("[@{0}]显示文字{1}持续{2}秒", layer, words,time);
        }
    }
}
