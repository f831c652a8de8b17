/*
 * Shows the dungeons of a routine dungeon chapter and keeps them current while the window is
 * visible. OnShow subscribes to membership and dungeon events, restores the selected dungeon and
 * calls Setup. Every data event calls Setup again, and OnHide removes the same handlers. Setup
 * refreshes the challenge and business-hour labels, resolves the chapter through GetChapter and
 * rebinds the list with that chapter's dungeons.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    /// <summary>
    /// The dungeons of one routine dungeon chapter: the chapter named by the command, or the
    /// faction's current chapter when the command names none.
    /// </summary>
    public class GUIFactionRoutineDungeon : GUIFactionRoutineDungeonWindowBase {
        [SerializeField]
        UIList dungeonList;
        [SerializeField]
        UILabel labelChapterName;
        [SerializeField]
        UILabel labelChapterPoints;

        /// <summary>
        /// The provider and the dungeon list live as long as the window and are refilled by Setup.
        /// </summary>
        readonly ListProvider dungeonListProvider = new ListProvider();
        readonly List<DataFactionRoutineDungeon> dungeons = new List<DataFactionRoutineDungeon>();

        /// <summary>
        /// Each access builds a fresh command, so no command object is shared between openings.
        /// </summary>
        protected override CmdBase CmdSettings { get { return new GUIFactionRoutineDungeonSettings.Cmd(); } }
        protected override CmdBase CmdRankings { get { return new GUIFactionRoutineDungeonMemberRanking.Cmd(); } }

        protected override void OnInit() {
            base.OnInit();
            // Registered once in OnInit; the manager events, by contrast, are added on show and
            // removed on hide.
            dungeonList.AddEventListener(new ListEventListener { onClickItem = OnClickDungeon });
        }

        protected override void OnShow() {
            base.OnShow();

            // Every handler added here must be removed in OnHide. Otherwise a hidden window would
            // keep rebuilding its list, and a second show would add each handler twice.
            Bean<LocalUserFactionMan>.Instance.LostMembership += OnLostMembership;
            Bean<FactionRoutineDungeonMan>.Instance.DateChange += OnDataChange;
            Bean<FactionRoutineDungeonMan>.Instance.DungeonProgress += OnDataChange;
            Bean<FactionRoutineDungeonMan>.Instance.ChapterFinish += OnDataChange;

            // Set before Setup, so the rows bound there start from the last challenged dungeon.
            GUIFactionRoutineDungeonListItem.SelectedIndex = Bean<FactionRoutineDungeonMan>.Instance.LastChallengedDungeonIndex;
            Setup();
        }

        protected override void OnHide() {
            base.OnHide();

            Bean<LocalUserFactionMan>.Instance.LostMembership -= OnLostMembership;
            Bean<FactionRoutineDungeonMan>.Instance.DateChange -= OnDataChange;
            Bean<FactionRoutineDungeonMan>.Instance.DungeonProgress -= OnDataChange;
            Bean<FactionRoutineDungeonMan>.Instance.ChapterFinish -= OnDataChange;
        }

        void OnLostMembership() {
            // Losing membership calls FinishParent instead of refreshing.
            FinishParent();
        }

        /// <summary>
        /// Progress, chapter finish and DateChange all rebuild the whole list.
        /// </summary>
        void OnDataChange(object sender, EventArgs e) {
            Setup();
        }

        void OnClickDungeon(ListEvent evt) {
            GUIFactionRoutineDungeonListItem.SelectedIndex = evt.index;
            // Redraws the current items so they pick up the new static selection without rebinding
            // data.
            dungeonList.UpdateCurrentItems();
        }

        /// <summary>
        /// The chapter the command names; 0 or an unknown ID falls back to the current chapter.
        /// </summary>
        DataFactionRoutineDungeonChapter GetChapter() {
            var cmd = GetCmd<Cmd>();
            DataFactionRoutineDungeonChapter chapter = null;
            if (cmd != null && cmd.ChapterId > 0) {
                chapter = Bean<FactionRoutineDungeonMan>.Instance.GetChapter(cmd.ChapterId);
            }
            return chapter ?? Bean<FactionRoutineDungeonMan>.Instance.CurrentChapter;
        }

        void Setup() {
            SetRemainingChallengeActive();
            SetLabelRemainingChallenge();
            SetLabelBusinessHour();

            // Cleared first, so a missing chapter leaves an empty list and blank labels instead of
            // the previous chapter.
            dungeons.Clear();
            var chapter = GetChapter();
            if (chapter != null) {
                labelChapterName.SetTextEx(chapter.Name);
                // Example: 12 points earned of 30 shows "12/30".
                labelChapterPoints.SetTextEx(string.Format("{0}/{1}", chapter.EarnedPoints, chapter.TotalPoints));
                // The dungeons are copied out before the using block disposes the value returned
                // by Dungeons.
                using (var chapterDungeons = chapter.Dungeons) {
                    dungeons.AddRange(chapterDungeons);
                }
            }
            else {
                labelChapterName.SetTextEx(string.Empty);
                labelChapterPoints.SetTextEx(string.Empty);
            }

            dungeonListProvider.Set(dungeons);
            dungeonList.SetData(dungeonListProvider);
        }

        #region Cmds
        public class Cmd : CmdBase {
            /// <summary>
            /// The chapter to show; 0 shows the faction's current chapter.
            /// </summary>
            public int ChapterId;

            public Cmd() : base(CmdID.CmdFactionRoutineDungeonMain) {
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd {
            public CmdCommonCurrency() : base(CmdID.CmdFactionRoutineDungeonCommonCurrency) {
                info = GUICommonCurrency.LayoutFaction;
            }
        }
        #endregion
    }
}
