/*
 * Shows a compact public chat window made of several panel views, of which only the one whose
 * Style matches the opening command's WindowStyle is active. Every non-null panel is initialised
 * once in OnInit. On show, the matching panel receives OnShow and is remembered; on hide, that
 * panel receives OnHide and is forgotten. The nested abstract Cmd carries the options callers set,
 * and its subclasses supply the full and simple chat command ids and a close action.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIPublicChatSimple : GUIWindow
    {
        public static bool HasRespondHyperlink = false;

        public UITransformStatus PanelOffset;
        public GUIPublicChatSimplePanel[] PanelViews;

        GUIPublicChatSimplePanel CurrentSelectedPanelView_;
        public Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            base.OnInit();
            InitPanelViews();
        }

        private void InitPanelViews()
        {
            int view_count = PanelViews.Length;
            for (int i = 0; i < view_count; ++i)
            {
                GUIPublicChatSimplePanel panel_view = PanelViews[i];
                if (panel_view != null)
                {
                    panel_view.Init();
                }
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            ShowSelectedWindowStyle();
        }

        private void ShowSelectedWindowStyle()
        {
            Cmd command = Command;
            // Without a command, the style falls back to default(Style), which is Normal, the
            // first enum member.
            Style selected_style = (command != null ? command.WindowStyle : default(Style));

            int view_count = PanelViews.Length;
            for (int i = 0; i < view_count; ++i)
            {
                GUIPublicChatSimplePanel panel_view = PanelViews[i];
                // Null entries are never visible. If several panels share the selected style, each
                // one hides the one before it, and the last stays current.
                bool visible = panel_view != null && panel_view.Style == selected_style;
                if (visible)
                {
                    // Hiding the previous panel first leaves only one panel in the shown state,
                    // even across repeated shows.
                    if (CurrentSelectedPanelView_ != null)
                        CurrentSelectedPanelView_.OnHide();
                    CurrentSelectedPanelView_ = panel_view;
                    panel_view.OnShow();
                }
                panel_view.SetActiveEx(visible);
            }
        }

        protected override void OnHide()
        {
            if (CurrentSelectedPanelView_ != null)
            {
                CurrentSelectedPanelView_.OnHide();
                CurrentSelectedPanelView_ = null;
            }
            base.OnHide();
        }

        [System.Serializable]
        public enum Style
        {
            Normal,
            Battle,
            Guild,
        }

        public enum Location
        {
            BottomLeft,
            BottomMiddle,
            BottomRight,
        }

        public enum OffsetKey
        {
            Normal,
            MainTown,
            TeamDungeon,
        }

        /// <summary>
        /// Of these fields, this window reads only WindowStyle. The rest travel with the command
        /// for the code that opens or reads it.
        /// </summary>
        public abstract class Cmd : CmdBase
        {
            public bool IsForceSelect = false;
            public Style WindowStyle = Style.Normal;
            public Location WindowLocation = Location.BottomMiddle;
            public OffsetKey WindowOffsetKey = OffsetKey.Normal;
            public ChatChannel SelectedChannel = ChatChannel.WORLD;

            public Cmd(CmdID id) : base(id)
            { }

            public abstract CmdID FullChatCmdID { get; }
            public abstract CmdID SimpleChatCmdID { get; }
            public abstract System.Action FullChatCloseAction { get; }
        }
    }

}
