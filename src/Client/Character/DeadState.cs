/*
 * Plays out a character's death and holds it until a Revive, Disappear or Appear event arrives. On
 * entry it chooses one presentation and sets the base timer to match: an immediate kill sets
 * nothing, a Disappear event plays the disappear animation, a frozen character is hidden and a
 * FrozeToDeathEvent is fired, a knock-back flight starts when every condition allows, or else the
 * death animation plays, together with any death posture effect. Each tick, non-hero characters
 * move along the flight, copy visibility from their stage view and switch to DisapperState when
 * the timer runs out, while heroes stay until an event moves them.
 */
using Unique;
using Unique.FSM;
using CALTAVIA;
using Client;
using CALTAVIA.Fight;
using Content = Client.Character;

namespace Client.Character
{
    public class DeadState : CharacterFSMState
    {
        private bool killedImmdiately;
        private DeathPosture deathPosture;
        /// <summary>
        /// State the character was in before dying; a death coming out of FlyState skips playing
        /// the death animation.
        /// </summary>
        private CharacterFSMStateType fromState = CharacterFSMStateType.IDLE;

        /// <summary>
        /// True when the body is knocked back on death; _DoTick then moves it each frame.
        /// </summary>
        private bool fly = false;

        public DeadState(Content.Character content)
            : base(content, CharacterFSMStateType.DEAD)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            if (e.ID == (int)CharacterFSMEventType.BeKilledImmediately)
            {
                // Immediate kills set up no timer, animation or posture here.
                return;
            }
            else if (e.ID == (int)CharacterFSMEventType.Disappear)
            {
                var delay = Content.GetActionLength(Content.DisapperAction);
                RedefineTimer(delay);
                Content.PlayAnimation(Content.DisapperAction, 0.0f, 0.2f, 1.0f, true);
                Content.ResetProcessor();
                Content.Disable(CharacterViewFlag.FootGfx);
            }
            else
            {
                fly = false;
                deathPosture = Content.NowDeathPosture;
                fromState = (lastState as CharacterFSMState).StateType;
                // Collision with other units stays off while dead; _OnExit turns it back on.
                Content.HitWithOthers = false;
                Content.Disable(CharacterViewFlag.FootGfx);
                if (Content.IsFreeze)
                {
                    Content.Visible = false;
                    Singleton<StageEventManager>.Instance.FireEvent(new FrozeToDeathEvent(Content), StageEventManager.Usage.Immediate);
                    // The wait matches the life time of the freeze death effect.
                    RedefineTimer(_GetFrozeToDeathGfxTime());
                }
                else
                {
                    // Flight needs a positive fly distance and time, IsDeathAttackerAssistant
                    // false, no control effect, no RESIST_HIT status, and character data that
                    // allows flying with a positive BeatBackFactor; any failing check gives the
                    // plain death.
                    if (Content.GetDeathFlyDistance() > 0.0f && Content.GetDeathFlyTime() > 0.0f && !Content.IsDeathAttackerAssistant()
                        && !Content.IsBeControlled && !Content.GetStatus(StatusType.RESIST_HIT) && Content.GetCharacterData().CanBeFly
                        && Content.GetCharacterData().BeatBackFactor > 0f)
                    {
                        fly = true;
                        RedefineTimer(Content.GetDeathFlyTime());
                        Content.PlayAnimation(Content.FlyAction, 0.0f, 0.2f, 1.0f, true);
                    }
                    else
                    {
                        if(fromState != CharacterFSMStateType.FLY)
                        {
                            var delay = Content.GetActionLength(Content.DeadAction);
                            RedefineTimer(delay);
                            Content.PlayAnimation(Content.DeadAction, 0.0f, 0.2f, 1.0f, true);
                        }
                        else
                        {
                            // Coming from FlyState, no death animation is played; the wait is 2
                            // seconds, matching the 2-second dissolves started below, or zero when
                            // there is no posture.
                            RedefineTimer(deathPosture == DeathPosture.None ? 0 : 2.0f);	
                        }
                        
                    }
                    _PlayDeathPosture(deathPosture);
                }

                Content.ResetProcessor();

                if (Content is Hero)
                {
                    Singleton<FightAudioManager>.Instance.PlayHeroVoice3D(Content as Hero, HeroVoiceType.Death);
                }
            }
        }

        /// <summary>
        /// Plays the effect and dissolve for the posture, both lasting 2 seconds, and scales the
        /// effect to the actor radius; None or an unmatched posture plays nothing.
        /// </summary>
        private void _PlayDeathPosture(DeathPosture posture)
        {
            if (posture == DeathPosture.None)
            {
                return;
            }

            Unique.IGFX gfx = null;
            switch (posture)
            {
                case DeathPosture.FireDissolve:
                    gfx = Content.PlayGFX(Config.skillconst.fire_dissolve_dead_effect, 2f, 0.0f, "hh_center", false);
                    Content.StartFireDissolve(2f);
                    break;
                case DeathPosture.ThunderDissove:
                    gfx = Content.PlayGFX(Config.skillconst.thunder_dissove_dead_effect, 2f, 0.0f, "hh_center", false);
                    Content.StartThunderDissolve(2f);
                    break;
                case DeathPosture.PoisonDissove:
                    gfx = Content.PlayGFX(Config.skillconst.poison_dissove_dead_effect, 2f, 0.0f, "hh_center", false);
                    Content.StartPoisonDissolve(2f);
                    break;
            }

            if (gfx != null)
            {
                gfx.SetScale(Content.GetActorRadius());
            }

        }

        protected override void _OnExit(Event e, FiniteStateMachine<Content.Character>.State nextState)
        {
            if (deathPosture != DeathPosture.None)
            {
                Content.StopDissolve();
            }

            Content.HitWithOthers = true;
            // Camp is assigned to itself, which only has an effect through its property setter.
            Content.Camp = Content.Camp;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Revive:
                    return new ReviveState(Content, (e as ReviveEvent).WaitTime);
                case CharacterFSMEventType.Disappear:
                    return new DisapperState(Content);
                case CharacterFSMEventType.Appear:
                    return new IdleState(Content);
            }
            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            // Heroes never time out here; they wait for Revive or another event.
            if (!(Content is Hero))
            {
                if (IsTimeOut())
                {
                    return new DisapperState(Content);
                }
                if (fly)
                {
                    _TickFly(deltaTime);
                }
                var view = Singleton<UnityStageModelViewSystem>.Instance.GetView(Content);
                if (view != null)
                {
                    // Visibility is pulled from the stage view's current model, so changes made on
                    // the view side are mirrored in the character.
                    if (view.CurModel.Visible != Content.Visible)
                    {
                        Content.Visible = view.CurModel.Visible;
                    }
                }
            }
            return this;

        }

        private void _TickFly(float deltaTime)
        {
            // Moves at a constant speed of distance over time: distance 3 and time 0.5 give speed
            // 6, so 0.6 per 0.1-second tick and 3 units by the timeout.
            Content.PhysicsMove(Content.GetDeathDirection() * Content.GetDeathFlyDistance() * deltaTime / Content.GetDeathFlyTime());
        }

        /// <summary>
        /// Uses the life time of the FreezeDeadEffect entry in the effects config, falling back to
        /// 1 second when the table or the entry is missing.
        /// </summary>
        private float _GetFrozeToDeathGfxTime()
        {
            var data = Config.gfxeffects.gfxs;
            if (data == null)
                return 1f;
            var gfx = data.GetItemEx(data.IndexOfEx(e => e.gfxType == GfxEffectType.FreezeDeadEffect));
            if (gfx == null)
                return 1f;
            return gfx.lifeTime;
        }
    }
}
