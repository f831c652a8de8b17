/*
 * Shows a fight tutorial tip that cannot be dismissed for a configured force-show time. OnShow
 * hides the continue prompt and schedules it to appear after that time, and a click on the back
 * lock finishes the window only once that time has passed.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightTutorialTip : CALTAVIA.Unity.GUIWindow
    {
        public GameObject goContinue;

        float _timeCanHide;

        protected override void OnShow()
        {
            _timeCanHide = Time.time + Config.tutorialconst.ui_fight_tutorial_tips_force_show_time;
            goContinue.SetActiveEx(false);
            Bean<TimeMan>.Instance.AddWaitTimeAction(Config.tutorialconst.ui_fight_tutorial_tips_force_show_time, _ShowContinue, true);
        }

        void _ShowContinue()
        {
            goContinue.SetActiveEx(true);
        }

        public override void OnClickLockBack()
        {
            if (Time.time > _timeCanHide)
                Finish(null, false);
        }

        #region Command

        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFightTutorialTip)
            {
            }
        }

        #endregion
    }
}
