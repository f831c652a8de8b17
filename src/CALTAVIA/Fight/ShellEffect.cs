/*
 * Shows the Shell view flag on the receiving character while the effect lasts and hides it at
 * finish.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 技能效果：BUFF 蛋壳
    /// </summary>
    public class ShellEffect : Effect
    {
        public override void OnStateStart()
        {
            Character character = _receiver as Character;

            if (character != null)
            {
                character.Enable(CharacterViewFlag.Shell);
            }
        }


        public override void OnStateFinish(bool interrupt)
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                character.Disable(CharacterViewFlag.Shell);
            }
        }

        /// <summary>
        /// Never lets itself be dispersed; if dispersible and the incoming data is ShellEffectData,
        /// it takes that data's EffectiveTime as its own instead.
        /// </summary>
        public override bool ShouldDisperseBy(EffectData effectData)
        {
            if (CanDisperse)
            {
                if (effectData is ShellEffectData)
                {
                    this.EffectiveTime = effectData.EffectiveTime;
                }
            }

            return false;
        }
    }
}
