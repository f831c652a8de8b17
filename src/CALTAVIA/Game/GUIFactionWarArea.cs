/*
 * Main faction war area window, hosting the map cubes, the area switcher, the player's own info,
 * the faction ranking, the log and the intelligence views. It also holds the commands for its
 * chat, ranking lists and currency bar. OnShow opens the simple chat, marks Area as the current
 * panel and requests panel data for the current area while the war is active. It then subscribes
 * to the manager's area-panel and hint events and to the switcher's area-change event. Data
 * arrives through UpdateWindow, which hands each part of the event to its views and then disposes
 * it, and OnHide undoes each subscription and resets the current panel to None.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
using EventArgs = System.EventArgs;

namespace CALTAVIA.Game
{
    public class GUIFactionWarArea : GUIWindow
    {
        public GUIFactionWarAreaMap mapCubes;

        public GUIFactionWarSwitchAreaView switchAreaView;

        public GUIFactionWarMyInfoView selfInfoView;

        public GUIFactionWarInnerRankView factionRankView;

        public GUIFactionWarLog logs;

        public GUIFactionWarIntelligenceView intelligenceView;

        public Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// The child views are initialized once here, and the intelligence view is told that it
        /// belongs to the area panel.
        /// </summary>
        protected override void OnInit()
        {
            selfInfoView.Init();
            factionRankView.Init();
            mapCubes.Init();
            switchAreaView.Init();
            intelligenceView.Init(FactionWarMan.PanelType.Area);
        }

        protected override void OnShow()
        {
            /// 聊天界面
            Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple(), null);

            // The achievement list item reads CurPanel when a reward is claimed to decide which
            // achievement command to update.
            Bean<FactionWarMan>.Instance.CurPanel = FactionWarMan.PanelType.Area;
            /// 初始界面数据
            if (Bean<FactionWarMan>.Instance.IsInWarState)
            {
                // Data is requested only during the war; outside it the views are shown without a
                // new request.
                Bean<FactionWarMan>.Instance.CommitAreaPanelData(Bean<FactionWarMan>.Instance.CurAreaType);
            }
            factionRankView.OnShow(FactionWarMan.PanelType.Area);
            switchAreaView.OnShow(Bean<FactionWarMan>.Instance.CurAreaType);
            selfInfoView.OnShow();
            // Each handler added here is removed again in OnHide.
            Bean<FactionWarMan>.Instance.OnUpdateAreaPanel += UpdateWindow;
            /// 侦查界面
            Bean<FactionWarMan>.Instance.OnUpdateIntelligenceHint += RefreshHint;
            /// 换区事件
            switchAreaView.OnAreaChanged += OnAreaChanged;
            // Called once directly so the hint is correct before the first event arrives.
            RefreshHint();
        }

        protected override void OnHide()
        {
            Bean<UIMan>.Instance.NavigateHide(new CmdPublicChatSimple());

            // Reset to None, so a later reward claim updates neither achievement command.
            Bean<FactionWarMan>.Instance.CurPanel = FactionWarMan.PanelType.None;
            Bean<FactionWarMan>.Instance.OnUpdateAreaPanel -= UpdateWindow;
            switchAreaView.OnAreaChanged -= OnAreaChanged;

            /// 侦查界面
            Bean<FactionWarMan>.Instance.OnUpdateIntelligenceHint -= RefreshHint;
            switchAreaView.OnHide();
            selfInfoView.OnHide();
        }

        void RefreshHint()
        {
            intelligenceView.RefreshHint();
        }

        void UpdateWindow(object sender, FactionWarAreaPanelEventArgs e)
        {
            // Each payload is disposed when its using block ends, so the views may use it only
            // during their Refresh calls. rankingList stays alive until selfInfoView, which also
            // reads it, has finished.
            using (e.rankingList)
            {
                factionRankView.Refresh(e.rankingList);

                using (e.selfInfo)
                {
                    selfInfoView.Refresh(e.selfInfo, e.rankingList, FactionWarMan.PanelType.Area);

                    mapCubes.Refresh(e.selfInfo);
                }
            }

            using (e.areaBrief)
            {
                switchAreaView.Refresh(e.areaBrief);
            }

            using (e.log)
            {
                logs.Refresh(e.log);
            }
        }

        void OnAreaChanged()
        {
            // Requests fresh data for the area now held in CurAreaType; unlike OnShow, this path
            // does not check the war state.
            Bean<FactionWarMan>.Instance.CommitAreaPanelData(Bean<FactionWarMan>.Instance.CurAreaType);
        }

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFactionWarArea)
            {
            }
        }

        public class CmdRankingList : GUIInnerTopRankingList.Cmd
        {
            /// <summary>
            /// Both ranking commands pass the same IDs and arguments; the cross-server one derives
            /// from the base that shows cross-server player info.
            /// </summary>
            public CmdRankingList()
                : base(CmdID.CmdFactionWarAreaRankingList, CmdID.CmdFactionWarAreaRankingSimplePlayerInfo, new[] { 15 })
            {
            }
        }

        public class CmdRankingListCrossServer : GUIInnerTopRankingList.CmdShowCrossServerPlayerInfo
        {
            public CmdRankingListCrossServer()
                : base(CmdID.CmdFactionWarAreaRankingList, CmdID.CmdFactionWarAreaRankingSimplePlayerInfo, new[] { 15 })
            {
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdFactionWarAreaCommonCurrency)
            {
                // The back button calls the manager's CommitQuitPanel, subscribed on the manager
                // instance that exists when the command is built.
                onClickBack += Bean<FactionWarMan>.Instance.CommitQuitPanel;
                info = GUICommonCurrency.LayoutFaction;
                regulationCallBack = UIRegulationMan.ShowFactionWarRegulatin;
            }
        }

        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public override CmdID FullChatCmdID
            {
                get { return CmdID.CmdFactionWarAreaPublicChat; }
            }

            public override CmdID SimpleChatCmdID
            {
                get { return CmdID.CmdFactionWarAreaChatSimple; }
            }

            /// <summary>
            /// When the full chat closes, this action reopens the simple chat with a new command.
            /// </summary>
            public override Action FullChatCloseAction
            {
                get { return _FullChatCloseAction; }
            }

            private Action _FullChatCloseAction = () =>
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple(), null);
            };

            public CmdPublicChatSimple()
                : base(CmdID.CmdFactionWarAreaChatSimple)
            {
                WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                WindowStyle = GUIPublicChatSimple.Style.Guild;
            }
        }
    }
}
