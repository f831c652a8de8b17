/*
 * Small leaves for the player's avatar tree that bridge stick input and stage events. They stop a
 * manual attack, steer the host along the input vector while cancelling manual attack, turn it to
 * face that vector, and fire a configured stage event. Each gets its behaviour or event through
 * SetBehavior before running.
 */
using CALTAVIA;
using Unique;
using Client.StageUnits;

namespace Client.Character
{
    class StopManualAttack : BevNodeTerminal
    {
        private AvatarHeroBehaviour _behavior;

        public void SetBehavior(AvatarHeroBehaviour bev)
        {
            _behavior = bev;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            _behavior.StopManualAttack();
            return BevRunningStatus.Finish;
        }
    }

    class ManuallyMove : BevNodeTerminal
    {
        private AvatarHeroBehaviour _behavior;

        public void SetBehavior(AvatarHeroBehaviour bev)
        {
            _behavior = bev;
        }

        protected override void _DoEnter()
        {
            _behavior.Host.StartManuallyMove();
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // Manual attack is stopped on every tick of movement, not only on entry.
            _behavior.Host.SetManuallyMoveDirection(FFRotation1.LookAt(_behavior.InputData.vector3Data));
            _behavior.StopManualAttack();
            return BevRunningStatus.Executing;
        }

        protected override void _DoExit(BevRunningStatus status)
        {
            // Stopping on exit leaves the host standing when another branch takes over.
            _behavior.Host.StopMove();
        }
    }

    class RotateToManuallyMoveDirection : BevNodeTerminal
    {
        private AvatarHeroBehaviour _behavior;

        public void SetBehavior(AvatarHeroBehaviour bev)
        {
            _behavior = bev;
        }
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            //确保停止移动时朝向停止移动时的方向
            if (_behavior.IsMoveByDirection())
            {
                // Applies only while input is directional; 0.05 is the duration passed to
                // TweenRotation.
                _behavior.Host.TweenRotation(FFRotation1.LookAt(_behavior.InputData.vector3Data), 0.05f);
            }
            return BevRunningStatus.Finish;
        }
    }

    class NotifyEvent : BevNodeTerminal
    {
        private StageEvent evt;

        public void SetBehavior(AvatarHeroBehaviour bev, StageEvent evt)
        {
            // Only the event is kept, and it is fired immediately each time the node executes.
            this.evt = evt;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
            return BevRunningStatus.Finish;
        }
    }
}
