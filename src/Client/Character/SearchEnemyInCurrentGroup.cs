/*
 * Terminal node that keeps a target from the current monster group and walks toward it until it is
 * within fight range, then hands it to the behaviour as the current enemy and finishes. The range
 * is startFightDistance, read on enter, plus the enemy's hit radius. A navigation agent is
 * allocated on demand, published as CurrentNavigationAgent, and released on exit together with the
 * found enemy.
 */
using CALTAVIA;
using CALTAVIA.FFFight;
using Unique;
using FFFight = CALTAVIA.Fight;

namespace Client.Character
{
    /// <summary>
    /// 在当前刷怪组内搜索敌人
    /// </summary>
    class SearchEnemyInCurrentGroup : BevNodeTerminal
    {
        public void SetBehavior(HeroBehavior bev)
        {
            _behvior = bev;
        }

        private NavigationAgent _agent;
        private Character _enemy;
        private HeroBehavior _behvior;


        private float _startFightDistance;

        private bool _EnemyOutOfFightDistance()
        {

            // Straight-line distance including height. With startFightDistance 3 and a hit radius
            // of 0.5, the enemy is out of range beyond 3.5 units.
            return (_enemy.Position - _behvior.Host.Position).magnitude > (_startFightDistance + _enemy.HitRadius); ;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            var targetChanged = false;
            if (_enemy == null || _EnemyOutOfFightDistance())
            {
                // 如果敌人超过了挑战范围，重新选择敌人
                var old = _enemy;
                _enemy = _behvior.FindNearrestEnemyInCurrentGroup();
                // targetChanged is true only when a previous target was replaced, and forces the
                // agent to repath toward the new one.
                targetChanged = old != null && old != _enemy;
            }
            if (_enemy == null)
            {
                // No candidate in the group: keep running and retry next tick.
                return BevRunningStatus.Executing;
            }


            if (_EnemyOutOfFightDistance())
            {                
                var startPos = _behvior.Host.Position;
                var targetPos = _enemy.Position;
                if (_agent == null)
                {
                    _agent = NavigationAgent.Alloc(startPos, targetPos, NavigationAgent.PolicyMoveNearLiveUnit);
                    _behvior.CurrentNavigationAgent = _agent;
                }
                // A completed path ends the approach even if the enemy is still out of range, and
                // the enemy is accepted as it is.
                if (false == _agent.IsComplete())
                {
                    _agent.OnMoved(startPos);
                    _agent.UpdateTargetPos(deltaTime, targetPos, targetChanged);
                    var nextPos = _agent.MoveStep(_behvior.Host.MoveSpeed * deltaTime);
                    using (var e = MoveEvent.Create(MoveEvent.Mode.Direction, nextPos - startPos))
                    {
                        _behvior.Host.InputFSMEvent(e);
                    }                    
                    return BevRunningStatus.Executing;
                }
            }

            _behvior.ChangeCurrentEnemy(_enemy.stageUnit.GetObjectData());
            return BevRunningStatus.Finish;
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            base._DoExit(status);
            // Clearing on exit forces a fresh search the next time the node runs.
            _ClearFoundEnemy();
            if (_agent != null)
            {
                NavigationAgent.DeallocAndSetNull(ref _agent);
                _behvior.Host.StopMove();
                _behvior.CurrentNavigationAgent = null;                
            }
        }

        protected override void _DoEnter()
        {
            _ClearFoundEnemy();
            _startFightDistance = Config.fight.hero.startFightDistance;
        }

        private void _ClearFoundEnemy()
        {
            _enemy = null;
        }
    }
}
