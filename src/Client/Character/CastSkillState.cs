/*
 * Runs one skill cast for a character. It picks the skill from an Attack, CastSkill or Roll event
 * and casts it on the receiver. Each tick it then drives model and weapon hiding, auto-rotation
 * toward the receiver, manual movement and the skill's animation actions, until the skill stops
 * effecting. Normal attacks walk through the character's AttackSections combo list, advancing
 * AttackSection when a section is interrupted by the next attack and once more when the state
 * exits. _PrepareSkill validates the skill, stores it with its receiver and posts passive-skill
 * events, and _CastSkill then starts it; both also run from _DoEvent to chain a new cast without
 * leaving the state. Incoming events either hand over to another state, loop the running skill, or
 * are ignored while the skill refuses interruption.
 */
using CALTAVIA.Fight;
using Unique;
using Unique.FSM;
using CALTAVIA;
using Unique.StageUnits;
using System.Collections.Generic;

namespace Client.Character
{

public class CastSkillState : CharacterFSMState
{
    public CastSkillState(Character content) : base(content, CharacterFSMStateType.CASTSKILL)
    {}

    /// <summary>
    /// Returns the skill being cast, or null when no skill was prepared or after exit has cleared
    /// it.
    /// </summary>
    public Skill GetSkill()
    {
        return _skill;
    }

    protected override void _OnReset () {}

    protected override void _OnEnter(Event e, FiniteStateMachine<Character>.State lastState)
    {
        // Marks this cast as part of the normal-attack combo, which changes how later Attack
        // events and exit are handled.
        if (e.ID == (int)CharacterFSMEventType.Attack)
        {
            _isNormalAttack = true;
        }
        // If _PrepareSkill fails, _skill stays null and the next tick returns to IdleState unless
        // a cutscene is running.
        _skill = null;

        if (_PrepareSkill(e))
        {
            _CastSkill();
        }
    }

    protected override void _OnExit(Event e, FiniteStateMachine<Character>.State nextState)
    {
        // Moves the combo forward so the next Attack starts from the following section, and
        // restarts the attack timer.
        if (_isNormalAttack)
        {
            Content.AttackSection += 1;
            Content.ResetAttackTimer();
        }

        // Undoes any hiding, collision change or animation the skill left on the character, then
        // interrupts the skill and releases it.
        if (_skill != null)
        {
            Content.Visible = true;
            Content.Enable(CharacterViewFlag.Weapon);
            Content.HitWithOthers = true;
            Content.StopAction();

            _skill.Interrupt();
            _skill = null;
            _modelHided = false;
            _weaponHided = false;
        }
    }

    protected override FiniteStateMachine<Character>.State _DoEvent(Event e)
    {
        switch ((CharacterFSMEventType)e.ID)
        {
        case CharacterFSMEventType.Disappear:
            return new DisapperState(Content);
        case CharacterFSMEventType.Rooted:
            return new RootedState(Content);
        case CharacterFSMEventType.Control:
            // Control, Interrupt, BeAttacked and Fly notify listeners through
            // SkillInterruptedEvent before leaving; the other exits rely on _OnExit alone.
            _SkillBeInterrupted();
            return new ControlledState(Content);
        case CharacterFSMEventType.BeKilled:
        case CharacterFSMEventType.BeKilledImmediately:
            return new DeadState(Content);
        case CharacterFSMEventType.Struggle:
            return new StruggleState(Content);
        case CharacterFSMEventType.SummonTimeout:
            return new DeadState(Content);
        case CharacterFSMEventType.Interrupt:
        {
            InterruptSkillEvent ise = e as InterruptSkillEvent;
            if (ise != null)
            {
                // A slider-only interrupt acts only while the skill is in its slider time;
                // otherwise the event is ignored and the cast continues.
                if (ise.OnlyInterruptSliderSkill)
                {
                    if (this._skill != null && this._skill.IsInSliderTime)
                    {
                        _SkillBeInterrupted();

                        // The hit reaction plays only if the event asks for it and the character
                        // lacks RESIST_HIT; otherwise the state goes straight to IdleState.
                        if (ise.PlayDamageAction && !Content.GetStatus(StatusType.RESIST_HIT))
                        {
                            return new HitState(Content);
                        }
                        else
                        {
                            return new IdleState(Content);
                        }
                    }
                }
                else
                {
                    _SkillBeInterrupted();

                    if (ise.PlayDamageAction && !Content.GetStatus(StatusType.RESIST_HIT))
                    {
                        return new HitState(Content);
                    }
                    else
                    {
                        return new IdleState(Content);
                    }
                }
            }
            break;
        }
        case CharacterFSMEventType.Move:
            // With no skill, Move always leaves; with a skill, the skill's interrupt rule decides.
            if (this._skill == null || this._skill.CanInterrupt(CharacterFSMEventType.Move))
            {
                return new MoveState(Content);
            }
            break;
        case CharacterFSMEventType.CastSkill:
            if (this._skill != null)
            {
                CastSkillEvent ce = e as CastSkillEvent;
                // Recasting the same looping skill while it loops hands it the new receiver
                // instead of restarting it.
                if (ce != null && ce.SkillID == this._skill.ID)
                {
                    if (this._skill.IsLoop && this._skill.IsLooping)
                    {
                        if (_LoopSkill(e))
                        {
                            return this; //Loop
                        }
                    }
                }
                // A different skill, or a failed loop, starts a fresh CastSkillState if the
                // running skill allows interruption and the character is not silenced.
                if (this._skill.CanInterrupt(CharacterFSMEventType.CastSkill) && !Content.IsSilence)
                {
                    return new CastSkillState(Content);
                }
            }
            else if (this._skill == null)
            {
                // Without a running skill, the cast is prepared and started in place, with no
                // state change.
                if ( 	this._PrepareSkill(e))
                {
                    return this._CastSkill();
                }
            }
            break;
        case CharacterFSMEventType.Attack:
        {
            // Inside the combo, a further Attack first tries to loop the current section, then
            // chains to the next section in place.
            if (this._isNormalAttack)
            {
                if (this._skill != null && this._skill.IsLoop && this._skill.IsLooping)
                {
                    if (_LoopSkill(e))
                    {
                        return this; //Loop
                    }
                }
                if (this._PrepareSkill(e))
                {
                    return this._CastSkill();
                }
            }
            else if (this._skill == null || this._skill.CanInterrupt(CharacterFSMEventType.Attack))
            {
                // Outside the combo, an Attack leaves for a new CastSkillState when no skill runs
                // or the running skill allows it.
                return new CastSkillState(Content);
            }
        }
        break;
        case CharacterFSMEventType.Roll:
            if (this._skill == null || this._skill.CanInterrupt(CharacterFSMEventType.Roll))
            {
                return new CastSkillState(Content);
            }
            break;
        case CharacterFSMEventType.BeAttacked:
            // Roll skills ignore hit reactions; any other skill, or none, is interrupted and
            // replaced by HitState.
            if (this._skill == null || !this._skill.Data.IsRollSkill)
            {
                _SkillBeInterrupted();
                return new HitState(Content);
            }
            break;
        case CharacterFSMEventType.Fly:
            _SkillBeInterrupted();
            return new FlyState(Content);
        }
        return this;
    }

    protected override FiniteStateMachine<Character>.State _DoTick(float deltaTime)
    {
        // During a stage animation with the AI not ticking, a missing or finished skill keeps this
        // state instead of returning to IdleState.
        bool inCutscene = Content.stageUnit != null && Content.stageUnit.InAnim && !Content.IsAITicking();
        if (this._skill == null)
        {
            return inCutscene ? this : new IdleState(Content);
        }

        if (this._receiver == null)
        {
            return inCutscene ? this : new IdleState(Content);
        }
        // The end of the skill's own effect window ends the cast.
        if (!this._skill.IsEffecting)
        {
            return inCutscene ? this : new IdleState(Content);
        }

        // hide model
        if (this._skill.NeedHideModel())
        {
            // Hiding is reapplied each tick from the skill's current needs; _modelHided ensures
            // visibility is restored only if this state hid the model.
            this._modelHided = true;
            Content.Visible = false;
        }
        else if (this._modelHided)
        {
            this._modelHided = false;
            Content.Visible = true;
        }

        // hide weapon
        if (this._skill.NeedHideWeapon())
        {
            this._weaponHided = true;
            Content.Disable(CharacterViewFlag.Weapon);
        }
        else if (this._weaponHided)
        {
            this._weaponHided = false;
            Content.Enable(CharacterViewFlag.Weapon);
        }

        // Counts time since the last _CastSkill, which resets it.
        this.autoRotateTimer.Increase(deltaTime);
        if (this._skill.IsAutoRotate)
        {
            // Rotation runs only between AutoRotateDelayTime and AutoRotateEndTime after the cast.
            if (this.autoRotateTimer.Current < this._skill.AutoRotateEndTime)
            {
                if (this.autoRotateTimer.Current > this._skill.AutoRotateDelayTime)
                {
                    var toDir = this._skill.Receiver.GetActorPosition() - Content.Position;
                    if (!toDir.IsZero())
                    {
                        var toRot = FFRotation1.LookAt(toDir);
                        // After the turn time has passed, the rotation snaps; before that, it
                        // tweens over the remaining turn time. For example, delay 0.1, turn 0.3
                        // and current 0.25 give a 0.15 tween.
                        if (this.autoRotateTimer.Current > this._skill.AutoRotateDelayTime + this._skill.AutoRotateTurnTime)
                        {
                            Content.Rotation = toRot;
                        }
                        else
                        {
                            Content.TweenRotation(toRot, this._skill.AutoRotateDelayTime + this._skill.AutoRotateTurnTime - this.autoRotateTimer.Current);
                        }
                    }
                }
            }
        }
        // manually move and rotate
        if (Content.IsManuallyMoving())
        {
            if (this._skill.IsManuallyMove)
            {
                // Example: ManuallyMoveSpeed 2 and deltaTime 0.05 give 0.1; with relative speed
                // and MoveSpeed 3 it becomes 0.3. Attack and cast speed factors then multiply in
                // where enabled.
                float distance = this._skill.ManuallyMoveSpeed * deltaTime;
                if (this._skill.IsManuallyMoveSpeedRelative)
                {
                    distance *= Content.MoveSpeed;
                }
                if (this._skill.IsUseAttackSpeed)
                {
                    distance *= Content.GetSkillAttackSpeed();
                }
                if (this._skill.IsUseCastSpeed)
                {
                    distance *= Content.GetSkillCastSpeed();
                }
                FFVector3 displacement = Content.GetManuallyMoveDirection().ToVector3() * distance;
                Content.PhysicsMove(displacement);
            }
            if (this._skill.IsManuallyRotate)
            {
                Content.TweenRotation(Content.GetManuallyMoveDirection(), this._skill.ManuallyRotateDelay);
            }
        }


        if (this._skill.ActionGotoNextBlock)
        {
            // Cleared here so the block's action list is loaded only once per block change.
            this._skill.ActionGotoNextBlock = false;

            this._playingSkillBlock = this._skill.GetPlayingSkillBlock();
            this._prepareActions.Clear();
            if (this._playingSkillBlock != null)
            {
                for (int i = 0; i < this._playingSkillBlock.SkillActions.Count; i++)
                {
                    this._prepareActions.AddLast(this._playingSkillBlock.SkillActions[i]);
                }
            }
        }

        SkillAction freshAction = null;
        while (this._prepareActions.Count > 0)
        {
            var first = this._prepareActions.First.Value;
            // Action start times are relative to the end of the previous block; an action is due
            // once LastSkillBlockEndTime plus its start time is not after CurrentTime.
            if (first.ActionStartTime + this._skill.LastSkillBlockEndTime > this._skill.CurrentTime)
            {
                break;
            }
            this._prepareActions.RemoveFirst();
            // Every due action is removed but only the last one is played. For example, actions at
            // 0, 0.2 and 0.5 with block end 1.0 and CurrentTime 1.3 play the 0.2 action and keep
            // the 0.5 one waiting.
            freshAction = first;
        }
        if (freshAction != null)
        {
            Content.PlayAttackAction(freshAction.ActionName, this._skill.IsUseAttackSpeed, this._skill.IsUseCastSpeed, fadeLength: freshAction.FadeLength);
        }

        if (this._isNormalAttack)
        {
            // Keeps the attack timer from running out while the normal attack is still being cast.
            Content.ResetAttackTimer();
        }

        return this;
    }

    /// <summary>
    /// Passes the receiver from an Attack, CastSkill or Roll event to the running skill's Loop and
    /// returns its result. Returns false when the event is of the wrong class or no skill is
    /// running.
    /// </summary>
    private bool _LoopSkill(Event e)
    {

        switch ((CharacterFSMEventType)e.ID)
        {

        case CharacterFSMEventType.Attack:
        {
            var ae = e as AttackEvent;
            if (ae == null)
            {
                return false;
            }
            if (this._skill != null)
            {
                return this._skill.Loop(ae.Receiver);
            }
            break;
        }

        case CharacterFSMEventType.CastSkill:
        {
            var ce = e as CastSkillEvent;
            if (ce == null)
            {
                return false;
            }
            if (this._skill != null)
            {
                return this._skill.Loop(ce.Receiver);
            }
            break;
        }

        case CharacterFSMEventType.Roll:
        {
            var ce = e as CastRollEvent;
            if (ce == null)
            {
                return false;
            }
            if (this._skill != null)
            {
                return this._skill.Loop(ce.Receiver);
            }
            break;
        }

        }
        return false;
    }

    /// <summary>
    /// Chooses the skill for an event and stores it with its receiver. Returns false without
    /// replacing _skill when the event is of the wrong class, the running skill refuses
    /// interruption, or the new skill is missing or cannot be cast on the receiver.
    /// </summary>
    private bool _PrepareSkill(Event e)
    {

        switch ((CharacterFSMEventType)e.ID)
        {

        case CharacterFSMEventType.Attack:
        {
            // A character with no combo list cannot make a normal attack.
            if (Content.GetCharacterData().AttackSections == null)
            {
                return false;
            }

            var ae = e as AttackEvent;
            if (ae == null)
            {
                return false;
            }

            int lastSection = Content.AttackSection;
            int nextId;
            Skill nextSkill;
            if (this._skill != null)
            {
                // Chaining interrupts the running section and moves to the next one; a running
                // section that refuses interruption blocks the attack.
                if (this._skill.CanInterrupt((CharacterFSMEventType)e.ID))
                {
                    this._skill.Interrupt();
                    Content.AttackSection += 1;
                }
                else
                {
                    return false;
                }
            }

            // Example: with AttackSections {101, 102, 103} and section 0 running and
            // interruptible, AttackSection becomes 1 and skill 102 is looked up.
            nextId = Content.GetCharacterData().AttackSections[Content.AttackSection];
            nextSkill = Content.GetSkillProcessor().GetSkill(nextId);
            if (nextSkill == null || nextSkill.CanCast(ae.Receiver) != FFResult.Success)
            {
                // Rolls the section back when the next skill cannot be used, so a failed attack
                // does not skip a combo step.
                Content.AttackSection = lastSection;
                return false;
            }
            this._skill = nextSkill;
            this._receiver = ae.Receiver;
            // The Attack passive event carries the receiver's ID, while the skill-cast events
            // below carry the caster's own ID.
            Content.PutPassiveSkillEvent(PassiveSkillEventType.Attack, SkillEventParam.Create(this._receiver.GetID(), _skill.ID));

            if(_skill.Data.IsHealSkill)
                Content.PutPassiveSkillEvent(PassiveSkillEventType.UseHealSkill, SkillEventParam.Create(Content.GetID(), _skill.ID));

            return true;
        }

        case CharacterFSMEventType.CastSkill:
        {
            var ce = e as CastSkillEvent;
            if (ce == null)
            {
                return false;
            }

            if (this._skill != null)
            {
                // Unlike the Attack path, the running skill is only checked here, not interrupted.
                if (!this._skill.CanInterrupt((CharacterFSMEventType)e.ID))
                {
                    return false;
                }
            }

            var nextSkill = Content.GetSkillProcessor().GetSkill(ce.SkillID);
            if (nextSkill == null || nextSkill.CanCast(ce.Receiver) != FFResult.Success)
            {
                return false;
            }

            this._skill = nextSkill;
            this._receiver = ce.Receiver;
            Content.PutPassiveSkillEvent(PassiveSkillEventType.UseSkill, SkillEventParam.Create(Content.GetID(), _skill.ID));
            if(_skill.Data.IsHealSkill)
               Content.PutPassiveSkillEvent(PassiveSkillEventType.UseHealSkill, SkillEventParam.Create(Content.GetID(), _skill.ID));
            //只有切换职业的技能，才会触发这个
            SkillData data = this._skill.Data as SkillData;
            if(data != null && data.conf.skill_type == SkillType.SwitchSkill)
                Content.PutPassiveSkillEvent(PassiveSkillEventType.UseUltiSkill, SkillEventParam.Create(Content.GetID(), _skill.ID));

            return true;
        }

        case CharacterFSMEventType.Roll:
        {
            var ce = e as CastRollEvent;
            if (ce == null)
            {
                return false;
            }

            if (this._skill != null)
            {
                if (!this._skill.CanInterrupt((CharacterFSMEventType)e.ID))
                {
                    return false;
                }
            }

            var nextSkill = Content.GetSkillProcessor().GetSkill(ce.SkillID);
            if (nextSkill == null || nextSkill.CanCast(ce.Receiver) != FFResult.Success)
            {
                return false;
            }

            // Rolls post no passive-skill events.
            this._skill = nextSkill;
            this._receiver = ce.Receiver;
            return true;
        }

        }
        return false;
    }

    private FiniteStateMachine<Character>.State _CastSkill()
    {
        // Rechecks the stored skill against the stored receiver; a failed check leaves the skill
        // uncast and the state unchanged.
        if (this._skill != null && this._skill.CanCast(this._receiver) == FFResult.Success)
        {
            if (Content is Hero)
            {
                var unit = Content.stageUnit;
                var hero = Content as Hero;
                if (unit != null && unit.InFight)
                {
                    // Heroes already in a fight may show one of their configured stay-in-fight
                    // lines, with the configured probability, when they cast.
                    FightRandomMan.RandomShowDlg(hero, hero.Data.Conf.stay_fight_dialogue_probability, hero.Data.Conf.stay_fight_dialogues);
                }
            }
            this._skill.Cast(this._receiver);
            // Starts the auto-rotate clock at the moment of casting.
            this.autoRotateTimer.Reset();
        }
        return this;
    }

    private void _SkillBeInterrupted()
    {
        if (this._skill == null || Content == null) return;
        // The event is fired for immediate handling and then disposed by the using block.
        using (SkillInterruptedEvent se = SkillInterruptedEvent.Create(this._skill.ID, Content.ID))
        {
            Singleton<StageEventManager>.Instance.FireEvent(se, StageEventManager.Usage.Immediate);
        }
    }

    /// <summary>
    /// The skill currently being cast; null until _PrepareSkill succeeds and after _OnExit.
    /// </summary>
    private Skill              _skill;
    /// <summary>
    /// Set only when entered by an Attack event; nothing in this class clears it.
    /// </summary>
    private bool               _isNormalAttack = false;
    /// <summary>
    /// The target chosen by the last successful _PrepareSkill; null makes the next tick return to
    /// IdleState.
    /// </summary>
    private ISkillReceiver     _receiver = null;

    /// <summary>
    /// Record whether this state hid the model or weapon, so that only those changes are undone.
    /// </summary>
    private bool               _modelHided = false;
    private bool               _weaponHided = false;

    private SkillBlock                         _playingSkillBlock = null;
    /// <summary>
    /// Actions of the playing skill block that have not yet started, in list order.
    /// </summary>
    private readonly LinkedList<SkillAction>   _prepareActions = new LinkedList<SkillAction>();

    /// <summary>
    /// Elapsed-time counter used by auto-rotation, built with an infinite bound.
    /// </summary>
    private readonly Counter                   autoRotateTimer = new Counter(float.PositiveInfinity);
}

} // end of namespace Client.Character
