/*
 * Drives the camera during arena fights. It follows the average position of living heroes that are
 * still in battle. While a peak arena match is preparing, it aims at the midpoint of the first
 * attacker and defender birth points instead. Enter stores the camera's follow smooth time and
 * installs the play type's value, and _OnExit puts the stored value back. Each tick also widens
 * the field of view while some visible, living hero is outside every camera's view. Listed camera
 * events switch to their state.
 */
namespace Unique.Cameras {
    using System;
    using UnityEngine;
    using CALTAVIA;
    using CALTAVIA.Fight;
    using Unique.FSM;
    using Event = Unique.FSM.Event;

    public class ArenaCameraState : FSMState {
        public ArenaCameraState(SmartCamera content) : base(content, CameraFSMStateType.Arena) { }

        /// <summary>
        /// Smooth time in effect before Enter, kept so _OnExit can restore it.
        /// </summary>
        private float _orgFollowSmoothTime = 0f;

        public override void Enter(Event e, FiniteStateMachine<SmartCamera>.State lastState) {
            var playType = StageManager.Instance.GetPlayType();
            // Smooth time comes from the fight settings for the current play type. The previous
            // one is saved first, and _OnExit restores it.
            _orgFollowSmoothTime = Content.FollowSmoothTime;
            Content.FollowSmoothTime = FightSettingMan.GetCameraFollowSmoothTime(playType);
        }

        protected override void _OnExit(Event e, FiniteStateMachine<SmartCamera>.State nextState) {
            Content.FollowSmoothTime = _orgFollowSmoothTime;
        }

        /// <summary>
        /// Any event not listed keeps this same state instance, so the saved smooth time is not
        /// overwritten by a second Enter.
        /// </summary>
        protected override FiniteStateMachine<SmartCamera>.State _DoEvent(Event e) {
            switch ((CameraFSMEventType)e.ID) {
                case CameraFSMEventType.Stay:
                    return new StayState(Content);
                case CameraFSMEventType.Zoom:
                    return new ZoomState(Content);
                case CameraFSMEventType.Follow:
                    return new FollowState(Content);
                case CameraFSMEventType.SideScrolling:
                    return new SideScrollingState(Content);
                case CameraFSMEventType.DelayedFollow:
                    return new DelayedFollowState(Content);
                default:
                    break;
            }
            return this;
        }

        protected override FiniteStateMachine<SmartCamera>.State _DoTick(float deltaTime) {
            // With nothing to follow there is no fallback position for the hero average, so the
            // camera drops back to StayState.
            if (this.Content.GetFollowTarget() == null)
                return new StayState(Content);

            //跳过准备状态. 不然镜头会一直往一个方向拉近
            if (CALTAVIA.Game.GamePeakArenaState.Current != null) {
                if (CALTAVIA.Game.GamePeakArenaState.Current.IsPrepareState()) {
                    // Only the first birth point of each side is used, and this branch returns
                    // before the field of view is adjusted.
                    var attackerBrithPoint = StageManager.Instance.CurrentStageTemplate.AttackerBirthPoints[0];
                    var defenderBrithPoint = StageManager.Instance.CurrentStageTemplate.DefenderBirthPoints[0];
                    this.Content.TickFollowTarget(deltaTime, (attackerBrithPoint.position + defenderBrithPoint.position) / 2f, Quaternion.identity, this.Content.GetFollowDistance());
                    return this;
                }
            }


            //tick相机
            var pos = _GetAliveHeroCentralPosition();
            Content.TickFollowTarget(deltaTime, pos, Quaternion.identity, Content.GetFollowDistance());

            _AdjustFOV(deltaTime);

            return this;
        }

        /// <summary>
        /// Averages the positions of heroes that have HP left and are not off battle; heroes at
        /// (0,0,0) and (4,0,2) give (2,0,1). With none counted it returns the follow target's
        /// position, which _DoTick has already checked for null.
        /// </summary>
        Vector3 _GetAliveHeroCentralPosition() {
            Vector3 avgPos = Vector3.zero;
            int cnt = 0;
            var enumerator = Singleton<Client.Character.HeroManager>.Instance.GetEnumerator();
            while (enumerator.MoveNext()) {
                var hero = enumerator.Current.Value;
                if (hero.HPIsZero())
                    continue;

                if (hero.IsOffBattle())
                    continue;

                ++cnt;
                avgPos += (Vector3)hero.Position;
            }

            if (cnt > 0)
                avgPos = avgPos / (float)cnt;
            else
                avgPos = this.Content.GetFollowTarget().GetPosition();

            return avgPos;
        }

        void _AdjustFOV(float deltaTime) {
            // The field of view stays unchanged while the stage pause policy has AI ticking
            // stopped.
            if (!Singleton<StagePausePolicy>.Instance.IsTicking(StagePausePolicy.Type.AI))
                return;

            var enumerator = Singleton<Client.Character.HeroManager>.Instance.GetEnumerator();
            while (enumerator.MoveNext()) {
                var hero = enumerator.Current.Value;
                if (!hero.Visible || hero.HPIsZero())
                    continue;

                var view = Singleton<UnityStageModelViewSystem>.Instance.GetView(hero);
                // Heroes seen by at least one camera need no change; the first hero seen by none
                // triggers the widening.
                if (view.IsVisibleByAnyCamera())
                    continue;

                var playType = StageManager.Instance.GetPlayType();
                // The field of view only grows here, by speed times frame time: speed 10 at 0.02 s
                // adds 0.2. The break limits this to one step per tick, however many heroes are
                // off screen.
                Content.SetFOV(Content.GetFOV() + FightSettingMan.GetCameraFovChangeSpeed(playType) * deltaTime, 0.0f);
                break;
            }
        }
    }
}
