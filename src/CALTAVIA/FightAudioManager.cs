/*
 * Forwards fight audio requests to the IFightAudioSystem given to Setup, keeping only that one
 * reference and adding no logic of its own. Setup must be called before any other method, because
 * each method calls the stored system without a null check.
 */
using CALTAVIA.Fight;

namespace CALTAVIA
{
    /// <summary>
    /// 战斗音频管理器
    /// </summary>
    public class FightAudioManager : Singleton<FightAudioManager>
    {
        private IFightAudioSystem system;
        
        /// <summary>
        /// 设置该管理器
        /// </summary>
        /// <param name="system"></param>
        public void Setup(IFightAudioSystem system)
        {
            this.system = system;
        }
        
        /// <summary>
        /// 发生关卡语音事件
        /// </summary>
        /// <param name="audioEvent">事件类型</param>
        /// <param name="param1">事件参数1</param>
        /// <param name="param2">事件参数2</param>
        public void PostStageAudioEvent(Metadata.StageAudioEvent audioEvent, string param1, string param2)
        {
            system.PostStageAudioEvent(audioEvent, param1, param2);
        }

        /// <summary>
        /// The voice value is passed through unchanged, so which voice types actually play is
        /// decided by the system.
        /// </summary>
        public void PlayHeroVoice3D(Client.Character.Hero hero, HeroVoiceType voice)
        {
            system.PlayHeroVoice3D(hero, voice);
        }

        public void ChangeFootStepSFX(string sfxEvent)
        {
            system.ChangeFootStepSFX(sfxEvent);
        }
    }
}
