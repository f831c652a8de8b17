/*
 * Makes the receiving character resist each effect type listed in the data while the effect lasts,
 * adding one resistance per entry at start and removing the same entries at finish.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 技能效果：免疫BUFF指定种类处理
    /// </summary>
    public class ResistanceEffect : Effect
    {
        public override void OnStateStart()
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                ResistanceEffectData resistanceEffectData = Data as ResistanceEffectData;
                // Data is cast without a null check, so a Character receiver needs
                // ResistanceEffectData here; repeated entries are added and removed the same
                // number of times.
                for (int i = 0; i < resistanceEffectData.EffectTypes.Count; i++)
                {
                    character.AddEffectResistance((int)resistanceEffectData.EffectTypes[i]);
                }
            }
        }

        public override void OnStateFinish(bool interrupt)
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                ResistanceEffectData resistanceEffectData = Data as ResistanceEffectData;
                for (int i = 0; i < resistanceEffectData.EffectTypes.Count; i++)
                {
                    character.RemoveEffectResistance((int)resistanceEffectData.EffectTypes[i]);
                }
            }
        }
    }
}
