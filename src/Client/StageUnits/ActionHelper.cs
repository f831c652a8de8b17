/*
 * Resolves stage-unit data (ObjectData) into live characters and transforms, and wraps view-field
 * tests and skill casting for the action classes. GetCharacter is the central lookup. The
 * skill-caster and skill-receiver getters go through it, as do several actions below, so changing
 * how leader heroes or battle units are resolved affects every one of those callers. CastSkill
 * turns a skill ID into a cast on the actor and can create the skill first.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using System;
using Client.Character;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// Action 帮助类
    /// </summary>
    public static class ActionHelper
    {
        /// <summary>
        /// 获取释放技能的主体
        /// </summary>
        /// <param name="target">目标关卡单位数据</param>
        /// <returns>技能释放主体，若找不到，返回null</returns>
        public static ISkillCaster GetSkillCaster(ObjectData target)
        {
            // Returns the character through its caster interface, so the result is null whenever
            // GetCharacter returns null.
            return GetCharacter(target);
        }

        /// <summary>
        /// 获取接收技能的主体
        /// </summary>
        /// <param name="target">目标关卡单位数据</param>
        /// <returns></returns>
        public static ISkillReceiver GetSkillReceiver(ObjectData target)
        {
            return GetCharacter(target);
        }

        /// <summary>
        /// 从 Target 中获取代表角色的引用
        /// </summary>
        /// <param name="target">目标关卡单位</param>
        /// <returns>代表角色的引用，如果没有，返回null</returns>
        public static Character.Character GetCharacter(ObjectData target)
        {
            if (target == null)
                return null;

            // The leader hero is not looked up in StageUnitManager. It always comes from
            // HeroManager's host leader, whatever target.id holds.
            if (target.type == UnitType.UnitTypeLeaderHero)
            {
                return HeroManager.Instance.GetHostLeader();
            }
            else
            {
                // A unit that exists but is not a BattleStageUnit fails the cast and yields null,
                // the same as a missing unit.
                var stageUnit = StageUnitManager.Instance.GetStageUnit(target.type, target.id) as BattleStageUnit;
                if (stageUnit == null)
                    return null;
                return stageUnit.Character;
            }
        }

        /// <summary>
        /// Leader heroes use the host leader's own transform. Any other unit must be a
        /// TransformableStageUnit, or the result is null. Unlike GetCharacter, target is
        /// dereferenced without a null check, so callers must pass a non-null target.
        /// </summary>
        public static ITransformObject GetSimpleTransform(this ObjectData target)
        {
            if (target.type == UnitType.UnitTypeLeaderHero)
            {
                var ret = HeroManager.Instance.GetHostLeader();
                return ret.GetSimpleTransform();
            }
            else
                return StageUnitManager.Instance.GetStageUnit(target) as TransformableStageUnit;
        }

        /// <summary>
        /// 检查目标是否在视野内
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool CheckInViewField(Character.Character actor, Character.Character target)
        {
            // Uses the actor's own configured view radius and view degree.
            return CheckInViewField(actor, target, actor.GetCharacterData().ViewFieldRadius.Value32,
                actor.GetCharacterData().ViewFieldDegree.Value32);
        }

        /// <summary>
        /// 检查目标是否在视野内
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="target"></param>
        /// <param name="viewFieldRadius"></param>
        /// <param name="viewFieldDegree"></param>
        /// <returns></returns>
        public static bool CheckInViewField(Character.Character actor, Character.Character target, float viewFieldRadius, float viewFieldDegree)
        {
            var radius = viewFieldRadius;
            // The degree is capped at 1, and any value of 1 or more selects a full sphere. For
            // example, 1.5 becomes 1 and tests only the radius, while 0.25 tests a sector with
            // angle_0_1 = 0.25 facing actor.Forward.
            var degree = Math.Min(viewFieldDegree, 1.0f);
            bool isCircle = degree >= 1.0f;
            if (isCircle)
            {
                return MathUtility.PointInRegion(target.Position, new Sphere()
                {
                    center = actor.Position,
                    radius = radius
                });
            }
            return MathUtility.PointInRegion(target.Position, new Sector3D()
            {
                dir = actor.Forward.ToVector3(),
                center = actor.Position,
                radius = radius,
                angle_0_1 = degree
            });
        }

        /// <summary>
        /// 施展技能的帮助方法
        /// </summary>
        /// <param name="actor">施放技能的角色</param>
        /// <param name="skillID">要施展的技能 ID</param>
        /// <param name="force">是否需要立即添加此技能</param>
        /// <param name="receiver">技能受方</param>
        /// <param name="level">技能等级（None or 0 means use skill configuration）</param>
        /// <returns>技能是否填入释放队列的结果</returns>
        public static FFResult CastSkill(Character.Character actor, int skillID, bool force, Character.Character receiver, int level = 0)
        {
            if (actor == null)
            {
                return FFResult.SkillCastFail_NoActor;
            }

            var skillProcessor = actor.GetSkillProcessor();
            var skill = skillProcessor.GetSkill(skillID);
            if (skill == null)
            {
                // With force, a skill the actor lacks is created on the spot. Without force, the
                // cast fails with CharacterNoSuchSkill.
                if (force)
                {
                    actor.CreateSkill(skillID);
                }
                else
                {
                    return FFResult.SkillCastFail_CharacterNoSuchSkill;
                }
            }
            // The skill is queried again because CreateSkill's result is not used. If creation did
            // not register the skill, this second lookup still returns the no-such-skill failure.
            skill = skillProcessor.GetSkill(skillID);
            if (skill == null)
                return FFResult.SkillCastFail_CharacterNoSuchSkill;

            // A positive level rebuilds the skill at that level before casting. A level of 0 or
            // below keeps the configured level.
            if (level > 0)
                skill.Rebuild(level);

            // The result is whatever the actor's own CastSkill reports about queuing the skill.
            return actor.CastSkill(skillID, receiver);
        }
    }
}
