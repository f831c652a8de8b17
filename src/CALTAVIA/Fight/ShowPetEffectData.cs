/*
 * Fires a ShowPetSkillEvent for the host player's id through StageEventManager with immediate
 * usage. The skill, caster and receiver are not used.
 */
#region using

using Client.Character;

#endregion

namespace CALTAVIA.Fight
{
    public class ShowPetEffectData : EffectData
    {
        public ShowPetEffectData() : base(EffectType.ShowPet)
        {
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // The event is tied to the host player, not to the caster.
            PlayerId playerId = PlayerManager.Instance.GetHostPlayerId();
            Singleton<Client.StageEventManager>.Instance.FireEvent(ShowPetSkillEvent.Create(playerId),
                                                                   Client.StageEventManager.Usage.Immediate);
            // Returns true once the event has been fired.
            return true;
        }

        public override bool OnlyUseCaster()
        {
            return true;
        }
    }
}
