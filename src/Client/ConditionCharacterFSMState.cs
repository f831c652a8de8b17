/*
 * Reports whether a monster character is in a given FSM state and, while it is casting, optionally
 * whether it is casting a given skill. A self target is found at build. Any other target is looked
 * up on each calculation until found, after which its character is cached in _actor.
 */
using CALTAVIA;
using Unique;
using Unique.StageUnits;
using Metadata;
using Client.Character;
using Client.StageUnits;

namespace Client
{
    /// <summary>
    /// 角色状态-监控
    /// </summary>
    public class ConditionCharacterFSMState : Condition<CharacterFSMStateDescriptor>
    {
        protected Character.Character _actor;

        protected override bool _CalculateImpl()
        {
            CharacterFSMStateDescriptor data = _descriptor;
            if (_actor == null)
            {
                var monster = _finder.GetActor(_descriptor.target) as StageUnit;
                if (monster == null)
                {
                    // A removed unit will not return, so the error result is used. Otherwise false
                    // is returned and the lookup repeats on the next call.
                    if (Singleton<StageUnitManager>.Instance.IsRemoved(_descriptor.target.type, _descriptor.target.id))
                        return _ResultWhenError();
                    else return false;
                }
                _actor = _GetCharacter(monster);
                if (_actor == null)
                    return _ResultWhenError();
            }

            bool satified = (int)_actor.GetFSMState() == data.type;
            // The skill ID is compared only when extraData is set and the state is CASTSKILL. In
            // any other state the condition matches on the state alone.
            if (satified && data.extraData != null && _actor.GetFSMState() == CharacterFSMStateType.CASTSKILL)
            {
                satified = _actor.GetEffectingSkillID() == data.extraData.skillID;
            }
            return satified;
        }

        protected override void _OnBuildCompleted()
        {
            CharacterFSMStateDescriptor data = _descriptor;
            if (_descriptor.target.isSelf)
            {
                StageUnit actor = _finder.GetActor(_descriptor.target) as StageUnit;
                if (actor != null)
                {
                    _actor = _GetCharacter(actor);
                }
                else
                {
                    LogMan.Error("Cannot Find Actor({0},{1}) In ConditionCharacterFSMState.", data.target.type, data.target.id);
                }
            }
        }

        /// <summary>
        /// 从StageUnit中获取Character
        /// </summary>
        protected Character.Character _GetCharacter(StageUnit unit)
        {
            // Only monster units give a character. Any other type logs an error and returns null,
            // which _CalculateImpl reports as the error result.
            if (unit.type == UnitType.UnitTypeMonster)
            {
                var monster = unit as Monster;
                return monster.Character;
            }
            LogMan.Error("unit.type Not Matched({0})! In ConditionCharacterFSMState.", unit.type);
            return null;
        }

        protected override void _Stop()
        {
        }
    }
}
