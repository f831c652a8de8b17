/*
 * Turns off the receiving character's stage-unit AI for the effect's duration and turns it on
 * again at finish, whether interrupted or not; receivers that are not Characters or have no
 * stageUnit are left alone.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    public class PauseAIEffect : Effect
    {
        public override void OnStateStart()
        {
            Character character = _receiver as Character;
            if (character != null && character.stageUnit != null)
            {
                character.stageUnit.SetAIActive(false);
            }
        }

        public override void OnStateFinish(bool interrupt)
        {
            Character character = _receiver as Character;
            if (character != null && character.stageUnit != null)
            {
                character.stageUnit.SetAIActive(true);
            }
        }
    }
}
