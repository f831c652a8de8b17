/*
 * Hides the receiving character while its skill is still effecting. On start it sends a
 * skill-interrupt event to the character's state machine, hides the model and foot effects, and
 * turns the stage unit's AI off; on finish it shows the model and foot effects again and turns the
 * AI back on.
 */
namespace CALTAVIA.Fight
{
    using Client.Character;

    public class VanishEffect : Effect
    {
        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
        }

        public override void OnStateStart()
        {
            Client.Character.Character character = _receiver as Client.Character.Character;

            if (character != null)
            {
                character.InputFSMEvent(new InterruptSkillEvent(false, false));
                character.Visible = false;
                character.Disable(CharacterViewFlag.FootGfx);
                // The stage unit can be null, so AI is only switched off when one exists;
                // OnStateFinish applies the same check when switching it back on.
                if (character.stageUnit != null) character.stageUnit.SetAIActive(false);
            }
        }

        /// <summary>
        /// Returns false once the skill stops effecting; with no skill set it keeps returning true
        /// every tick.
        /// </summary>
        public override bool OnStateTick(float deltaTime)
        {
            if (_skill != null && !_skill.IsEffecting)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reverses the start steps except the interrupt, and does so the same way whether or not
        /// the state was interrupted.
        /// </summary>
        public override void OnStateFinish(bool interrupt)
        {
            Client.Character.Character character = _receiver as Client.Character.Character;
            
            if (character != null)
            {
                character.Visible = true;
                character.Enable(CharacterViewFlag.FootGfx);
                if (character.stageUnit != null) character.stageUnit.SetAIActive(true);
            }
        }
    }
}
