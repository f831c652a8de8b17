/*
 * Roots the receiving character: start sets the ROOT status and calls Rooted, finish clears ROOT;
 * receivers that are not Characters are ignored.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 技能效果：定身
    /// </summary>
    public class RootEffect : Effect
    {
        public override void OnStateStart()
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                character.SetStatus(StatusType.ROOT, true);
                character.Rooted();
            }
        }

        public override void OnStateFinish(bool interrupt)
        {
            Character character = _receiver as Character;
            if (character != null)
            {
                // Sets the status to false outright instead of restoring an earlier value.
                character.SetStatus(StatusType.ROOT, false);
            }
        }
    }
}
