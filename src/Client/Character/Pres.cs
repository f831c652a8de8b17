/*
 * Preconditions, generic over the behaviour type, that read the bound behaviour through _content
 * and its Host hero to gate behaviour-tree nodes on enemy, leader, skill and range state. Only
 * CheckInRangeWithLeader keeps a cached value, refreshed whenever the behaviour raises
 * OnConfigChanged; the rest compute their answer fresh on each call.
 */
using CALTAVIA;
using Unique;
using FFFight = CALTAVIA.Fight;

namespace Client.Character
{
    /// <summary>
    /// 当前有敌人
    /// </summary>
    class HasEnemy : BevNodePrecondition<HeroBehavior>
    {
        public HasEnemy(HeroBehavior bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            return !_content.CurrentEnemy.IsInvaild();
        }
    }

    /// <summary>
    /// 不再攻击
    /// </summary>
    class NoMoreAttack : BevNodePrecondition<AssistantHeroBehaviour>
    {
        public NoMoreAttack(AssistantHeroBehaviour bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            return _content.NoMoreAttack;
        }
    }

    /// <summary>
    /// 检查英雄是否是Leader
    /// </summary>
    class IsLeader : BevNodePrecondition<HeroBehavior>
    {
        public IsLeader(HeroBehavior bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            // Reference comparison: true only when this behaviour's host is the very hero returned
            // as current leader.
            return _content.GetCurrentLeader() == _content.Host;
        }
    }

    /// <summary>
    /// 如果Leader时，可以攻击
    /// </summary>
    class CanAttack : BevNodePrecondition<HeroBehavior>
    {
        public CanAttack(HeroBehavior c)
            : base(c)
        {
        }

        public override bool ExternalCondition()
        {
            var usingSkill = _content.Host.GetEffectingSkill();
            // Passes when no skill is in effect, when the running skill accepts an Attack
            // interruption, or when it is a looping cast; any other active skill blocks attacking.
            if (usingSkill == null || usingSkill.CanInterrupt(CharacterFSMEventType.Attack) || usingSkill.SkillCastType == SkillCastType.Loop)
            {
                return true;
            }else
                return false;
        }
    }

    /// <summary>
    /// 平民进入主角近战范围内
    /// </summary>
    class CheckInRangeWithLeader : BevNodePrecondition<HeroBehavior>
    {
        private float _distanceSqr;

        public CheckInRangeWithLeader(HeroBehavior content)
            : base(content)
        {
            _LoadConfig();
            // Subscribing keeps the squared distance in step with later config changes.
            content.OnConfigChanged += _LoadConfig;
        }

        public override bool ExternalCondition()
        {
            var leader = _content.GetCurrentLeader();
            // Squared distances avoid a square root. With a transmit distance of 5, a leader 4
            // units away gives 16 - 25 < 0, so true, while 6 units gives 36 - 25 > 0, so false.
            return (leader.Position - _content.Host.Position).sqrMagnitude - _distanceSqr < 0;
        }

        private void _LoadConfig()
        {
            _distanceSqr = Config.fight.assistantHero.assistantHeroTransmitDistance * Config.fight.assistantHero.assistantHeroTransmitDistance;
        }

    }


    /// <summary>
    /// 敌人在技能释放范围内, 并且是存活的目标
    /// </summary>
    class EnemyInSkillRange : BevNodePrecondition<HeroBehavior>
    {
        public EnemyInSkillRange(HeroBehavior bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            if (_content.CurrentEnemy.IsInvaild())
                return false;

            FFFight.Skill skill = null;
            // A selected skill id above zero wins; otherwise range is judged with the next normal
            // attack.
            if (_content.SelectSkill > 0)
                skill = _content.Host.GetSkillProcessor().GetSkill(_content.SelectSkill);
            else
                skill = _content.Host.GetSkillProcessor().GetSkill(_content.Host.GetNextNormalAttackSkill());

            if (skill == null)
                return false;
                       
            var enemy = Client.StageUnits.ActionHelper.GetCharacter(_content.CurrentEnemy);

            // The target must still resolve to an active, targetable character before the range
            // test.
            if (enemy == null || !enemy.IsActive() || !enemy.Targetable) return false;

            return _content.Host.TargetInSkillRange(skill, enemy);
        }
    }

    /// <summary>
    /// 附近没有敌人
    /// </summary>
    class NoEnemyInCurrentGroup : BevNodePrecondition<HeroBehavior>
    {
        public NoEnemyInCurrentGroup(HeroBehavior bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            return _content.FindNearrestEnemyInCurrentGroup() == null;
        }
    }

    class NeedHideSkill : BevNodePrecondition<HeroBehavior>
    {
        public NeedHideSkill(HeroBehavior bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            // Reads a static flag, so every hero sees the same value regardless of its bound
            // behaviour.
            return HeroBehavior.NeedHideSkill;
        }
    }
}
