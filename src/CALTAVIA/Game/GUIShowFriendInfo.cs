using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Another player's details window (opened by RemotePlayerTool.ShowInfo under the command id
    /// of the place it is opened from): every info page (GUIRemotePlayerInfoPage, set on the
    /// prefab) shows the player of the command, or the player a page asks for (the spouse).
    /// A page's close request, or the close button, closes the window.
    /// </summary>
    public class GUIShowFriendInfo : GUIWindow
    {
        public class CmdShowFriendInfoBase : CmdBase
        {
            public DataRemotePlayerTroop Data;

            public CmdShowFriendInfoBase(CmdID id, DataRemotePlayerTroop data) : base(id)
            {
                Data = data;
            }
        }

        public CmdShowFriendInfoBase Command { get { return GetCmd<CmdShowFriendInfoBase>(); } }

        public GUIRemotePlayerInfoPage[] pages;
        public Collider closeButton;

        protected override void OnInit()
        {
            base.OnInit();
            for (int i = 0; i < pages.Length; ++i)
            {
                if (pages[i] == null) continue;
                pages[i].Window = this;
                pages[i].RequestCloseWindow += OnPageRequestClose;
                pages[i].OnWindowInit();
            }
            if (closeButton != null)
                closeButton.OnClick(Close);
        }

        protected override void OnShow()
        {
            base.OnShow();
            CmdShowFriendInfoBase cmd = Command;
            if (cmd != null && cmd.Data != null)
                SetPlayerInfo(cmd.Data);
            for (int i = 0; i < pages.Length; ++i)
            {
                if (pages[i] != null) pages[i].OnWindowShow();
            }
        }

        protected override void OnHide()
        {
            for (int i = 0; i < pages.Length; ++i)
            {
                if (pages[i] == null) continue;
                pages[i].OnWindowHide();
                pages[i].Clear();
            }
            base.OnHide();
        }

        /// <summary>
        /// Shows the player on every page.
        /// </summary>
        public void SetPlayerInfo(DataRemotePlayerTroop player)
        {
            if (player == null) return;
            for (int i = 0; i < pages.Length; ++i)
            {
                if (pages[i] == null) continue;
                pages[i].Clear();
                pages[i].Setup(player);
                pages[i].Show();
            }
        }

        private void OnPageRequestClose(object sender, EventArgs e)
        {
            Close();
        }

        private void Close()
        {
            Bean<UIMan>.Instance.NavigateHide(GetCmdID(), null, false);
        }
    }
}
