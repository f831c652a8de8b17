/*
 * A window that lists the farm awards carried in its Cmd; it closes itself when there is nothing
 * to show.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFarmAwards : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public List<FarmAwardsData> awards;

            public Cmd() : base(CmdID.CmdFarmAwards)
            {
            }
        }

        /// <summary>
        /// Every object in this array closes the window.
        /// </summary>
        public GameObject[] btnClose;

        public UIList awardsList;

        private ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            foreach (var button in btnClose)
            {
                button.OnClick(OnCloseClicked);
            }
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            // A missing Cmd, a null award list or an empty award list all make the window finish
            // at once instead of showing an empty list.
            if (cmd != null && cmd.awards != null && cmd.awards.Count > 0)
            {
                provider.Set(cmd.awards);
                awardsList.SetData(provider);
            }
            else
            {
                Finish();
            }
        }
    }
}
