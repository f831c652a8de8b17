/*
 * Shows the bonus entries from the Cmd in a list and closes again right away when there are none.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIGetBonus : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public List<ConfBonus> sortedBonus;
            public Cmd()
                : base(CmdID.CmdGetBonus)
            {
            }
        }

        public GameObject btnClose;

        public UIList awardsList;

        /// <summary>
        /// One provider is kept for the life of the window and given new data on each refresh.
        /// </summary>
        private readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnCloseClicked);
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            // A missing Cmd, a null list or an empty list all close the window instead of showing
            // an empty one.
            if (cmd != null && cmd.sortedBonus != null && cmd.sortedBonus.Count > 0)
            {
                provider.Set(cmd.sortedBonus);
                awardsList.SetData(provider);
            }
            else
                Finish();
        }
    }

}
