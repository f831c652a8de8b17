/*
 * Holds a rooted character in place. Entry stops the current action. Each tick the state stays
 * while the ROOT status holds and goes to IdleState once it ends. Only kill, summon timeout,
 * struggle and disappear events leave it early; move, cast and other events are ignored.
 */
using CALTAVIA;

namespace Client.Character
{
    public class RootedState : CharacterFSMState
    {
        public RootedState(Character content)
            : base(content, CharacterFSMStateType.ROOTED)
        {
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State lastState)
        {
            Content.StopAction();
        }

        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Character>.State nextState)
        {
           
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((CharacterFSMEventType)e.ID)
            {
                case CharacterFSMEventType.BeKilled: 
                case CharacterFSMEventType.BeKilledImmediately:
                case CharacterFSMEventType.SummonTimeout:return new DeadState(Content);
                case CharacterFSMEventType.Struggle: return new StruggleState(Content);
                case CharacterFSMEventType.Disappear: return new DisapperState(Content);
            }
            return this;
        }

        protected override Unique.FSM.FiniteStateMachine<Character>.State _DoTick(float deltaTime)
        {
            // Root is checked every tick, so the state ends on the first tick after the status
            // ends.
            if (Content.GetStatus(StatusType.ROOT)) { 
                return this;
            }
            return new IdleState(Content);
        }
    }
}
