/*
 * Builds the chapter list window of the faction routine dungeon and exposes itself through the
 * static Instance so that list cells can reach its shared TextureHolder. OnShow subscribes to
 * membership, date, reward, chapter-finish and first-clear-reward events, and OnHide removes the
 * same set, so these handlers run only while the window is shown. Setup copies chapters up to and
 * including the current one, then adds later chapters to fill the visible width measured once in
 * OnInit, and scrolls to the last entry. The window also maps tutorial button aliases onto its
 * list cells.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIFactionRoutineDungeonChapters : GUIFactionRoutineDungeonWindowBase {
        [SerializeField]
        UIList chapterList;
        [SerializeField]
        UIPanel chapterListWindow;
        [SerializeField]
        Collider buttonFirstTimeClear;
        [SerializeField]
        UINewIndicator chapterRewardIndicator;

        ListProvider chapterListProvider;
        /// <summary>
        /// Reused backing list: it is cleared on every Setup and handed to chapterListProvider.
        /// </summary>
        List<DataFactionRoutineDungeonChapter> chapters;
        /// <summary>
        /// Number of cells that fit across the clip region, or 0 when that cannot be measured.
        /// </summary>
        int minimalChapterDisplayCount;

        /// <summary>
        /// Set in OnInit. OnBeforeDestroy clears it only if it still points here, so destroying an
        /// older window does not wipe a newer one's registration.
        /// </summary>
        public static GUIFactionRoutineDungeonChapters Instance { get; private set; }

        /// <summary>
        /// TextureHolder is created here so it already exists when cells first call
        /// SetBackgroundTexture.
        /// </summary>
        public GUIFactionRoutineDungeonChapters() {
            chapterListProvider = new ListProvider();
            chapters = new List<DataFactionRoutineDungeonChapter>();
            TextureHolder = new GUITextureHolder();
        }

        public GUITextureHolder TextureHolder { get; private set; }

        protected override CmdBase CmdSettings { get { return new GUIFactionRoutineDungeonSettings.CmdInChapters(); } }
        protected override CmdBase CmdRankings { get { return new GUIFactionRoutineDungeonMemberRanking.CmdInChapter(); } }

        protected override void OnInit() {
            base.OnInit();
            Instance = this;
            // Measured once from the prefab width; later layout changes do not update it.
            minimalChapterDisplayCount = CalcMinimalChpaterDisplayCount();
            buttonFirstTimeClear.OnClick(OnClickButonFirstTimeClear);
        }

        protected override void OnShow() {
            base.OnShow();
            TextureHolder.OnWindowShow();

            Bean<LocalUserFactionMan>.Instance.LostMembership += OnLostMembership;

            Bean<FactionRoutineDungeonMan>.Instance.DateChange += OnDateChange;
            Bean<FactionRoutineDungeonMan>.Instance.UpdateRewards += OnJoinedUpdateFinish;
            Bean<FactionRoutineDungeonMan>.Instance.ChapterFinish += OnChapterFinish;
            Bean<FactionRoutineDungeonMan>.Instance.AcquiredFirstTimeClearReward += OnAcquiredChapterReward;

            Setup();

			// Tutorial checks run 0.1 seconds after showing; if a forced tutorial fires, the
			// waiting UI step is not tried.
			Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => {
				// Tutorial
				if (Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FACTION_DUNGEON))
					return;

				Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFactionRoutineDungeonChapterShow");
			});
        }

        protected override void OnHide() {
            base.OnHide();

            TextureHolder.OnWindowHide();

            Bean<LocalUserFactionMan>.Instance.LostMembership -= OnLostMembership;

            Bean<FactionRoutineDungeonMan>.Instance.DateChange -= OnDateChange;
            Bean<FactionRoutineDungeonMan>.Instance.UpdateRewards -= OnJoinedUpdateFinish;
            Bean<FactionRoutineDungeonMan>.Instance.ChapterFinish -= OnChapterFinish;
            Bean<FactionRoutineDungeonMan>.Instance.AcquiredFirstTimeClearReward -= OnAcquiredChapterReward;
        }

        protected override void OnBeforeDestroy() {
            base.OnBeforeDestroy();

            if (Instance == this) {
                Instance = null;
            }
        }


        void OnLostMembership() {
            FinishParent();
        }

        void OnDateChange(object sender, EventArgs e) {
            Setup();
        }

        void OnJoinedUpdateFinish(object sender, EventArgs e) {
            Setup();
        }

        /// <summary>
        /// Only refreshes the visible cells with their current data, whereas date changes and
        /// reward updates rebuild the list through Setup.
        /// </summary>
        void OnChapterFinish(object sender, EventArgs e) {
            if (chapterList != null) {
                chapterList.UpdateCurrentItems();
            }
        }

        void OnAcquiredChapterReward(object sender, FactionRoutineDungeonAcquiredRewardEventArgs e) {
            if (e == null) {
                return;
            }

            if (chapterList != null) {
                chapterList.UpdateCurrentItems();
            }

            // Linear search by chapter id. The variable is reset to null after each non-matching
            // entry, so it is null afterward when no id matched.
            DataFactionRoutineDungeonChapter chapter = null;
            var count2 = chapters.Count;
            for (int i = 0; i < count2; i++) {
                chapter = chapters[i];
                if (chapter == null) {
                    continue;
                }

                if (chapter.ID == e.ChapterId) {
                    break;
                }

                chapter = null;
            }

            if (chapter == null) {
                return;
            }

            // Shows the matched chapter's first-clear bonuses in a get-item dialog.
            var items = new List<ConfBonus>(); {
                items.AddRange(chapter.FirstTimeClearBonuses);
            }
            DialogCreator.ShowGetItemDialog(items);
        }

        void OnClickButonFirstTimeClear() {
            Bean<UIMan>.Instance.NavigateShow(new GUIOneTimeReward.CmdOneTimeReward(EOneTimeRewardShowType.FactionRoutineDungeon));
        }

        void Setup() {
            // update some variables that refresh dynamically
            SetRemainingChallengeActive();
            SetLabelRemainingChallenge();
            SetLabelBusinessHour();

            chapters.Clear();

            var allChapters = Bean<FactionRoutineDungeonMan>.Instance.AllChapters;
            var allCount = allChapters.Count;
            // With no chapters, an empty list is bound, with no scrolling and no indicator update.
            if (allCount <= 0) {
                chapterListProvider.Set(chapters);
                chapterList.SetData(chapterListProvider);
            }
            else {
                var currentChpaterId = Bean<FactionRoutineDungeonMan>.Instance.CurrentChapterId;
                DataFactionRoutineDungeonChapter chapter = null;
                var i = 0;
                // Copies non-null chapters up to the current one and leaves i one past it. If the
                // current id is never found, every non-null chapter is copied and i ends at
                // allCount.
                for (; i < allCount; ++i) {
                    chapter = allChapters[i];
                    if (chapter == null) {
                        continue;
                    }

                    chapters.Add(chapter);

                    if (chapter.ID == currentChpaterId) {
                        ++i;
                        break;
                    }
                }

                // Example: 10 chapters, current at index 2 so i is 3, and a minimal count of 5.
                // Max(1, 2) is 2 and Min(7, 2) is 2, giving 5, so indices 3 and 4 are added. When
                // the minimal count is already reached, Max still yields 1, so the next chapter
                // shows if one exists.
                var chapterDisplayCount = Math.Min(allCount - i, Math.Max(1, minimalChapterDisplayCount - i)) + i;
                for (; i < chapterDisplayCount; ++i) {
                    chapters.Add(allChapters[i]);
                }

                // The chapter references are already copied into chapters before the source list
                // is disposed.
                allChapters.Dispose();

                chapterListProvider.Set(chapters);
                chapterList.SetData(chapterListProvider);
                // Scrolls to the furthest chapter displayed.
                chapterList.ScrollToIndex(chapters.Count - 1);

                var availableChapterRewardCount = Bean<FactionRoutineDungeonMan>.Instance.AvailableChapterRewardCount;
                chapterRewardIndicator.SetNumEx(availableChapterRewardCount);
            }
        }

        /// <summary>
        /// Example: a clip width of 1000 with an item width of 300 gives 3. Returns 0 when the
        /// list, window, chapter prefab or its widget is missing, or when the item width is below
        /// 2.
        /// </summary>
        int CalcMinimalChpaterDisplayCount() {
            if (chapterList == null || chapterListWindow == null) {
                return 0;
            }

            UIListItem itemPrefab = null;
            var itemPrefabs = chapterList.itemProtos;
            foreach (var item in itemPrefabs) {
                if (item is GUIFactionRoutineDungeonChapterListItem) {
                    itemPrefab = item;
                    break;
                }
            }
            if (itemPrefab == null || itemPrefab.Widget == null) {
                return 0;
            }

            // In NGUI the z component of baseClipRegion holds the clip width.
            var windowWidth = (int)chapterListWindow.baseClipRegion.z;
            var itemWidth = itemPrefab.Widget.width;
            if (itemWidth < 2) {
                return 0;
            }

            return windowWidth / itemWidth;
        }

        /// <summary>
        /// For "ClickDungeon", param is a 1-based row number turned into a 0-based ItemAt index.
        /// "WholeUI" returns the window itself.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param) {
            if (buttonAlias == "ClickDungeon") {
                var dataList = chapterList.GetData() as ListProvider;
                if (dataList != null) {
                    var item = chapterList.ItemAt(param - 1) as GUIFactionRoutineDungeonChapterListItem;
                    if (item != null) {
                        return item.gameObject;
                    }
                }
            }
            else if (buttonAlias == "WholeUI") {
                return gameObject;
            }

            return null;
        }

        /// <summary>
        /// Clicks enter on the same cell that GetButton returns for this alias and param.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param) {
            if (buttonAlias == "ClickDungeon") {
                var dataList = chapterList.GetData() as ListProvider;
                if (dataList != null) {
                    var item = chapterList.ItemAt(param - 1) as GUIFactionRoutineDungeonChapterListItem;
                    if (item != null) {
                        item.OnClickButtonEnter();
                    }
                }
            }
        }

        #region Cmds
        public class Cmd : CmdBase {
            public Cmd() : base(CmdID.CmdFactionRoutineDungeonChapterListMain) {
            }
        }

        /// <summary>
        /// Currency bar command using the faction layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd {
            public CmdCommonCurrency() : base(CmdID.CmdFactionRoutineDungeonChapterListCommonCurrency) {
                info = GUICommonCurrency.LayoutFaction;
            }
        }
        #endregion
    }
}
