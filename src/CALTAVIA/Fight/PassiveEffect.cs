/*
 * Gives the receiving character a passive skill while this effect lasts: OnStateStart creates the
 * skill with the data's PassiveSkillID and OnStateFinish destroys the same ID.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 技能效果：被动技能开关
    /// </summary>
    public class PassiveEffect : Effect
    {
        public override void OnStateStart()
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                PassiveEffectData passiveEffectData = Data as PassiveEffectData;
                if (passiveEffectData != null)
                    character.CreatePassiveSkill(passiveEffectData.PassiveSkillID);
            }
        }

        /// <summary>
        /// Repeats the start's checks, so a receiver that is not a Character, or data of another
        /// type, makes both calls do nothing.
        /// </summary>
        public override void OnStateFinish(bool interrupt)
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                PassiveEffectData passiveEffectData = Data as PassiveEffectData;
                if (passiveEffectData != null)
                    character.DestroyPassiveSkill(passiveEffectData.PassiveSkillID);
            }
        }
    }
}
