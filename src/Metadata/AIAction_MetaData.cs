/*
 * Defines serializable data records for stage logic. There are three kinds: condition descriptors,
 * small value types, and stage unit metadata. Each condition descriptor holds a few parameters and
 * overrides GetSimpleInfo to build a one-line readable summary. None of these overrides use their
 * StageTemplate argument, and most of them prefix a negating phrase when the inherited
 * expectResult is false. Each stage unit metadata class overrides CreateInstance to return a fresh
 * object of its own type. It overrides Clone to call base.Clone, cast the result back, and then
 * replace or copy its own fields. GetTemplate looks up a config template by the class's stored
 * template ID, and ToObjectType reports the unit's enum category.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using Metadata;
using LitJson;

namespace Metadata
{
    #region 条件

    #region 怪物信息

    /// <summary>
    /// Condition on the monsters of group groupID. dead_alive chooses dead (true) or alive, and
    /// all_any chooses every member of the group (true) or any one of them.
    /// </summary>
    [Serializable]
    public class GroupMonsterStateDescriptor : ConditionDescriptor
    {
        public int groupID;
        public bool dead_alive = true;
        public bool all_any = true;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}组{2}怪物{3}", expectResult ? "" : "不得出现", all_any ? "全部" : "任何", groupID, dead_alive ? "死亡" : "生存");
        }
    }

    /// <summary>
    /// Same layout as the group state condition, but it tests disappearance: isDisappear chooses
    /// disappeared (true) or still present.
    /// </summary>
    [Serializable]
    public class GroupMonsterDisappearDescriptor : ConditionDescriptor
    {
        public int groupID;
        public bool isDisappear = true;
        public bool all_any = true;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}组{2}怪物{3}", expectResult ? "" : "不得出现", all_any ? "全部" : "任何", groupID, isDisappear ? "消失" : "未消失");
        }
    }

    [Serializable]
    public class MonsterDeadCountDescriptor : ConditionDescriptor
    {
        public int count;
        /// <summary>
        /// Unlike most descriptors here, expectResult does not add a negation; it swaps the
        /// comparison word. For example, expectResult false with count 5 reads as fewer than 5
        /// deaths.
        /// </summary>
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("怪物死亡{0}{1}", expectResult ? "超过" : "少于", count);
        }
    }

    [Serializable]
    public class MonsterStateDescriptor : ConditionDescriptor
    {
        public int characterID;
        public bool dead_alive = true;
        public int templateID;
        /// <summary>
        /// templateID and useTemplate are carried as data only; the summary below names characterID
        /// alone.
        /// </summary>
        public bool useTemplate = false;
        /// <summary>
        /// When dead_alive is false, the summary describes the monster as born rather than alive.
        /// </summary>
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}怪物{1}{2}", expectResult ? "" : "不得出现", characterID, dead_alive ? "死亡" : "出生");
        }
    }

    [Serializable]
    public class ReceiveDamageDescriptor : ConditionDescriptor
    {
        public ObjectData subject = new ObjectData();
        /// <summary>
        /// Defaults to one hit, so a freshly created condition asks for a single instance of
        /// damage.
        /// </summary>
        public int count = 1;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}收到{2}次伤害", expectResult ? "" : "不得出现", subject, count);
        }
    }

    [Serializable]
    public class ReceiveDamageFromPlayerDescriptor : ConditionDescriptor
    {
        public ObjectData subject = new ObjectData();
        public bool fromLeader = true;
        public bool fromNonLeader = true;
        public bool watchNearbyPartner = false;
        /// <summary>
        /// The damage sources come from filtering null labels out of a two-element array. Both
        /// flags true joins two labels with a separator, one flag gives a single label, and both
        /// false leaves that part of the text empty.
        /// </summary>
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}{2}受到{3}的伤害", expectResult ? "" : "不得出现", subject, watchNearbyPartner ? "或者周围的伙伴" : "" , string.Join("或", (new string[] { fromLeader ? "领导" : null, fromNonLeader ? "跟班" : null }).Where(s => s != null).ToArray()) ); 
        }
    }


    [Serializable]
    public class BirthPointDistanceExceedDescriptor : ConditionDescriptor
    {
        public float distance;
        public ObjectData subject = new ObjectData();
        /// <summary>
        /// When true, the summary prints a fixed label in place of the numeric distance field.
        /// </summary>
        public bool useNPCAttributeData = true;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}离出生点大于{2}", expectResult ? "" : "不得出现", subject, useNPCAttributeData ? "追击距离" : distance.ToString());
        }
    }
    #endregion

    #region 玩家信息
    /// <summary>
    /// One attribute test entry; CharacterDataDescriptor renders a list of these through its
    /// formatter.
    /// </summary>
    [Serializable]
    public class CharacterAttribute
    {
        public int characterDataMask;
        public bool useCustomData;
        public int op;
        public float value = 0;
    }

    [Serializable]
    public class CharacterDataDescriptor : ConditionDescriptor
    {
        /// <summary>
        /// This uses a different object-data type from the ObjectData subjects used by the other
        /// descriptors.
        /// </summary>
        public CALTAVIA.BBObjectData subject = new CALTAVIA.BBObjectData();
        public List<CharacterAttribute> attrs = new List<CharacterAttribute>();
         
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}的{2}", expectResult ? "" : "不得出现", subject, CALTAVIA.Fight.AIFormatter.FormatCharacterAttribute(attrs));
        }
    }

    /// <summary>
    /// 检查黑板变量是否满足条件
    /// </summary>
    [Serializable]
    public class BlackBoardDataDescriptor : ConditionDescriptor
    {
        /// <summary>
        /// The summary is this expression returned unchanged, so a null expression yields a null
        /// summary.
        /// </summary>
        public string expression;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return expression;
        }
    }

    [Serializable]
    public class CharacterBuffDescriptor : ConditionDescriptor
    {
        public ObjectData subject = new ObjectData();
        public bool has;
        /// <summary>
        /// The RefID attribute names the buff config type that this ID points into.
        /// </summary>
        [CALTAVIA.RefID(dict = typeof(CALTAVIA.ConfBuff))]
        public int buffID;
        /// <summary>
        /// factor and remainder are stored with the condition but are not shown in the summary.
        /// </summary>
        public int factor;
        public int remainder;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}{2}buff{3}", expectResult ? "" : "不得出现", subject, has ? "有" : "没有", buffID);
        }
    }

    #endregion

    #region 玩家和NPC交互
    [Serializable]
    public class OnInteractDescriptor : ConditionDescriptor
    {
        public ObjectData interactTarget = new ObjectData();
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}玩家与{1}交互", expectResult ? "" : "不得出现", interactTarget);
        }
    }
    #endregion

    #region 时间
    [Serializable]
    public class OnTimerDescriptor : ConditionDescriptor
    {
        /// <summary>
        /// time is shown in seconds; useTemplate is not reflected in the summary.
        /// </summary>
        public bool useTemplate = false;
        public float time;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}等待时间达到{1}秒", expectResult ? "" : "不得出现", time);
        }
    }
    #endregion

    #region 位置
    [Serializable]
    public class OnPositionDescriptor : ConditionDescriptor
    {
        public ObjectData subject = new ObjectData();
        /// <summary>
        /// center may be null, and the summary then prints 0 for it. Here expectResult chooses
        /// inside versus outside, not a negating prefix.
        /// </summary>
        public CALTAVIA.BBVector3 center;
        public float radius;
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("是否在圆心{0}半径{1}{2}", center != null ? center.ToString() : "0", radius, expectResult ? "内" : "外");
        }
    }
    #endregion
    #region 任务
    [Serializable]
    public class IsTaskFinishedDescriptor : ConditionDescriptor
    {
        [CALTAVIA.RefID(dict = typeof(CALTAVIA.ConfTask))]
        public int taskID;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}任务{1}已完成", expectResult ? "" : "不得出现", taskID);
        }
    }
    #endregion

    #region 副本
    [Serializable]
    public class IsDungeonFinishedDescriptor : ConditionDescriptor
    {
        [CALTAVIA.RefID(dict = typeof(CALTAVIA.ConfDungeon))]
        public int dungeonID;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}关卡{1}已完成", expectResult ? "" : "不得出现", dungeonID);
        }
    }
    #endregion

    #region 通用舞台事件系统
    [Serializable]
    public class OnRecieveStageEventDescriptor : ConditionDescriptor
    {
        /// <summary>
        /// Optional extra parameters for an event condition; the unitID field is the only one here.
        /// </summary>
        [Serializable]
        public class StageEventConditionExtraData
        {
            // 克隆时会用到无参数构造函数，
            // 没有参数就不写构造函数了
            public int unitID;
        }
        public StageEventType eventType;
        /// <summary>
        /// Left null unless the event needs extra data; the summary shows only eventType.
        /// </summary>
        public StageEventConditionExtraData extraData = null;        // 可以将多种条件合并成一个，所以使用多个可选字段

        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("{0}{1}事件", expectResult ? "" : "不得出现", eventType.ToString());
        }
    }
    #endregion

    #region 区域相关
    [Serializable]
    public class OnAreaDescriptor : ConditionDescriptor
    {
        public ObjectData areaObject = new ObjectData();
        public bool includeLeaderHero = false;
        public bool includePartners = false;
        public Area_Any_Or_All any_or_all = Area_Any_Or_All.Any;
        public Area_In_Or_Out in_or_out = Area_In_Or_Out.In;
        /// <summary>
        /// Objects tested against the area; combined with any_or_all to decide whether one or all
        /// of them must match.
        /// </summary>
        public List<ObjectData> targets = new List<ObjectData> ();

        public override string GetSimpleInfo(StageTemplate stage)
        {
            // Each target is turned into its string form first, so an empty list yields an empty
            // name part in the summary.
            string[] rs = (from o in targets select o.ToString()).ToArray();
            // For example, targets A and B with Any join as A or B followed by a one-of suffix,
            // while All joins them with an and-separator and an all suffix. in_or_out chooses the
            // enter or leave wording.
            return string.Format("{0}{1}{2}区域{3}"
                , expectResult ? "" : "不得出现"
                , any_or_all == Area_Any_Or_All.Any ? string.Join("或", rs) + "之一" : string.Join("与", rs) + "全部"
                , in_or_out == Area_In_Or_Out.In ? "进入" : "离开"
                , areaObject
                );
        }
    }
    #endregion
    #region 推送相关
    [Serializable]
    public class HasRecommendPlayerDescriptor: ConditionDescriptor
    {
        /// <summary>
        /// Returns fixed text regardless of expectResult.
        /// </summary>
        public override string GetSimpleInfo(StageTemplate stage)
        {
            return string.Format("是否有好友推送");
        }
    }
    #endregion
    #region 交互对话相关
    [Serializable]
    public class OnDialogChooseDescriptor : ConditionDescriptor
    {
        /// <summary>
        /// dlgId and isFriend are stored with the condition; the summary mentions only the expected
        /// choice index.
        /// </summary>
        public int dlgId = 0;
        public int exceptChooseIndex = 0;
        public bool isFriend = false;

        public override string GetSimpleInfo(StageTemplate stage)
        {
            // The index is printed as stored, with no offset applied.
            return string.Format("弹出的选择对话框是否选中了{0}项", exceptChooseIndex);
        }
    }
    #endregion
    #region 距离相关
    [Serializable]
    public class OnDistanceExceedDescriptor : ConditionDescriptor
    {
        public ObjectData monster = new ObjectData();
        public float distance = 0;
        public bool master = false;
        /// <summary>
        /// givenUnit chooses between the single monster field and the unitTypes list as the source
        /// of the measured unit.
        /// </summary>
        public bool givenUnit = true;        // 是否指定怪物，如果指定怪物，使用monster变量，否则使用unitTypes变量
        public CALTAVIA.BBObjectData target = null;

        // 如果该值不为空，上面的monster  棱形怪不为空，系统自动选择最近的该类型的怪物
        public List<Unique.StageUnits.UnitType> unitTypes = null;

        public Area_Any_Or_All any_or_all = Area_Any_Or_All.Any;
        /// <summary>
        /// Only values 0, 1 and 2 are described; the default 2 checks whether any distance is
        /// greater.
        /// </summary>
        public int targetTypes = 2;     // 0: 检查是否小于distance  1：检查是否全都大于distance  2: 检测是否有大于
        
        public override string GetSimpleInfo(StageTemplate stage)
        {
            // The summary ignores givenUnit, unitTypes, any_or_all and targetTypes. A null target
            // formats as empty text, because string.Format treats null arguments as empty.
            return string.Format("{0}{1}与{2}的距离超过{3}", expectResult ? "" : "不得出现", monster, target, distance);
        }
    }
    #endregion
    #region 玩家和队员战斗状态相关

    [Serializable]
    public class OnHostPlayerInFightingDescriptor : ConditionDescriptor
    {
        public override string GetSimpleInfo(StageTemplate stage)
        {
            // expectResult chooses between in-fight and not-in-fight wording instead of adding a
            // negating prefix.
            return string.Format("玩家处于与{0}", expectResult ? "战斗中" : "非战斗中"); ;
        }
    }
    #endregion

    #region 玩家生存状态相关

    [Serializable]
    public class ConditionHostPlayerDeadDescriptor : ConditionDescriptor
    {
        public override string GetSimpleInfo(StageTemplate stage)
        {
            // expectResult chooses between dead and not-dead wording.
            return string.Format("玩家处于{0}", expectResult ? "死亡" : "非死亡"); ;
        }
    }
    #endregion
    #endregion

    #region 范围数值定义
    [Serializable]
    public class RandomSingle
    {
        public float value;
        public float randomValue;

        /// <summary>
        /// Renders the closed span from value to value plus randomValue; value 2 with randomValue 3
        /// gives 2~5. A negative randomValue would print an upper bound below the lower one.
        /// </summary>
        public string Format()
        {
            return string.Format("{0}~{1}", value, value + randomValue);
        }
    }

    /// <summary>
    /// Plain pair of bounds; nothing here enforces min &lt;= max.
    /// </summary>
    [Serializable]
    public class Range
    {
        public float min;
        public float max;
    }
    #endregion
    #region 动画相关结构定义

    [Serializable]
    [XmlType("aitarget")]
    public class AITargetData
    {
        public ObjectData target;
        public bool master;
        public bool useContext = true;
        /// <summary>
        /// Defaults to no filtering strategy.
        /// </summary>
        public TargetFilterStrategy filterStrategy = TargetFilterStrategy.None;
    }
    #endregion

    #region 关卡元数据定义

    /// <summary>
    /// 区域单位元数据
    /// </summary>
    [Serializable]
    public class AreaUnitMetadata : StageUnitMetadata
    {
        public ShapeMetadata shape;

        [CALTAVIA.RefID(dict = typeof(AreaUnitTemplate))]
        public int areaUnitTemplateID;
        public CALTAVIA.FFVector3 scale;
        public bool hideInAndroid;

        /// <summary>
        /// The shape field is replaced with shape.Clone(), so the copy gets the clone's result
        /// rather than the source's reference. A null shape throws here.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            AreaUnitMetadata meta = base.Clone() as AreaUnitMetadata;
            meta.shape = shape.Clone();
            return meta;
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            // Looks up the area template by areaUnitTemplateID from config.
            return CALTAVIA.Config.Get<AreaUnitTemplate>(areaUnitTemplateID, true);
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new AreaUnitMetadata();
        }

        public override string[] GetDisplayInfo()
        {
            // Display row holds the unit id and the shape type's class name.
            return new string[] { id.ToString(), typeof(ShapeMetadata).Name };
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeArea;
        }
    }

    [Serializable]
    public class CameraPose
    {
        // Which parts of a pose SmartCamera.SetCameraPose applies; both masks share one int.
        public enum TransformMask { POSITION = 1, ROTATION = 2, DISTANCE = 4, HARD_FOLLOW = 8 }
        public enum AttributeMask { FOV = 16, FAR = 32, NEAR = 64 }

        public bool followTarget = false;
        public bool lookAtTarget = false;

        public CALTAVIA.FFVector3 position;
        public CALTAVIA.FFQuaternion orientation;

        public float distance;
        public float near;
        public float far;
        public float fov;

        /// <summary>
        /// Assigns every field of this pose onto target, overwriting what target held; target must
        /// not be null.
        /// </summary>
        public void CopyTo(CameraPose target)
        {
            target.position = position;
            target.orientation = orientation;

            target.distance = distance;
            target.near = near;
            target.far = far;
            target.fov = fov;

            target.followTarget = followTarget;
            target.lookAtTarget = lookAtTarget;
        }
    }

    [Serializable]
    public class CameraAreaUnitMetadata : StageUnitMetadata
    {
        public int state = 1;

        /// <summary>
        /// The initial capacity of 2 is only a hint; the list can grow beyond it.
        /// </summary>
        public List<CameraPose> poses = new List<CameraPose>(2);
        public bool checkSceneCollision = false;
        public ShapeMetadata shape;

        public int priority;
        public int mask;

        [CALTAVIA.RefID(dict = typeof(CameraAreaUnitTemplate))]
        public int cameraAreaUnitTemplateID;

        public CALTAVIA.FFVector3 scale;

        // 游戏中是否实时覆盖摄像机剪切距离
        public bool overrideCameraCutPlane = false; 
        /// <summary>
        /// Only meaningful when overrideCameraCutPlane is true.
        /// </summary>
        public float cameraCutPlaneDistance; 

        [Serializable]
        public class ExtraData
        {
            public CALTAVIA.FFVector3 startPoint;
            // 回到中心点的插值时间
            public float smoothTime;
        }

        /// <summary>
        /// Null unless extra data is set; Clone does not touch this field.
        /// </summary>
        public ExtraData extraData = null;

        /// <summary>
        /// Clones shape, then appends this unit's CameraPose objects to the copy's list. The
        /// entries are references, so the copy and the source share the same pose instances;
        /// CameraPose.CopyTo exists for copying pose values instead.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            CameraAreaUnitMetadata meta = base.Clone() as CameraAreaUnitMetadata;
            meta.shape = shape.Clone();
            meta.poses.AddRange(poses);
            return meta;
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<CameraAreaUnitTemplate>(cameraAreaUnitTemplateID, true);
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new CameraAreaUnitMetadata();
        }

        public override string[] GetDisplayInfo()
        {
            // Display row holds the unit id and a fixed type label.
            return new string[] { id.ToString(), "CameraAreaUnit" };
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeCameraArea;
        }
    }

    [Serializable]
    public class GadgetMetadata : StageUnitMetadata
    {
        [CALTAVIA.RefID(dict = typeof(GadgetTemplate))]
        public int gadgetTemplateID;

        /// <summary>
        /// Defaults to 1, meaning no scaling.
        /// </summary>
        public float scale = 1f;

        public int startStateIndex = 0;

        /// <summary>
        /// Only the template ID is reassigned explicitly after the base clone; scale and
        /// startStateIndex are not touched here.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            GadgetMetadata meta = base.Clone() as GadgetMetadata;
            meta.gadgetTemplateID = gadgetTemplateID;
            return meta;
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new GadgetMetadata();
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<GadgetTemplate>(gadgetTemplateID, true);
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeGadget;
        }
    }

    /// <summary>
    /// 怪物出生点元信息
    /// </summary>
    [Serializable]
    public class MonsterBirthPointMetadata : StageUnitMetadata
    {
        [CALTAVIA.RefID(dict = typeof(MonsterBirthPointTemplate))]
        public int monsterBirthPointTemplateID;

        public override StageUnitMetadata Clone()
        {
            // Reassigns the template ID on the cast copy; a failed as-cast would make this line
            // throw.
            MonsterBirthPointMetadata meta = base.Clone() as MonsterBirthPointMetadata;
            meta.monsterBirthPointTemplateID = monsterBirthPointTemplateID;
            return meta;
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new MonsterBirthPointMetadata();
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<MonsterBirthPointTemplate>(monsterBirthPointTemplateID, true);
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeMonsterBirthPoint;
        }
    }


    /// <summary>
    /// 怪物组出生点元信息
    /// </summary>
    [Serializable]
    public class MonsterGroupBirthPointMetadata : StageUnitMetadata
    {
        [CALTAVIA.RefID(dict = typeof(MonsterGroupBirthPointTemplate))]
        public int monsterGroupBirthPointTemplateID;

        public CALTAVIA.FFVector2 areaHalfSize;
        public float areaYAxisAngel;
        /// <summary>
        /// Defaults to 6 when no value is set.
        /// </summary>
        public float offset = 6f;

        // 怪物出生位置类型
        public BirthPositionType positionType;


        // 是否循环利用
        public bool recycle = false;
        /// <summary>
        /// maxRecycleTimes and recycleEscape are tied to recycle, which defaults to false.
        /// </summary>
        public int maxRecycleTimes;
        public float recycleEscape;
        public bool towardsToLeader = true;

        /// <summary>
        /// 出现的怪物要不要统一AI (0全部随机， > 0指定AI， < 0按照monsterid模而已AI
        /// 1.1之前存的西南角第一位是1是没有对应的ai的  0 和-1一样 都是随机的  1.1后面大关卡里面的数值对应着：怪物，然后是AI，比如 -29表示武士，火系，逃跑
        /// </summary>
        public int overrideAI = 0;

        /// <summary>
        /// Copies the template ID, area half-size and Y-axis angle explicitly after the base clone;
        /// offset, positionType, the recycle fields and overrideAI are not reassigned here.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            MonsterGroupBirthPointMetadata meta = base.Clone() as MonsterGroupBirthPointMetadata;
            meta.monsterGroupBirthPointTemplateID = monsterGroupBirthPointTemplateID;
            meta.areaHalfSize = areaHalfSize;
            meta.areaYAxisAngel = areaYAxisAngel;
            return meta;
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new MonsterGroupBirthPointMetadata();
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<MonsterGroupBirthPointTemplate>(monsterGroupBirthPointTemplateID, true);
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeMonsterGroupBirthPoint;
        }
    }

    /// <summary>
    /// NPC出生点元信息
    /// </summary>
    [Serializable]
    public class NormalMonsterMetadata : StageUnitMetadata
    {
        [CALTAVIA.RefID(dict = typeof(NPCTemplate))]
        public int monsterTemplateID;

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool showInLowDevice = true;

        /// <summary>
        /// 重写怪物模板中的ID
        /// </summary>
        [CALTAVIA.Optional]
        [CALTAVIA.RefID(dict = typeof(AITemplate))]
        public int overrideAI=0;

        /// <summary>
        /// 重写怪物等级
        /// </summary>
        public int overrideLevel=0;

        /// <summary>
        /// Only monsterTemplateID is copied explicitly; the override fields are not reassigned
        /// here.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            NormalMonsterMetadata meta = base.Clone() as NormalMonsterMetadata;
            meta.monsterTemplateID = monsterTemplateID;
            return meta;
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new NormalMonsterMetadata();
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<NPCTemplate>(monsterTemplateID, true);
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeMonster;
        }
    }

    /// <summary>
    /// 载具元信息
    /// 现在暂时无用
    /// </summary>
    [Serializable]
    public class VehicleUnitMetaData : StageUnitMetadata
    {
        [CALTAVIA.RefID(dict = typeof(VehicleTemplate))]
        public int vehicleTemplateId;

        public int startStateIndex = 0;

        /// <summary>
        /// Copies the template ID and the start state index onto the cast copy.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            VehicleUnitMetaData meta = base.Clone() as VehicleUnitMetaData;
            meta.vehicleTemplateId = vehicleTemplateId;
            meta.startStateIndex = startStateIndex;
            return meta;
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new VehicleUnitMetaData();
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<VehicleTemplate>(vehicleTemplateId, true);
        }

        /// <summary>
        /// Reports the same unit type as GadgetMetadata, not a separate vehicle category.
        /// </summary>
        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeGadget;
        }
    }
    #region 多地图传送
    /// <summary>
    /// One destination of a wormhole: the target stage ID, the arrival position and orientation, a
    /// weight, and a camera Y-axis angle.
    /// </summary>
    [Serializable]
    public class WormholeExit
    {
        [CALTAVIA.RefID(dict = typeof(StageTemplate))]
        public int stageID;
        public CALTAVIA.FFVector3 position;
        public CALTAVIA.FFVector3 orientation;
        public int weight;
        public float cameraYAxisAngel;
    }

    [Serializable]
    public class WormholeUnitMetadata : StageUnitMetadata
    {
        public float delayTime = 0;
        public ShapeMetadata shape;
        public bool enable = true;

        /// <summary>
        /// Clone appends these exit objects by reference, so a cloned wormhole shares WormholeExit
        /// instances with its source.
        /// </summary>
        public List<WormholeExit> exits = new List<WormholeExit>();
        /// <summary>
        /// Defaults to In; read through IsEnterActive.
        /// </summary>
        public Area_In_Or_Out activeCondition = Area_In_Or_Out.In;

        [CALTAVIA.RefID(dict = typeof(WormholeUnitTemplate))]
        public int wormholeUnitTemplateID;

        public CALTAVIA.FFVector3 scale;

        public bool isShowName;
        public float nameHeight;
        public float nameDistance;
        public string showName;

        /// <summary>
        /// Clones shape and appends the exit references to the copy's list; a null shape throws
        /// here.
        /// </summary>
        public override StageUnitMetadata Clone()
        {
            WormholeUnitMetadata meta = base.Clone() as WormholeUnitMetadata;
            meta.shape = shape.Clone();
            meta.exits.AddRange(exits);
            return meta;
        }

        public override Metadata.IDisplayInfoTemplate GetTemplate()
        {
            return CALTAVIA.Config.Get<WormholeUnitTemplate>(wormholeUnitTemplateID, true);
        }

        protected override StageUnitMetadata CreateInstance()
        {
            return new WormholeUnitMetadata();
        }

        public override string[] GetDisplayInfo()
        {
            return new string[] { id.ToString(), "WormholeUnit" };
        }

        public override Unique.StageUnits.UnitType ToObjectType()
        {
            return Unique.StageUnits.UnitType.UnitTypeWormhole;
        }

        /// <summary>
        /// True only when activeCondition is In; any other value makes it false.
        /// </summary>
        public bool IsEnterActive()
        {
            return activeCondition == Area_In_Or_Out.In;
        }
            
    }
    #endregion
    #endregion // 关卡元数据
}
