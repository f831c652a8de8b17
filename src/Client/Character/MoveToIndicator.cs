/*
 * Terminal behaviour-tree node that walks the hero toward the current stage hint position. On
 * enter it subscribes to the hint manager's change event, arms a refresh timer and reads the
 * position. Each tick it re-reads the position when the timer fires, allocates or updates a
 * navigation agent, and feeds one step move event into the hero's state machine. The agent is also
 * published on the behaviour as CurrentNavigationAgent, and it is released on exit or once the
 * hero is close enough. The node always reports Executing, so it runs until its parent leaves it.
 */
using CALTAVIA;
using CALTAVIA.FFFight;
using FFFight = CALTAVIA.FFFight;
using Unique;

namespace Client.Character
{
    class MoveToIndicator : BevNodeTerminal
    {
        protected override void _DoEnter()
        {
            var indicatorMan = Singleton<Stages.StageHintManager>.Instance;
            indicatorMan.OnIndicatorChanged += _OnIndicatorChanged;
            // The counter starts with an infinite limit, so the periodic refresh only begins once
            // this sets the configured period.
            _updateIndicatorTimer.Redefine(Config.fight.hero.updateIndicatorTime);
            _OnIndicatorChanged();
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            var indicatorMan = Singleton<Stages.StageHintManager>.Instance;
            indicatorMan.OnIndicatorChanged -= _OnIndicatorChanged;
            // Unsubscribing here matters because the hint manager is a singleton and would
            // otherwise keep invoking this node after it leaves the tree.
            _ExitNavigation();
        }

        private void _ExitNavigation()
        {
            if (agent != null)
            {
                _behvior.Host.StopMove();
                NavigationAgent.DeallocAndSetNull(ref agent);
                _behvior.CurrentNavigationAgent = null;
            }
        }

        private FFVector3 _targetPos;

        private bool _NeedMove()
        {
            var delta = _behvior.Host.Position - _targetPos;
            delta.y = 0;
            // Compares squared horizontal distance. With stopDistance 0.2 the hero stops once
            // within 0.2 units: 0.15 away gives 0.0225, which is not above 0.04, so no move.
            return delta.sqrMagnitude > policy.stopDistance * policy.stopDistance;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            if (_updateIndicatorTimer.Increase(deltaTime))
            {
                _OnIndicatorChanged();
            } 
            if (false == _isIndicatorValid)
            {
                return BevRunningStatus.Executing;
            }

            if (false == _NeedMove())
            {
                _ExitNavigation();
                return BevRunningStatus.Executing;
            }

            var startPos = _behvior.Host.Position;
            if (agent == null)
            {
                agent = NavigationAgent.Alloc(startPos, _targetPos, policy);
                _behvior.CurrentNavigationAgent = agent;
            }
            else
            {
                // Repaths when the target shifted by more than about 0.32 units (squared 0.1), or
                // when the old path has finished.
                var targetMoved = (agent.GetTarget() - _targetPos).sqrMagnitude > 0.1f;
                agent.OnMoved(startPos);
                agent.UpdateTargetPos(deltaTime, _targetPos, targetMoved || agent.IsComplete());
            }

            // continue moving
            if (_behvior.Host.IsStand() || _behvior.Host.IsMoving())
            {
                var nextPos = agent.MoveStep(_behvior.Host.MoveSpeed * deltaTime);
                using (var e = MoveEvent.Create(MoveEvent.Mode.Step, nextPos - startPos))
                {
                    _behvior.Host.InputFSMEvent(e);
                }
            }
            return BevRunningStatus.Executing;
        }

        public void SetBehavior(HeroBehavior bev)
        {
            _behvior = bev;
        }

        private bool _isIndicatorValid = false;
        private void _OnIndicatorChanged()
        {
            var indicator = Singleton<Stages.StageHintManager>.Instance.GetIndicator();
            _isIndicatorValid = Stages.ExtendStageIndicatorMetadata.GetPosition(
                indicator, ref _targetPos);
            _updateIndicatorTimer.Reset();
        }
        private HeroBehavior _behvior;
        private FFFight.NavigationAgent agent;
        private Unique.Counter _updateIndicatorTimer = new Counter(float.PositiveInfinity);
        private FFFight.NavigationAgent.Policy policy = new FFFight.NavigationAgent.Policy()
        {
            targetIsDynamic = false,
            stopDistance = 0.2f,
        };
    }
}
