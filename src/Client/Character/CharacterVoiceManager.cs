/*
 * Fills a character's int-keyed voice map from a hero config, a career voice bag or a feature's
 * voice entries. The career overload starts from the career hero's voices and then replaces some
 * keys. PutOnSkin overwrites keys from a VoiceCeil list.
 */
using UnityEngine;
using CALTAVIA;

namespace Client.Character
{
    public class CharacterVoiceManager : Singleton<CharacterVoiceManager>
    {
        public DataCharacterVoice SetVoice(int heroId)
        {
            return SetVoice(Config.Get<ConfHero>(heroId));
        }

        /// <summary>
        /// Keys 0, 3 and 4 come from the hero's selection, entrance and leave voices; all other
        /// keys stay absent.
        /// </summary>
        public DataCharacterVoice SetVoice(ConfHero hero)
        {
            var ret = new DataCharacterVoice();

            ret.map[0] = hero.selection_voice;
            ret.map[3] = hero.entrance_voice;
            ret.map[4] = hero.leave_voice;

            return ret;
        }

        /// <summary>
        /// Keys 0 to 2 are replaced by the first three events of the voice bag roleVoiceBagId. Key
        /// 0 therefore ends with the bag's event, while keys 3 and 4 keep the hero's. The bag id
        /// indexes voice_bags directly, so it must be in range.
        /// </summary>
        public DataCharacterVoice SetVoice(int careerId, int roleVoiceBagId)
        {
            var career = Config.Get<ConfRoleCareer>(careerId);
            var ret = SetVoice(career.hero_id);

            var roleVoice = Config.Get<ConfRoleVoice>(careerId);
            var roleVoiceBag = roleVoice.voice_bags[roleVoiceBagId];

            ret.map[0] = roleVoiceBag.events[0];
            ret.map[1] = roleVoiceBag.events[1];
            ret.map[2] = roleVoiceBag.events[2];

            return ret;
        }

        /// <summary>
        /// A null list changes nothing. Entries are applied in order, so a later entry with the
        /// same key wins.
        /// </summary>
        public void PutOnSkin(DataCharacterVoice heroVoice, VoiceCeil[] ceils)
        {
            if (ceils == null)
                return;

            for (int i = 0; i < ceils.Length; i++)
            {
                VoiceCeil info = ceils[i];
                heroVoice.map[info.key] = info.value;
            }
        }
    }
}
