/*
 * A tutorial lock window that, while shown, listens to a per-second tutorial event and closes
 * itself once no main-town path-finding is under way and no tutorial is running. Showing and
 * hiding both lift the main-town jump ban and reset that event.
 */
using CALTAVIA.Unity;

using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITutorialLock : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdTutorialLock)
            {
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Setting null first drops every earlier handler, so repeated shows leave OnSecondTick
            // as the only listener.
            Bean<TutorialMan>.Instance.OnTutorialLockSecondEvent = null;
            Bean<TutorialMan>.Instance.OnTutorialLockSecondEvent += OnSecondTick;

            Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump(false, "NoPath");
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        protected override void OnHide()
        {
            Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump(false, "NoPath");

            // Clearing the event stops later ticks from finishing a hidden window.
            Bean<TutorialMan>.Instance.OnTutorialLockSecondEvent = null;

            base.OnHide();
        }

        private void OnSecondTick()
        {
            // Stays open only while path-finding runs with the main-town command active, or while
            // any tutorial is going.
            if ((!Bean<UIPathFindingMan>.Instance.IsPathFinding() || !Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown)) && !Bean<TutorialMan>.Instance.HasTutorialsGoing())
            {
                LogMan.Log("GUITutorialLock -- OnSecondTick: UIPathFindingMan.Instance.IsPathFinding(): " + Bean<UIPathFindingMan>.Instance.IsPathFinding() + "   TutorialMan.Instance.HasTutorialsGoing():" + Bean<TutorialMan>.Instance.HasTutorialsGoing());
                Finish(null, false);
            }
        }
    }
}
