/*
 * Enumerates sub-caster settings: what it is placed against, how it finds its position, direction
 * and target, the states and events of its state machine, and the shapes of its flight path. Three
 * enums choose a fallback position when a caster or receiver is lost; their options range from a
 * point far ahead to the current point, the last known point or an offset point.
 */
using System;

namespace CALTAVIA.Fight
{
    public enum SubCasterReferenceType
    {
        Caster,
        Receiver,
        Stage,
    }

    public enum SubCasterInitLostReceiverSearchReceiverPositionMethod
    {
        CasterFrontInfinityPosition,
        CasterOffsetPosition,
    }

    public enum SubCasterPositionOrDirectionSearchMethod
    {
        Fix,
        FixAtSkillCast,
        Follow,
        Random,
        SubCasterDestination,
    }

    public enum SubCasterFSMStateType
    {
        Born,
        CastSkill,
        Dead,
        Disapper,
    }

    public enum SubCasterFSMEventType
    {
        /// <summary>
        /// Tick is pinned to -1, so CastSkill, the next implicit value, becomes 0.
        /// </summary>
        Tick = -1,
        CastSkill,
    }

    public enum SubCasterFlyType : int
    {
        /// <summary>
        /// The values are explicit and have a gap: 9 to 16 are unassigned, so a stored number must
        /// be looked up here and cannot be treated as a dense index.
        /// </summary>
        None = 0, //初始状态不动
        Line = 1, //直线飞行
        Sin = 2, //波浪线飞行
        Parabola = 3, //抛物线飞行
        Vertical = 4, //垂直飞行
        Paralleline = 5, // not realized by the client (values 5 to 7 chosen: the gap before Circling)
        Quartic = 6,
        MoveAndWait = 7,

        Circling = 8, //原地盘旋
        Follow = 17, //跟踪飞行

        Chain = 18, //链式追踪抛物线飞行
        BezierCurve = 19, //链式贝塞尔曲线
        SimpleParabola = 20, //链式抛物线飞行
    }

    public enum SubCasterSearchTargetMethod
    {
        UseSkill,
        Random,
        MinimalDistance,
        MinimalDistanceWithoutParentTarget,
        Condition,
        ConditionWithoutParentTarget,
        UseParent,
    }

    public enum SubCasterFlyTrackingType
    {
        None,
        To,
        Tracking,
    }

    public enum SubCasterFlyLostCasterSearchCasterPositionMethod
    {
        SubCasterFrontInfinityPosition,
        SubCasterNowPosition,
        CasterLastPosition,
    }

    public enum SubCasterFlyLostReceiverSearchReceiverPositionMethod
    {
        SubCasterFrontInfinityPosition,
        SubCasterNowPosition,
        ReceiverLastPosition,
        CasterOffsetPosition,
    }
}
