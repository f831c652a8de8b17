/*
 * Behaviour-tree preconditions that each hold a reference to a hero behaviour, or reach the host
 * player through the PlayerManager singleton, and answer ExternalCondition by forwarding one query
 * or a small combination of them. Tree-building code passes the behaviour in through the
 * constructor, so each instance is bound to one hero. The tree calls ExternalCondition when
 * deciding whether a node may run. None of them keep state beyond that reference.
 */
using CALTAVIA;
using Unique;

namespace Client.Character
{
    /// <summary>
    ///  向前，向后移动
    /// </summary>
    class IsMoveByDirection : BevNodePrecondition
    {
        private HeroBehavior _behaviour;
        public IsMoveByDirection(HeroBehavior behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            return _behaviour.IsMoveByDirection();
        }
    }

    /// <summary>
    ///  手动操作中
    /// </summary>
    class ManualAttacking : BevNodePrecondition
    {
        private AvatarHeroBehaviour _behaviour;
        public ManualAttacking(AvatarHeroBehaviour behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            return _behaviour.IsManualAttacking();
        }
    }
    
    /// <summary>
    /// 处于自动战斗状态
    /// </summary>
    class IsAutoAttack : BevNodePrecondition
    {
        private AvatarHeroBehaviour _behaviour;

        public IsAutoAttack(AvatarHeroBehaviour behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            // Auto combat alone is not enough: an active conversation also blocks the node, so
            // both checks must pass.
            return _behaviour.IsAutoAttacking() && !_behaviour.IsTalking();
        }
    }

    /// <summary>
    /// 处于系统玩法
    /// </summary>
    class InAutoFightStatus : BevNodePrecondition
    {
        private HeroBehavior _behaviour;
        public InAutoFightStatus(HeroBehavior behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            // Reads the fight status of the player that owns this behaviour, not of the hero
            // itself; only the two automatic statuses count, and any other value gives false.
            FightStatus status = _behaviour.GetPlayer().GetFightStatus();
            return  status == FightStatus.AutoAttack || 
                    status == FightStatus.AutoSkill;
        }
    }

    /// <summary>
    /// 处于移动到点状态
    /// </summary>
    class IsMoveTo : BevNodePrecondition
    {
        private AvatarHeroBehaviour _behaviour;
        public IsMoveTo(AvatarHeroBehaviour behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            return _behaviour.IsMoveTo();
        }
    }

    /// <summary>
    /// 移动到指定位置并发送移动距离通知
    /// </summary>
    class IsMoveToAndNotify : BevNodePrecondition
    {
        private AvatarHeroBehaviour _behaviour;
        public IsMoveToAndNotify(AvatarHeroBehaviour behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            return _behaviour.IsMoveToAndNotify();
        }
    }
    
    /// <summary>
    /// 普攻CD中
    /// </summary>
    class NormalAttackNotCooling : BevNodePrecondition
    {
        private AvatarHeroBehaviour _behaviour;
        public NormalAttackNotCooling(AvatarHeroBehaviour behaviour)
        {
            _behaviour = behaviour;
        }

        public override bool ExternalCondition()
        {
            // Inverts the cooling flag, so the node is allowed only while the normal attack is
            // ready.
            return !_behaviour.NormalAttackCooling;
        }
    }

    /// <summary>
    /// 主玩家死亡
    /// </summary>
    class IsHostPlayerDead: BevNodePrecondition
    {
        public override bool ExternalCondition()
        {
            // Takes no behaviour and asks the singleton directly, so the result is the same for
            // whichever hero's tree holds it.
            return PlayerManager.Instance.GetHostPlayer().IsDead();
        }
    }

}
