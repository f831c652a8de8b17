/*
 * Plays the character's born animation for its full length, then moves to IdleState. Only a
 * Disappear event can leave earlier; every other event is ignored. While the animation has a
 * positive length, the stage unit's AI is switched off and turned back on when the state exits.
 */
using CALTAVIA.Fight;
using Unique.FSM;

namespace Client.Character
{

public class BornState : CharacterFSMState
{
    public BornState(Character content) : base(content, CharacterFSMStateType.BORN)
    {}

    protected override void _OnReset () {}

    protected override void _OnEnter(Event e, FiniteStateMachine<Character>.State lastState)
    {
        float length = Content.GetActionLength(Content.BornAction);
        this.RedefineTimer(length);
        // A zero fade starts the entry animation without blending from any previous pose.
        Content.PlayAnimation(Content.BornAction, start : 0, fade: 0.0f);
        //在进场表演动画过程中，不要响应受击之类的AI
        if(Timer.Total > 0 && Content.stageUnit != null)
            Content.stageUnit.SetAIActive(false);
    }

    protected override void _OnExit(Event e, FiniteStateMachine<Character>.State nextState)
    {
        // Uses the same check as _OnEnter, so the AI is re-enabled under the condition in which it
        // was disabled.
        if(Timer.Total > 0 && Content.stageUnit != null)
            Content.stageUnit.SetAIActive(true);
    }

    protected override FiniteStateMachine<Character>.State _DoEvent(Event e)
    {
        switch ((CharacterFSMEventType)e.ID)
        {
            case CharacterFSMEventType.Disappear:
                return new DisapperState(Content);
        }

        return this;
    }

    protected override FiniteStateMachine<Character>.State _DoTick(float deltaTime)
    {
        if (this.IsTimeOut())
        {
            return new IdleState(Content);
        }
        return this;
    }
}

} // end of namespace Client.Character
