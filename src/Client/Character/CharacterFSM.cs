/*
 * Defines the events a character's state machine receives, and the machine itself. Each event
 * class fixes its CharacterFSMEventType ID in the constructor and carries the data states read,
 * such as the receiver for Attack or the action name for Action. Move, Attack, BeKilled and
 * BeAttacked events come from pools through Create and go back through Dispose. CharacterFSM picks
 * PetIdleState or IdleState as the entry state and reports each state change to subscribers.
 * CharacterFSMState tags every state with a CharacterFSMStateType, which CurrentStateType reads.
 */
using Unique;
using Unique.FSM;
using System;

namespace Client.Character
{

public class CharacterFSMEvent : Event
{
    /// <summary>
    /// The event ID is the enum value, which states cast back with (CharacterFSMEventType)e.ID.
    /// </summary>
    public CharacterFSMEvent(CharacterFSMEventType type) : base((int)type)
    {}
}

public class MoveEvent : CharacterFSMEvent, IPoolItem, IDisposable
{
    public enum Mode
    {
        Direction,
        Position,
        Step,
    }
    public Mode   mode;
    public CALTAVIA.FFVector3 vector;

    /// <summary>
    /// Private, so instances come only from the pool via Create.
    /// </summary>
    private MoveEvent() : base(CharacterFSMEventType.Move){}

    private static readonly Pool<MoveEvent>           pool    = new Pool<MoveEvent>(() => new MoveEvent());
    /// <summary>
    /// Returns a reused instance; the caller disposes it to send it back and must not keep using it
    /// after that.
    /// </summary>
    public static MoveEvent Create(Mode mode, CALTAVIA.FFVector3 vector)
    {
        var me = pool.Spawn();
        me.mode = mode;
        me.vector = vector;
        return me;
    }

    /// <summary>
    /// Nothing to clear, as Create overwrites both fields.
    /// </summary>
    public void OnPreRecycle()   {}
    public void Dispose()      { pool.Recycle(this); }
}

public class StopMoveEvent : CharacterFSMEvent
{
    public StopMoveEvent() : base(CharacterFSMEventType.StopMove){}
}

public class RootedEvent : CharacterFSMEvent
{
    public RootedEvent() : base(CharacterFSMEventType.Rooted){}
}

public class RotateEvent : CharacterFSMEvent
{
    public CALTAVIA.FFVector3 Target   { get; private set; }
    public float Duration { get; private set; }

    public RotateEvent(CALTAVIA.FFVector3 target, float duration) : base(CharacterFSMEventType.Rotate)
    {
        this.Target   = target;
        this.Duration = duration;
    }
}

public class ControlEvent : CharacterFSMEvent
{
    public CALTAVIA.ControlType ControlType { get; private set; }

    public ControlEvent(CALTAVIA.ControlType t) : base(CharacterFSMEventType.Control) { this.ControlType = t; }
}

public class AttackEvent : CharacterFSMEvent, IPoolItem, IDisposable
{
    public CALTAVIA.Fight.ISkillReceiver Receiver
    { get; private set; }

    private AttackEvent() : base(CharacterFSMEventType.Attack){}
    private static readonly Pool<AttackEvent>   pool    = new Pool<AttackEvent>(()=>new AttackEvent());
    public static AttackEvent Create(CALTAVIA.Fight.ISkillReceiver receiver)
    {
        var ae = pool.Spawn();
        ae.Receiver = receiver;
        return ae;
    }
    public void Dispose() { pool.Recycle(this); }
    /// <summary>
    /// Drops the receiver so a pooled event does not hold on to it.
    /// </summary>
    public void OnPreRecycle() { Receiver = null; }
}

public class CastSkillEvent : CharacterFSMEvent
{
    /// <summary>
    /// Looked up through the character's skill processor when a CastSkillState prepares the cast.
    /// </summary>
    public int SkillID { get; private set; }
    public CALTAVIA.Fight.ISkillReceiver Receiver { get; private set; }

    public CastSkillEvent(int id, CALTAVIA.Fight.ISkillReceiver receiver) : base(CharacterFSMEventType.CastSkill) { this.SkillID = id; Receiver = receiver; }
}

public class CastRollEvent : CharacterFSMEvent
{
    public int SkillID { get; private set; }
    public CALTAVIA.Fight.ISkillReceiver Receiver { get; private set; }

    /// <summary>
    /// Uses the Roll event type, so states treat it as a roll rather than a normal skill cast.
    /// </summary>
    public CastRollEvent(int id, CALTAVIA.Fight.ISkillReceiver receiver) : base(CharacterFSMEventType.Roll) { this.SkillID = id; Receiver = receiver; }
}

public class ActionEvent : CharacterFSMEvent
{
    public string ActionName { get; private set; }
    /// <summary>
    /// When true and ActionState already has an action, the new action waits in the queue instead
    /// of replacing the current one.
    /// </summary>
    public bool   IsQueued { get; private set; }
    /// <summary>
    /// A looping action gets a timer in ActionState that effectively never runs out.
    /// </summary>
    public bool   IsLoop { get; private set; }

    public ActionEvent(string actionName, bool isLoop = false, bool isQueued = false) : base(CharacterFSMEventType.Action)
    {
        this.ActionName = actionName;
        this.IsQueued   = isQueued;
        this.IsLoop     = isLoop;
    }
};

public class InterruptSkillEvent : CharacterFSMEvent
{
    /// <summary>
    /// By default, any skill is interrupted and the hit reaction plays.
    /// </summary>
    public InterruptSkillEvent(bool OnlyInterruptSliderSkill = false, bool PlayDamageAction = true)
        : base(CharacterFSMEventType.Interrupt)
    {
        this.OnlyInterruptSliderSkill = OnlyInterruptSliderSkill;
        this.PlayDamageAction = PlayDamageAction;
    }

    public bool OnlyInterruptSliderSkill { get; private set; }

    public bool PlayDamageAction { get; private set; }
}

public class BeKilledEvent : CharacterFSMEvent, IPoolItem, IDisposable
{
    public int KillerID { get; private set; }
    private BeKilledEvent() : base(CharacterFSMEventType.BeKilled){}

    private static readonly Pool<BeKilledEvent>     pool = new Pool<BeKilledEvent>(() => new BeKilledEvent());
    public  static BeKilledEvent Create(int id)
    {
        var be = pool.Spawn();
        be.KillerID = id;
        return be;
    }
    public void Dispose() { pool.Recycle(this); }
    public void OnPreRecycle() {}
}

public class StruggleEvent : CharacterFSMEvent
{
    public StruggleEvent() : base(CharacterFSMEventType.Struggle){}
}

public class ReviveEvent : CharacterFSMEvent
{
    public float WaitTime;
    public ReviveEvent(float waitTime) : base(CharacterFSMEventType.Revive)
    {
        this.WaitTime = waitTime;
    }
}

public class SummonTimeoutEvent : CharacterFSMEvent
{
    public int KillerID { get; private set; }
    public SummonTimeoutEvent(int id) : base(CharacterFSMEventType.SummonTimeout) { this.KillerID = id; }
}

public class FlyEvent : CharacterFSMEvent
{
    public int  Level = 0;
    public CALTAVIA.Fight.FlyEffectData Data = null;

    /// <summary>
    /// data is dereferenced here, so it must not be null; Level is copied once, while EffectiveTime
    /// reads through Data each time.
    /// </summary>
    public FlyEvent(CALTAVIA.Fight.FlyEffectData data) : base(CharacterFSMEventType.Fly)
    {
        this.Data = data;
        this.Level = data.Level;
    }

    public float EffectiveTime{ get{ return Data.EffectiveTime; } }
}

public class BeAttackedEvent : CharacterFSMEvent, IPoolItem, IDisposable
{
    public CALTAVIA.Fight.DamageInfo Damage { get; private set; }

    /// <summary>
    /// Public, so events can also be constructed directly rather than only through Create.
    /// </summary>
    public BeAttackedEvent() : base(CharacterFSMEventType.BeAttacked){}

    private static readonly Pool<BeAttackedEvent>     pool   = new Pool<BeAttackedEvent>(() => new BeAttackedEvent());
    public static BeAttackedEvent Create(CALTAVIA.Fight.DamageInfo damage)
    {
        var be = pool.Spawn();
        be.Damage = damage;
        return be;
    }

    /// <summary>
    /// Reuses the pooled instance with its DamageInfo cleared; DamageInfo is a value type, so the
    /// cleared copy is assigned back.
    /// </summary>
    public static BeAttackedEvent Create()
    {
        var be = pool.Spawn();
        var damage = be.Damage;
        damage.Clear();
        be.Damage = damage;
        return be;
    }

    public void OnPreRecycle()   { }
    public void Dispose()      { pool.Recycle(this); }
}


public class CharacterFSM : FiniteStateMachine<Character>
{
    public event Action<CharacterFSM, CharacterFSMState> OnStateChange;

    public CharacterFSM(Character content) : base(content)
    {
        // The base machine calls this delegate to build its first state.
        EnterStateConstructor = CreateEnterState;
    }

    public FiniteStateMachine<Character>.State CreateEnterState()
    {
        // Pets start in PetIdleState; all other characters start in IdleState.
        if (Content is Pet)
        {
            return new PetIdleState(Content);
        }
        else
        {
            return new IdleState(Content);
        }
    }

    public CharacterFSMStateType CurrentStateType
    {
        get
        {
            // A current state that is not a CharacterFSMState, or no state at all, reads as IDLE.
            CharacterFSMState cs = CurrentState as CharacterFSMState;
            if (cs != null)
            {
                return cs.StateType;
            }
            return CharacterFSMStateType.IDLE;
        }
    }

    protected override void OnPreStateChange(FiniteStateMachine<Character>.State currentState, FiniteStateMachine<Character>.State nextState)
    {
        // Subscribers receive the next state from the pre-change hook, or null when that state is
        // not a CharacterFSMState.
        this.OnStateChange?.Invoke(this, nextState as CharacterFSMState);
    }
    protected override void OnPostStateChange(FiniteStateMachine<Character>.State currentState, FiniteStateMachine<Character>.State lastState)
    {
    }
}

public class CharacterFSMState : FiniteStateMachine<Character>.State
{
    /// <summary>
    /// Fixed at construction; it identifies the state kind without type checks.
    /// </summary>
    private CharacterFSMStateType _stateType;

    public CharacterFSMState(Character content, CharacterFSMStateType type) : base(content)
    {
        this._stateType = type;
    }

    public CharacterFSMStateType StateType
    {
        get{
            return this._stateType;
        }
    }
}

} // end of namespace Client.Character
