/*
 * Plays the get-up animation after a knock-up and returns to IdleState once the base timer, set to
 * that animation's length, runs out.
 */
using Unique;
using Unique.FSM;
using Content = Client.Character;

namespace Client.Character
{
    public class GetUpState : CharacterFSMState
    {
        public GetUpState(Content.Character content)
            : base(content, CharacterFSMStateType.GETUP)
        {
        }

        protected override void _OnReset()
        {
            Timer.Reset();
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Content.Character>.State lastState)
        {
            // The wait equals the get-up animation length, so Idle follows when the animation
            // ends.
            Timer.Redefine(Content.GetActionLength(Content.GetUpAction));
            PlayGetUpAction();
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Content.Character>.State nextState)
        {

        }
        protected override FiniteStateMachine<Content.Character>.State _DoEvent(Event e)
        {
            // Rooting, disappearing, control and a new knock-up interrupt getting up; other events
            // are ignored until the animation finishes.
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.Rooted:
                    return new RootedState(Content);
                case CharacterFSMEventType.Disappear:
                    return new DisapperState(Content);
                case CharacterFSMEventType.Control:
                    return new ControlledState(Content);
                case CharacterFSMEventType.Fly:
                    return new FlyState(Content);
            }
            return this;
        }

        protected override FiniteStateMachine<Content.Character>.State _DoTick(float deltaTime)
        {
            if (Timer.IsExceed())
            {
                return new IdleState(Content);
            }
            else
                return this;
        }

        private void PlayGetUpAction()
        {
            Content.PlayAnimation(Content.GetUpAction, 0.0f, 0.2f, 1.0f, true);
        }
    }
}
