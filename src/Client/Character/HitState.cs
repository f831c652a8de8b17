/*
 * Plays the damage reaction of a hit character. On entry it refills both shields, remembers which
 * event caused the hit and waits for the damage action's length. Further hits restart that action,
 * and skills whose config sets cancel_hit can break out into CastSkillState. When the wait ends,
 * the remembered event decides the next state: death, struggle, or idle after re-raising a
 * lingering dizzy or weakness break as a control event.
 */
using System;
using Unique.FSM;
using CALTAVIA;
using Unique;
using UnityEngine;
using System.Runtime.Remoting;
using CALTAVIA.Fight;
using Content = Client.Character;
using Event = Unique.FSM.Event;

namespace Client.Character
{
    public class HitState : CharacterFSMState
    {
        string actionName = "";
        float actionLength = 0f;
        bool actionPlayed = false;
        float fade = 0.2f;
        /// <summary>
        /// Event that entered this state; _DoTick uses it to choose the state after the reaction
        /// ends.
        /// </summary>
        CharacterFSMEventType fromEvent = CharacterFSMEventType.Tick;
        public HitState(Content.Character content)
            : base(content, CharacterFSMStateType.HIT)
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            fromEvent = (CharacterFSMEventType)e.ID;
            // Both shields are refilled to their maximum on every entry.
            Content.GetCharacterData().WeakShield.Value = (float)Content.GetCharacterData().WeakShield.Max;
            Content.GetCharacterData().StrongShield.Value = (float)Content.GetCharacterData().StrongShield.Max;


            actionPlayed = false;
            actionName = Content.DamageAction;
            actionLength = Content.GetActionLength(actionName);
            RedefineTimer(actionLength);
            // Fade is set to zero before any play, so every play of the damage action starts
            // without blending.
            fade = 0.0f;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Move:
                    break;
                case CharacterFSMEventType.Rooted:
                    return new RootedState(Content);
                case CharacterFSMEventType.Disappear:
                    return new DisapperState(Content);
                case CharacterFSMEventType.Control:
                    return new ControlledState(Content);
                case CharacterFSMEventType.BeAttacked:
                    // A new hit restarts the damage action and the full wait.
                    _Load(Content.DamageAction);
                    break;
                case CharacterFSMEventType.Fly:
                    return new FlyState(Content);
                case CharacterFSMEventType.Attack:
                    // rm #12941 for 戴妮 - 战姬 - 回旋斩 - 命中后再继续下一段攻击
                    if (Content.GetCharacterData().AttackSections == null)
                    {
                        break;
                    }
                    var atkEvent = e as AttackEvent;
                    if (atkEvent == null)
                    {
                        break;
                    }
                    var skillID = Content.GetCharacterData().AttackSections[Content.AttackSection];
                    var config = Config.Get<ConfSkill>(skillID, true);
                    if (config == null || config.cancel_hit == false)
                    {
                        break;
                    }
                    return new CastSkillState(Content);
                case CharacterFSMEventType.CastSkill:
                    // Silenced characters cannot cancel the reaction with a skill.
                    if (Content.IsSilence) break;
                    var cEvent = e as CastSkillEvent;
                    if (cEvent == null)
                    {
                        break;
                    }
                    var config2 = Config.Get<ConfSkill>(cEvent.SkillID, true);
                    if (config2 == null || config2.cancel_hit == false)
                    {
                        break;
                    }
                    return new CastSkillState(Content);
                case CharacterFSMEventType.Roll:
                    // Rolls follow the same cancel_hit rule, using the skill of the roll event.
                    var rEvent = e as CastRollEvent;
                    if (rEvent == null)
                    {
                        break;
                    }
                    var config3 = Config.Get<ConfSkill>(rEvent.SkillID, true);
                    if (config3 == null || config3.cancel_hit == false)
                    {
                        break;
                    }
                    return new CastSkillState(Content);
                case CharacterFSMEventType.StopMove:
                case CharacterFSMEventType.Born:
                case CharacterFSMEventType.Idle:
                case CharacterFSMEventType.BeKilled:
                case CharacterFSMEventType.Revive:
                case CharacterFSMEventType.Interrupt:
                case CharacterFSMEventType.Action:
                    break;
            }
            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            if (IsTimeOut())
            {
                // Kill and summon-timeout entries end in death and Struggle entries in
                // StruggleState, whatever the current status.
                switch (fromEvent)
                {
                    case CharacterFSMEventType.BeKilled:
                    case CharacterFSMEventType.BeKilledImmediately:
                    case CharacterFSMEventType.SummonTimeout:
                        return new DeadState(Content);
                    case CharacterFSMEventType.Struggle:
                        return new StruggleState(Content);
                    default:
                        // Otherwise zero HP still means death; a remaining dizzy or weakness break
                        // is fed back as a ControlEvent, dizzy first, and the character goes idle,
                        // where a Control event leads to ControlledState.
                        if (Content.HPIsZero())
                        {
                            return new DeadState(Content);
                        }
                        else if (Content.IsDizzy)
                        {
                            Content.InputFSMEvent(new ControlEvent(ControlType.DIZZY));
                        }
                        else if (Content.IsWeaknessBreak)
                        {
                            Content.InputFSMEvent(new ControlEvent(ControlType.WEAKNESS));
                        }
                        return new IdleState(Content);
                }
            }
            // Retries until the animation reports it played.
            if (!actionPlayed)
            {
                PlayAction();
            }
            return this;
        }

        private void PlayAction()
        {
            actionPlayed = Content.PlayAnimation(actionName, 0, fade, 1.0f, true);
        }

        void _Load(string actionName)
        {
            actionPlayed = false;
            this.actionName = actionName;
            actionLength = Content.GetActionLength(this.actionName);
            RedefineTimer(actionLength);
            PlayAction();
        }
    }
}
