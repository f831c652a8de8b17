/*
 * Plays an NPC's death-whisper animation and then hands over to DeadState. Entry on an NPC reads
 * its monster template and queues two steps: start the animation, then wait for it. Each tick runs
 * the first queued step, which removes itself when done. Once the queue is empty, after both steps
 * or because the character was not an NPC, the next tick goes to DeadState. Events are ignored.
 */
using CALTAVIA;
using Metadata;
using System.Collections.Generic;

namespace Client.Character
{
    public class StruggleState : CharacterFSMState
    {
        private enum StateStatus
        {
            PlayAnimation,
            PlayingAnimation,
        }

        /// <summary>
        /// Steps are run from the front, and each one removes itself from index 0 when done.
        /// </summary>
        private List<StateStatus> _actions = new List<StateStatus>();

        MonsterTemplate _template;
        CALTAVIA.IAnimController _animController;

        public StruggleState(Character content)
            : base(content, CharacterFSMStateType.STRUGGLE)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            if (Content != null && Content is NPC)
            {
                NPC npc = Content as NPC;
                _template = npc.MonsterTemplateData;
                _PushPlayAnimationAction();
            }
        }

        private void _PushPlayAnimationAction()
        {
            _actions.Add(StateStatus.PlayAnimation);
            _actions.Add(StateStatus.PlayingAnimation);

        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {
            // Clearing on exit leaves no old steps behind.
            _actions.Clear();
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            if(_actions.Count==0)
            {
                return new DeadState(Content);
            }
            switch(_actions[0])
            {
                case StateStatus.PlayAnimation: _PlayAnimation(); break;
                case StateStatus.PlayingAnimation: _PlayingAnimation();break;
            }
            return this;
        }

        void _PlayAnimation()
        {
            using (CALTAVIA.TempList<Unique.StageUnits.StageUnit> list = CALTAVIA.TempList<Unique.StageUnits.StageUnit>.Alloc())
            {
                list.Add(Content.stageUnit);
                // The animation is started for a one-item list holding this character's stage
                // unit; the controller is kept for polling.
                _animController =CALTAVIA.Singleton<FightAnimationManager>.Instance.PlayAnimation(list,_template.deathWhisper.animationId);
            }
            // Removed right after starting, so the next tick begins waiting.
            _actions.RemoveAt(0);
        }

        private void _PlayingAnimation()
        {
            // A null controller counts as finished, so a missing animation does not hold up the
            // move to DeadState.
            if (_animController == null || _animController.Finished)
            {
                _actions.RemoveAt(0);
            }
        }
    }
}
