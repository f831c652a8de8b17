/*
 * Implements the fight audio interface by handing stage events to StageAudioManager, hero voices
 * to HeroVoiceUtil and footstep changes to FootStepSFXMan.
 */
using Client;
using Client.Character;
using CALTAVIA;
using Metadata;
using CALTAVIA.Game;

namespace CALTAVIA
{
    /// <summary>
    /// 音频系统封装的实际实现
    /// </summary>
    public class UnityFightAudioSystem : Singleton<UnityFightAudioSystem>, IFightAudioSystem
    {
        public void PostStageAudioEvent(StageAudioEvent audioEvent, string param1, string param2)
        {
            StageAudioManager.Instance.PostStageAudioEvent(audioEvent, param1, param2);
        }
        
        public void PlayHeroVoice3D(Hero hero, HeroVoiceType voice)
        {
            // Only Switch and Death have a case; any other HeroVoiceType plays nothing.
            switch (voice)
            {
                case HeroVoiceType.Switch:
                    CALTAVIA.Game.HeroVoiceUtil.PlaySwitchVoice3D(hero);
                    break;
                case HeroVoiceType.Death:
                    CALTAVIA.Game.HeroVoiceUtil.PlayDeathVoice3D(hero);
                    break;
            }
        }

        public void ChangeFootStepSFX(string sfxEvent)
        {
            FootStepSFXMan.Instance.ChangeFootStepSFX(sfxEvent);
        }
    }
}
