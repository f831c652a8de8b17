/*
 * Window that shows a web browser at the home address from its Cmd. If it opens without a command,
 * it finishes at once. Back and forward buttons call the browser and then darken whichever
 * direction cannot be taken. Hiding the window clears the browser cache and hides the web view.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIWebNavigator : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public string home;

            public Cmd() : base(CmdID.CmdWebNavigator)
            {
            }

        }

        public GameObject btnClose;
        public GameObject btnForward;
        public GameObject btnBack;
        public GameObject btnRefresh;
        public GUIWebBrowser browser;
        public GameObject loadingObj;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnCloseClick);
            UIEventUtils.OnClick(btnBack, OnBackClick);
            UIEventUtils.OnClick(btnForward, OnForwardClick);
            UIEventUtils.OnClick(btnRefresh, OnRefreshClick);
            browser.OnPageLoadComplete += LoadedComplete;
            // A close request from the page closes the window the same way the close button does.
            browser.PageCloseAction += OnCloseClick;            
        }

        void LoadedComplete(bool success, string errormessage)
        {
        }

        protected override void OnShow()
        {
            base.OnShow();
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                Finish();
                return;
            }
            loadingObj.SetActiveEx(true);
            browser.ShowAndNavigateTo(cmd.home);
        }

        void OnCloseClick()
        {

            Finish();
        }

        void OnForwardClick()
        {
            browser.GoForward();
            RefreshBtns();
        }

        /// <summary>
        /// The button states are recomputed only after back or forward clicks.
        /// </summary>
        void RefreshBtns()
        {
            btnBack.SetDarkenEx(!browser.CanGoBack());
            btnForward.SetDarkenEx(!browser.CanGoForward());
        }

        void OnBackClick()
        {
            browser.GoBack();
            RefreshBtns();
        }

        void OnRefreshClick()
        {

            browser.Refresh();
        }

        protected override void OnHide()
        {
            base.OnHide();
            browser.ClearCache();
            browser.SetWebViewVisible(false);
        }
    }

}
