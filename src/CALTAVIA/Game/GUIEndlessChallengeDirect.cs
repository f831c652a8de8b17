/*
 * Summary window for a wipe, opened by the buff window when its command asks for auto-select. Each
 * refresh fills the buff property rows through GUIEndlessChallengeMain.SetBuffPropertyLabs and
 * shows the remaining star count.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeDirect : GUIWindow
    {
        public class CmdEndlessChallengeDirect : CmdBase
        {
            public CmdEndlessChallengeDirect() : base(CmdID.CmdEndlessChallengeDirect)
            {

            }
        }
        public UILabel[] titles;
        public UILabel[] nums;
        public GameObject[] roots;
        public UILabel noBuff;
        public UIUnifiedIcon[] icons;
        public BoxCollider btn;
        public UILabel directTitle;
        public UILabel remainStarCount;

        protected override void OnRefresh()
        {
            base.OnRefresh();

            // Uses the same helper as the buff window, so both show the same buff property rows;
            // the returned index is not kept here.
            GUIEndlessChallengeMain.SetBuffPropertyLabs(titles, nums, roots, noBuff);
            remainStarCount.SetTextEx(Bean<EndlessChallengeMan>.Instance.RemainingStarCount.ToString());
        }
    }
}
