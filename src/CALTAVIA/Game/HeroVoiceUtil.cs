/*
 * Plays hero voice lines. The 3D variants look up a voice-type key in the hero skin's voice map
 * and play it as a sound effect on the hero. The 2D selection voice instead plays an event from a
 * voice bag chosen by career, through the audio engine's background-voice call. The three
 * constants are the keys shared by both lookups.
 */
using Client;
using UnityEngine;
using CALTAVIA;
using Unique.Audio;
using Client.Character;
namespace CALTAVIA.Game
{
    public static class HeroVoiceUtil
    {
        public const int voiceTypeSelection = 0;//选中
        public const int voiceTypeSwitch = 1;//切换
        public const int voiceTypeDeath = 2;//死亡

        /// <summary>
        /// Returns null if RoleMan has no instance or no voice config exists for the career. Remote
        /// hero data, when present, takes priority over the local main hero.
        /// </summary>
        static ConfRoleVoiceBag getVoiceBag()
        {
            if (Bean<RoleMan>.Instance == null) return null;

            int career = Bean<RoleMan>.Instance.GetRole().careerId;

            var td = Bean<HeroMan>.Instance.RemoteHeroData;
            var heroData = td != null ? td.GetMainHero() : Bean<HeroMan>.Instance.GetMain();
            long mainHeroUuid = heroData != null ? heroData.uuid : 0;
            bool local = heroData != null && heroData.IsLocal;
            // For a non-local hero, the career comes from the remote player instead of the local
            // role.
            if (!local)
            {
                var player = td.GetDataPlayer();
                career = player.CareerId;
            }
            ConfRoleVoice conf = Config.Get<ConfRoleVoice>(career);
            if (conf == null) return null;
            // A local hero uses the role's chosen voice id. A remote one picks a bag by uuid
            // modulo the bag count, so uuid 10 with 3 bags gives index 1.
            int index = local ? Bean<RoleMan>.Instance.GetRole().voice_id : (int)(mainHeroUuid % conf.voice_bags.Length);

            return conf.voice_bags[index];
        }

        /// <summary>
        /// Plays nothing when the skin has no voice data or no entry for the switch key.
        /// </summary>
        public static void PlaySwitchVoice3D(Hero hero)
        {
            int voiceType = voiceTypeSwitch;
            DataCharacterVoice tempData = hero.Skin.voice;
            if (tempData != null)
            {
                if (tempData.map.ContainsKey(voiceType))
                {
                    hero.PlaySFX(tempData.map[voiceType]);
                }
            }
        }

        public static void PlaySelectionVoice2D()
        {
            ConfRoleVoiceBag bag = getVoiceBag();
            AudioEngine.PlayBGVAntiInterrupt(bag.events[voiceTypeSelection], null);
        }

        public static void PlayDeathVoice3D(Hero hero)
        {
            int voiceType = voiceTypeDeath;
            DataCharacterVoice tempData = hero.Skin.voice;
            if (tempData != null)
            {
                if (tempData.map.ContainsKey(voiceType))
                {
                    hero.PlaySFX(tempData.map[voiceType]);
                }
            }
        }


    }
}
