/*
 * Casts the context's selected skill, or a normal attack, on the context target, and can wait for
 * the cast to wind down. _OnStart checks the skill ID and the target. _Tick waits until
 * _CanCastSkill allows the cast, sends it once, then watches the FSM state. The action completes
 * when the character leaves CASTSKILL, or, when waitSkillEnd is off, as soon as the effecting
 * skill can be interrupted by an attack. _PrepareRecycle resets the cast flags so a pooled
 * instance starts fresh.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    //角色释放技能
    public class CastSkill : Unique.ActionBase<CastSkillDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.CastSkill;
            }
        }

        protected override void _OnStart()
        {
            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;
            // A negative ID aborts; zero is accepted and later means a normal attack.
            if (_context.selectedSkillID < 0)
            {
                _Interrupt();
                return;
            }
            _target = ActionHelper.GetCharacter(_context.targetObject);
            if (_target == null)
            {
                _Interrupt();
                return;
            }
            _waitSkillEnd = _descriptor.waitSkillEnd;
        }

        protected override void _Tick(float deltaTime)
        {
            if (!_skillCasted)
            {
                if (!_CanCastSkill())
                    return;

                _skillCasted = true;

                // The result starts as success so that the normal-attack path, which returns no
                // result, passes the check below.
                FFResult result = FFResult.Success;
                // An ID above zero casts that skill. Zero falls back to the attack in
                // normal-attack slot 0 when the character has one; otherwise nothing is cast, and
                // a later tick completes once the state is not CASTSKILL.
                if (_context.selectedSkillID > 0)
                    result = ActionHelper.CastSkill(_actor, _context.selectedSkillID, true, _target);
                else if (_actor.GetNormalAttackSkill(0) > 0)
                    _actor.CastNormalAttack(_target);

                if (result != FFResult.Success)
                {
                    _Interrupt();
                    return;
                }
            }
            else
            {
                CharacterFSMStateType fsmStateType = _actor.GetFSMState();
                if (fsmStateType != CharacterFSMStateType.CASTSKILL)
                {
                    _Complete();
                    return;
                }
                if (!_waitSkillEnd)
                {
                    // The effecting skill is fetched on one tick and only tested from the tick
                    // after that.
                    if (_skill == null)
                    {
                        _skill = _actor.GetEffectingSkill();
                    }
                    else
                    {
                        //技能在释放阶段
                        if (_skill.CanInterrupt(CharacterFSMEventType.Attack))
                        {
                            _Complete();
                            return;
                        }
                    }
                }
            }
        }

        bool _CanCastSkill()
        {
            CharacterFSMStateType fsmStateType = _actor.GetFSMState();
            if (fsmStateType == CharacterFSMStateType.IDLE ||
                fsmStateType == CharacterFSMStateType.MOVE ||
                fsmStateType == CharacterFSMStateType.ACTION)
            {
                return true;
            }
            // From HIT, only a configured skill whose cancel_hit flag is set may cut in.
            if (fsmStateType == CharacterFSMStateType.HIT)
            {
                ConfSkill skillData = Config.Get<ConfSkill>(_context.selectedSkillID);
                if (skillData != null && skillData.cancel_hit)
                {
                    return true;
                }
            }
            else if (fsmStateType == CharacterFSMStateType.CASTSKILL)
            {
                Skill currentSkill = _actor.GetEffectingSkill();
                // The event type the current skill is asked about depends on the input: Attack for
                // a normal attack, Roll for a roll skill, CastSkill otherwise.
                CharacterFSMEventType inputEventType = CharacterFSMEventType.Attack;
                if (_context.selectedSkillID > 0)
                {
                    SkillProcessor skillProcessor = _actor.GetSkillProcessor();
                    Skill inputSkill = skillProcessor.GetSkill(_context.selectedSkillID);
                    inputEventType = inputSkill.Data.IsRollSkill ? CharacterFSMEventType.Roll : CharacterFSMEventType.CastSkill;
                }
                // In CASTSKILL with no effecting skill, the cast is also allowed.
                if (currentSkill == null || currentSkill.CanInterrupt(inputEventType))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
            _skillCasted = false;
            _skill = null;
        }

        private Character.Character _actor;
        private Character.Character _target;
        private Skill _skill;
        bool _skillCasted = false;
        bool _waitSkillEnd = false;
    }
}
