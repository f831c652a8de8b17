/*
 * Removes and then adds buffs on one character, all within _OnStart, and then completes. The
 * character is the context target when useContextTarget is set, otherwise the owning battle unit's
 * character; if it is missing, the action interrupts.
 */
using CALTAVIA;
using Client.Character;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class ChangeBuff : ActionBase<ChangeBuffDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.ChangeBuff;
            }
        }

        protected override void _OnStart()
        {
            var descriptor = _descriptor;
            Character.Character character = null;
            if (descriptor.useContextTarget)
            {
                character = ActionHelper.GetCharacter(_context.targetObject);
                if (character == null)
                {
                    _Interrupt();
                    return;
                }
            }
            else
            {
                var owner = _owner as BattleStageUnit;
                if (owner == null || owner.Character == null)
                {
                    _Interrupt();
                    return;
                }
                character = owner.Character;
            }
            BuffProcessor buffProcessor = character.GetBuffProcessor();
            // Removal runs before adding, so an ID that is in both lists is removed first and then
            // added again.
            if (descriptor.removeBuffIDs != null && descriptor.removeBuffIDs.Count > 0)
            {
                buffProcessor.DisperseBuffs(descriptor.removeBuffIDs, null);
            }

            if (descriptor.addBuffIDs != null && descriptor.addBuffIDs.Count > 0)
            {
                // Each ID is added in list order, so a duplicate in the list leads to repeated
                // AddBuff calls.
                for (int i = 0; i < descriptor.addBuffIDs.Count; ++i)
                {
                    buffProcessor.AddBuff(character,
                                          descriptor.addBuffIDs[i]);
                }
            }
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
