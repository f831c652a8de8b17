/*
 * Makes a battle unit's character cast its heal skill on the first tick and complete at once;
 * _OnStart only caches the character, and recycling clears it.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    //角色释放治疗技能
    public class CastHealSkill : Unique.ActionBase<CastHealSkillDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.CastHealSkill;
            }
        }

        protected override void _OnStart()
        {
            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;
        }

        protected override void _Tick(float deltaTime)
        {
            // The action completes on the same tick as the cast, with no check of FSM state or
            // result.
            _actor.CastHealSkill();
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }

        private Character.Character _actor;
    }
}
