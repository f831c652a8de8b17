/*
 * Window listing the player's arena fight history. The close click is registered once in OnInit
 * and hides the window through its navigation command. Each OnShow rebinds the list from the
 * shared run-time trials data.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIArenaFightHistory : GUIWindow
    {
        #region UI Def

        public UIList itemList;
        public UIFlowLayout flowLayout;

        public GUIArenaFightHistoryItem listItem;
        public Collider closeButton;

        #endregion

        private GUIArenaMain.UIType uiType;

        protected override void OnInit()
        {
            base.OnInit();
            closeButton.OnClick(OnClickCloseButton);
        }

        protected override void OnShow()
        {
            base.OnShow();

            UpdateAll();
        }

        private void UpdateAll()
        {
            // The list is rebound on every show, so entries added to fightHistoryList while the
            // window was hidden appear on the next show.
            itemList.SetData(new ListProvider(Singleton<DataRun>.Instance.trials.fightHistoryList));
        }

        private void OnClickCloseButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdArenaHistory, null);
        }

    }
}
