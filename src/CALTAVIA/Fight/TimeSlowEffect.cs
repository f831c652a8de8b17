/*
 * Slows the receiving character by setting its time scale while the effect runs, and puts the
 * scale back to 1 when the effect ends.
 */
namespace CALTAVIA.Fight
{
    public class TimeSlowEffect : Effect
    {
        private TimeSlowEffectData data;

        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            this.data = data as TimeSlowEffectData;
            // EffectiveTime is multiplied by the scale, so an effective time of 4 with a scale of
            // 0.5 becomes 2; with non-matching data the time is left unchanged.
            if (this.data != null)
                this.EffectiveTime *= this.data.TimeScale;
            this.Reset();
        }

        public override void OnStateStart()
        {
            Client.Character.Character character = _receiver as Client.Character.Character;

            if (character != null)
            {
                character.SetTimeScale(data.TimeScale);
            }
        }

        /// <summary>
        /// Sets the scale to 1 whether or not the effect was interrupted, not to whatever scale the
        /// character had before.
        /// </summary>
        public override void OnStateFinish(bool interrupt)
        {
            Client.Character.Character character = _receiver as Client.Character.Character;

            if (character != null)
            {
                character.SetTimeScale(1);
            }
        }
    }
}
