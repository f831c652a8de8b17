/*
 * Plays a named animation or the damage animation for a timed duration, then switches state when
 * the timer runs out. Entering through an Action event plays caller-chosen animations that can be
 * queued one after another. Entering through BeKilled plays the damage animation and then goes to
 * DeadState. _SetActionEvent either replaces the current animation or appends it to a queue
 * created on first use, and _Load sets the timer from the animation length before playing. Gravity
 * is off for the whole stay and comes back on exit.
 */
using CALTAVIA.Fight;
using Unique;
using Unique.FSM;
using System.Collections.Generic;

namespace Client.Character
{

public class ActionState : CharacterFSMState
{
    public ActionState(Character content) : base(content, CharacterFSMStateType.ACTION)
    {
    }

    /// <summary>
    /// Holds queued ActionEvents waiting for the current animation to time out; it is created only
    /// when the first queued event arrives.
    /// </summary>
    private Queue<ActionEvent> queuedAction = null;
    private string             actionName   = "";
    private float              actionLength = 0.0f;
    private bool               actionPlayed = false;

    /// <summary>
    /// Records the event that entered this state; on timeout it picks the next state, so BeKilled
    /// leads to DeadState.
    /// </summary>
    private CharacterFSMEventType fromEvent = CharacterFSMEventType.Tick;

    /// <summary>
    /// False only when entered by an Action event, which is the only case where the queue is
    /// drained on timeout.
    /// </summary>
    private bool                  useInFight = true;
    private float                 fade       = 0.2f;

    protected override void _OnReset () {}

    protected override void _OnEnter(Event e, FiniteStateMachine<Character>.State lastState)
    {
        // Reset on entry so the zero fade used for BeKilled does not carry into a later Action
        // entry.
        fade = 0.2f;

        fromEvent = (CharacterFSMEventType)e.ID;

        switch (fromEvent)
        {
        case CharacterFSMEventType.Action:
            this.useInFight = false;
            _SetActionEvent(e as ActionEvent);
            break;
        case CharacterFSMEventType.BeKilled:
            this.useInFight = true;
            actionPlayed   = false;
            // Not played here: actionPlayed is false, so the first _DoTick before the timer
            // expires starts it.
            actionName     = Content.DamageAction;
            actionLength   = Content.GetActionLength(this.actionName);
            this.RedefineTimer(actionLength);
            // A zero fade starts the damage animation without cross-fading from the previous one.
            fade = 0;
            break;
        }

        Content.HasGravity = false;
    }

    protected override void _OnExit(Event e, FiniteStateMachine<Character>.State nextState)
    {
        Content.HasGravity = true;
    }

    protected override FiniteStateMachine<Character>.State _DoEvent(Event e)
    {
        // While the character reports that its current action cannot be stopped, every event is
        // ignored and the state stays.
        if (!Content.CanStopCurrentAction()) return this;

        switch ((CharacterFSMEventType)e.ID)
        {
        case CharacterFSMEventType.Move:
            return new MoveState(Content);
        case CharacterFSMEventType.Rooted:
            return new RootedState(Content);
        case CharacterFSMEventType.Disappear:
            return new DisapperState(Content);
        case CharacterFSMEventType.Control:
        {
            return new ControlledState(Content);
        }
        case CharacterFSMEventType.Action:
            // A new Action event in this state restores the default fade before the animation is
            // replaced or queued.
            this.fade = 0.2f;
            _SetActionEvent(e as ActionEvent);
            break;
        case CharacterFSMEventType.BeAttacked:
            return new HitState(Content);
        case CharacterFSMEventType.Fly:
            return new FlyState(Content);
        case CharacterFSMEventType.Attack:
            return new CastSkillState(Content);
        case CharacterFSMEventType.CastSkill:
            // A silenced character ignores CastSkill and keeps playing the action.
            if(!Content.IsSilence)
                return new CastSkillState(Content);
            break;
        case CharacterFSMEventType.Roll:
            return new CastSkillState(Content);
        }
        return this;
    }

    protected override FiniteStateMachine<Character>.State _DoTick(float deltaTime)
    {
        if (this.IsTimeOut())
        {
            // Revive breaks out and falls through to the same HP, queue and idle checks as any
            // other entry event.
            switch (fromEvent)
            {
            case CharacterFSMEventType.BeKilled:
            case CharacterFSMEventType.BeKilledImmediately:
            case CharacterFSMEventType.SummonTimeout:
                return new DeadState(Content);
            case CharacterFSMEventType.Struggle:
                return new StruggleState(Content);
            case CharacterFSMEventType.Revive:
                break;
            }

            // Zero HP also ends in DeadState, however the state was entered.
            if (Content.HPIsZero())
            {
                return new DeadState(Content);
            }

            if (!this.useInFight)
            {
                // Example: A plays while B and C are queued. When A's timer runs out, B loads and
                // the state stays, then C loads, then IdleState follows once the queue is empty.
                if (this.queuedAction != null && this.queuedAction.Count > 0)
                {
                    this._Load(this.queuedAction.Dequeue());
                    return this;
                }
            }

            return new IdleState(Content);
        }
        else
        {
            if (!this.actionPlayed)
            {
                // PlayAction is retried every tick until PlayAnimation reports success, because
                // actionPlayed holds its return value.
                PlayAction();
            }
        }

        return this;
    }

    private void _SetActionEvent(Unique.FSM.Event e)
    {
        ActionEvent ae = (ActionEvent)e;

        // A non-queued event, or one arriving before any action name was loaded, drops the queue
        // and plays at once. actionName is never cleared afterwards, so later queued events keep
        // waiting behind the current action.
        if (!ae.IsQueued || this.actionName.IsNullOrEmpty())
        {
            this.queuedAction?.Clear();
            this._Load(ae);
        }
        else
        {
            if (this.queuedAction == null)
            {
                this.queuedAction = new Queue<ActionEvent>();
            }
            this.queuedAction.Enqueue(ae);
        }
    }

    private void PlayAction()
    {
        actionPlayed = Content.PlayAnimation(actionName, start: 0.0f, fade: this.fade);
    }

    private void _Load(ActionEvent e)
    {
        this._Load(e.ActionName, e.IsLoop);
    }

    private void _Load(string actionName, bool isLoop = false)
    {
        this.actionPlayed = false;
        this.actionName = actionName;
        // A looping action gets float.MaxValue, so its timer effectively never runs out; it ends
        // only when a non-queued Action event or a state transition replaces it.
        if (!isLoop)
        {
            actionLength = Content.GetActionLength(this.actionName);
            this.RedefineTimer(actionLength);
        }
        else
        {
            this.RedefineTimer(float.MaxValue);
        }

        this.PlayAction();
    }
}

} // end of namespace Client.Character
