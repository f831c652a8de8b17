/*
 * Runs each tick to decide whether the urgent-message UI shows a special roll message, shows an
 * urgent message, or closes.
 */
using CALTAVIA.Fight;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public static class SpecialRollMessageTool
    {
        public static void Tick(float delta)
        {
            // Nothing happens until the stage manager and user manager exist and the user has a
            // role.
            if (StageManager.Instance != null && Bean<UserMan>.Instance != null &&
                Bean<UserMan>.Instance.HasRole())
            {
                // In the main city while a camera animation is playing, this check fails and
                // control falls through. Unless IsInBattle is also true, the message is closed.
                if (Singleton<Game>.Instance.IsInMainCity() && !Anim.AnimManager.Instance.HasAnimPlayingWithCamera())
                {
                    GUIUrgentMsg.TryShowSpecialRollMsg();
                }
                else if (Singleton<Game>.Instance.IsInBattle())
                {
                    GUIUrgentMsg.TryShowUrgentMsg();
                }
                else
                {
                    GUIUrgentMsg.TryCloseMessage();
                }
            }
        }
    }
}
