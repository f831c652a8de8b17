/*
 * Behaviour for a robot-controlled hero, built as one parallel root. Every tick the root runs a
 * hero-switch check beside two mutually exclusive branches gated on whether a current enemy
 * exists. With an enemy, it either records skill finish time while attacking is blocked or runs a
 * search, skill selection, approach and attack sequence. Without one, it hunts through monster
 * groups toward the stage hint when the host player is dead, or searches while following the host
 * hero.
 */
using Unique;
using CALTAVIA;
using FFFight = CALTAVIA.Fight;

namespace Client.Character
{
    public class RobotAvatarHeroBehaviour : HeroBehavior
    {
        private BevNode _bevRoot;

        public RobotAvatarHeroBehaviour(Hero hero) : base(hero)
        {
            _SetBehavior();
        }

        // 自动闪避命令
        public override bool Roll(FFVector3 dir)
        {
            // Successful rolls are mirrored to the player's other heroes that are alive, not the
            // leader and on the battlefield; their results are not checked.
            bool rollSucess = base.Roll(dir);
            if (rollSucess)
            {
                GetPlayer().ForEachHero(hero => {
                    if (!hero.HPIsZero() && !hero.IsLeader() && !hero.IsOffBattle()) hero.Behavior.Roll(dir);
                });
            }
            return rollSucess;
        }

        protected override void _OnTick(float deltaTime)
        {
            _TickManuallyMoveSkill(deltaTime, true);
        }

        private void _SetBehavior()
        {
            _bevRoot = _CreateRobotBehavior();
            _bevTree.SetRoot(_bevRoot);
        }

        private BevNode _CreateRobotBehavior()
        {
            var root = BevNodeSimpleFactory.CreateParallelNode(null, ParallelFinishCondition.Or, null, "RobotBehavior");

            BevNodeSimpleFactory.CreateTerminalNode<SwitchHeroIfNeed>(root, null).SetBehavior(this);

            // 优先攻击
            var attack = BevNodeSimpleFactory.CreatePrioritySelectorNode(root, new HasEnemy(this), "hasEnemy");
            // Listed first in the selector, so while a skill that blocks attacking is in effect,
            // this node runs instead of the attack sequence.
            BevNodeSimpleFactory.CreateTerminalNode<RecordSkillFinishTime>(attack, new Unique.BevNodePreconditionNOT(new CanAttack(this))).SetBehavior(this);
            var moveup = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(attack, null, null);
            BevNodeSimpleFactory.CreateTerminalNode<RunAwayFromEnemyIfNeed>(moveup, null).SetBehavior(this, CALTAVIA.MoveToTargetStrategy.Navigation);
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(moveup, null).SetBehavior(this, false);

            BevNodeSimpleFactory.CreateTerminalNode<SelectSkill>(moveup, null).SetBehavior(this, true, true);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(moveup, null).SetBehavior(this, MoveToTargetStrategy.Navigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(moveup, null).SetBehavior(this);
            
            var noenemy = BevNodeSimpleFactory.CreatePrioritySelectorNode(root, new Unique.BevNodePreconditionNOT(new HasEnemy(this)), "noEnemy");

            // 主角死亡了
            var hostplayerDead = BevNodeSimpleFactory.CreatePrioritySelectorNode(noenemy, new IsHostPlayerDead(), "hostplayerDead");
            _CreateNoEnemyAutoFightBehavior(hostplayerDead);

            // 主角没死
            var hostplayerAlive = BevNodeSimpleFactory.CreateParallelNode(noenemy, ParallelFinishCondition.Or, null, "hostplayerAlive");
            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemy>(hostplayerAlive, null).SetBehavior(this, false);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToHostHero>(hostplayerAlive, null).SetBehavior(this);
            return root;
        }

        private void _CreateNoEnemyAutoFightBehavior(BevNode parent)
        {
            // When the current group has no enemies, advancing to the next group and walking to
            // the stage hint run together; otherwise the selector falls through to searching
            // within the group.
            var thiswaveDone = BevNodeSimpleFactory.CreateParallelNode(parent, ParallelFinishCondition.Or, new NoEnemyInCurrentGroup(this), "noEnemyInCurrentGroup");
            BevNodeSimpleFactory.CreateTerminalNode<NextMonsterGroup>(thiswaveDone, null);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToIndicator>(thiswaveDone, null).SetBehavior(this);

            BevNodeSimpleFactory.CreateTerminalNode<SearchEnemyInCurrentGroup>(parent, null).SetBehavior(this);
        }
    }
}
