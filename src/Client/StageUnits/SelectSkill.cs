/*
 * Action that stores a skill ID from the owner's active skills in the context's selectedSkillID
 * and resets that skill's cooldown, completing inside _OnStart.
 */
using CALTAVIA;
using Unique;

namespace Client.StageUnits
{
    public class SelectSkill : ActionBase<Metadata.SelectSkillDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.SelectSkill; } }

        protected override void _OnStart()
        {
            var arg = _descriptor;
            int skillIdx = arg.skillIndex;


            var battleUnit = _owner as BattleStageUnit;
            
            // Reset to 0 first, so an owner that is not a BattleStageUnit leaves no selection.
            _context.selectedSkillID = 0;

            if (battleUnit != null) {
                _context.selectedSkillID = battleUnit.Character.GetActiveSkills().GetItemEx(skillIdx);
                // Only a positive ID is looked up, and the cooldown reset is skipped if the
                // processor has no such skill.
                if (_context.selectedSkillID > 0)
                {
                    var skill = battleUnit.Character.GetSkillProcessor().GetSkill(_context.selectedSkillID);
                    if (skill != null) skill.ResetCoolTime();
                }
            }

            base._OnStart();
            _Complete();
        }

        protected override void _PrepareRecycle() { }
    }

}
