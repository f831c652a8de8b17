/*
 * Keeps a knocked-up character airborne with gravity off for the effective time of the FlyEvent,
 * then sends it to DeadState if its HP is zero or to GetUpState otherwise. Hits in the air replay
 * the fly action from the hit start time and push the landing back, but only within a hit window
 * that opens on the first such hit. NPCs that have been dead in the air long enough ignore further
 * hits. Rooted, Disappear and Control events leave at once.
 */
using System;
using Unique;
using Unique.FSM;
using CALTAVIA;
using CALTAVIA.Fight;
using Content = Client.Character;

namespace Client.Character
{
    public class FlyState : CharacterFSMState
    {
        string actionName = "";
        bool actionPlayed = false;

        public FlyState(Content.Character content)
            : base(content, CharacterFSMStateType.FLY)
        {
        }

        public float totalTime = 0;
        public float extendTime = 0;
        public float hitStartTime = 0;

        /// <summary>
        /// Time spent in the air with zero HP; it only grows while HPIsZero, so Current above 0
        /// means the character has died in the air.
        /// </summary>
        private Counter deadTimer = new Counter(-1);



        private Counter flyUpTimer = new Counter(float.PositiveInfinity);
        /// <summary>
        /// Window for accepted re-hits; while it keeps its infinite starting limit, no re-hit has
        /// happened yet.
        /// </summary>
        private Counter hitTimer = new Counter(float.PositiveInfinity);

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            Content.HasGravity = false;
            hitStartTime = (e as FlyEvent).Data.HitStartTime;
            totalTime = (e as FlyEvent).EffectiveTime;
            // Time from hit start to the end of the effect, used to restart the landing countdown
            // on re-hits: effective time 1.5 and hit start 0.5 give 1.0, and a hit start past the
            // end gives 0.
            extendTime = Math.Max(0, totalTime - hitStartTime);
            flyUpTimer.Redefine(totalTime);
            actionName = Content.FlyAction;
            actionPlayed = false;
            deadTimer.Redefine(-1);
            _PlayAction(0.0f);

        }

        protected override void _OnExit(Event e, FiniteStateMachine<Content.Character>.State nextState)
        {
            Content.HasGravity = true;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {

            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Rooted:
                    return new RootedState(Content);
                case CharacterFSMEventType.Disappear:
                    return new DisapperState(Content);
                case CharacterFSMEventType.Control:
                    return new ControlledState(Content);
                case CharacterFSMEventType.Fly:
                case CharacterFSMEventType.BeAttacked:
                    if (Content.IsNPC())
                    {
                        if (Content.IsBoss())
                        {
                            // Bosses ignore hits as soon as they have died in the air; other NPCs
                            // ignore them after more than 2 seconds dead.
                            if (deadTimer.Current > 0)
                            {
                                return this;
                            }                            
                        }
                        else
                        {
                            //  小怪
                            if (deadTimer.Current > 2f)
                            {
                                return this;
                            }
                            
                        }
                    }

                    // 如果不是倒地后第一次摔, 则忽略被攻击的消息.
                    if (hitTimer.IsInfinity())
                    {
                        // The first re-hit opens a window of Config.fight.ui.flyHitDuration; each
                        // accepted hit clears actionPlayed so _DoTick replays the action, and
                        // restarts the landing countdown at extendTime.
                        hitTimer.Redefine(Config.fight.ui.flyHitDuration);
                        actionPlayed = false;

                        // 倒地后, 每次被攻击了就增加延迟时间,直到倒地时间超过被攻击持续时间.
                        flyUpTimer.Redefine(extendTime);
                    }
                    else if (hitTimer.IsNotExceed())
                    {
                        actionPlayed = false;
                        flyUpTimer.Redefine(extendTime);
                    }
                    break;
                case CharacterFSMEventType.Interrupt:
                case CharacterFSMEventType.Action:
                    break;
            }

            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            if (!actionPlayed)
            {
                // Plays from the hit start after a re-hit cleared the flag, and retries when
                // playback failed.
                _PlayAction(hitStartTime);
            }

            if (Content.HPIsZero())
            {
                // Only zero-HP time counts toward the NPC hit cutoffs in _DoEvent.
                deadTimer.Increase(deltaTime);

            }
            hitTimer.Increase(deltaTime);
            // The countdown is either the full effective time or extendTime after the latest
            // accepted re-hit.
            if (flyUpTimer.Increase(deltaTime))
            {
                // 如果到时间死了, 那么要播放死亡动画.
                if (Content.HPIsZero())
                {
                    return new DeadState(Content) ;
                }
                else
                {
                    return new GetUpState(Content);

                }

            }
            else
                return this;

        }

        private void _PlayAction(float startTime)
        {
            // Fade is zero, so the clip starts without blending, and negative start times are
            // clamped to 0.
            actionPlayed = Content.PlayAnimation(actionName, Math.Max(0f, startTime), 0.0f, 1.0f, true);
        }
    }
}
