/*
 * Keeps the shown chapter and the selected dungeon in a DungeonListModel, and routes every entry
 * point through Open: the command's action on refresh, the chapter tabs and the previous and next
 * buttons. Open fills the name, arrows, icons and tabs, then asks the 3D scene to switch chapter.
 * When the dungeon info should open, openDungeonWhenReady holds that request until the scene
 * raises OnDungeonMapReady. OnShow loads the scene if needed and subscribes to the map and
 * invasion events. OnHide unsubscribes, and destroying the window destroys the scene.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The dungeon map: one chapter of the 3D map at a time with an icon per dungeon. A dungeon is
    /// opened in GUIDungeon at its icon's place.
    /// </summary>
    public class GUIDungeonList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Runs on every refresh; with no action, the window opens the last opened chapter, but
            /// only while no chapter is shown yet.
            /// </summary>
            public ICmdAction<GUIDungeonList> action;

            public Cmd() : base(CmdID.CmdDungeonList)
            {
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdDungeonCommonCurrency)
            {
                // Dungeons cost stamina, so the bar shows it in place of spirit.
                info = GUICommonCurrency.LayoutDefaultStamina;
            }
        }

        /// <summary>
        /// Shows a chapter; DungeonId 0 selects the chapter's newest dungeon, and OpenDungeon also
        /// opens the selected dungeon's info.
        /// </summary>
        public class CmdActionOpen : ICmdAction<GUIDungeonList>
        {
            public bool Smooth;
            public int ChapterId;
            public int DungeonId;
            public bool OpenDungeon;

            public void OnRefresh(GUIDungeonList win)
            {
                win.Open(ChapterId, DungeonId, Smooth, OpenDungeon);
            }
        }

        /// <summary>
        /// After a won dungeon: the newest dungeon of the last opened chapter, with its info open.
        /// </summary>
        public class CmdActionOpenNextDungeon : ICmdAction<GUIDungeonList>
        {
            public void OnRefresh(GUIDungeonList win)
            {
                var dungeonMan = Bean<DungeonMan>.Instance;
                int chapterId = dungeonMan.GetLastOpenedChapterId();
                // Not smooth: the scene switches without a camera move, and the info opens once
                // the map reports ready.
                win.Open(chapterId, dungeonMan.GetNewestDungeonId(chapterId), false, true);
            }
        }

        /// <summary>
        /// Moves the selection to a dungeon (GUIDungeon steps through them); OpenInfo also opens
        /// its info.
        /// </summary>
        public class CmdActionOpenDungeonInfo : ICmdAction<GUIDungeonList>
        {
            public int ChapterId;
            public int DungeonId;
            public bool OpenInfo;

            public void OnRefresh(GUIDungeonList win)
            {
                // Always a smooth switch, unlike CmdActionOpenNextDungeon.
                win.Open(ChapterId, DungeonId, true, OpenInfo);
            }
        }

        public UILabel chapterName;
        public Collider btnPrevChapter;
        public Collider btnNextChapter;
        /// <summary>
        /// One icon per dungeon of a chapter, in the chapter's dungeon order; icons past the
        /// chapter's dungeon count are hidden.
        /// </summary>
        public GUIDungeonCityIcon[] cityIcons;
        /// <summary>
        /// One tab per chapter kind, in DungeonChaptersType order (normal, hard, nightmare); a kind
        /// that is not open (its module locked, its first chapter not open) has its tab hidden.
        /// </summary>
        public Collider[] chapterTabs;
        /// <summary>
        /// The first invader of the enemy invasion, shown while there is one; a tap fights it.
        /// </summary>
        public Collider btnInvader;
        public UILabel invaderName;

        private readonly DungeonListModel model = new DungeonListModel();
        /// <summary>
        /// Set by each Open and used up once by OnDungeonMapReady, so the info opens only for an
        /// Open that asked for it.
        /// </summary>
        private bool openDungeonWhenReady;

        protected override void OnInit()
        {
            base.OnInit();
            btnPrevChapter.OnClick(OnClickPrevChapter);
            btnNextChapter.OnClick(OnClickNextChapter);
            // Tab i is cast to DungeonChaptersType, so chapterTabs must follow the enum's order. A
            // tab opens its kind's last opened chapter at the newest dungeon.
            for (int i = 0; i < chapterTabs.Length; i++)
            {
                var type = (DungeonChaptersType)i;
                // type is declared inside the loop, so each closure captures its own tab kind
                // rather than the final index.
                chapterTabs[i].OnClick(() => Open(Bean<DungeonMan>.Instance.GetLastOpenedChapterId(type), 0, true, false));
            }
            // Always fights invader 0, the one RefreshInvader shows.
            btnInvader.OnClick(() => EnemyInvasionTool.FightInvader(0));
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);
            DungeonListScene.PreloadBeforeShow(operations);
        }

        protected override void OnShow()
        {
            base.OnShow();
            if (DungeonListScene.Instance == null)
            {
                // Loads the scene only when none exists. Init runs only if loading produced an
                // instance right away.
                DungeonListScene.LoadScene(this);
                if (DungeonListScene.Instance != null)
                {
                    DungeonListScene.Instance.Init();
                }
            }
            if (DungeonListScene.Instance != null)
            {
                // Matched by the removal in OnHide, so a hidden window does not react to map-ready
                // events.
                DungeonListScene.Instance.OnDungeonMapReady += OnDungeonMapReady;
            }
            Bean<EnemyInvasionMan>.Instance.OnInvadersChanged += RefreshInvader;
            RefreshInvader();
        }

        protected override void OnHide()
        {
            base.OnHide();
            if (DungeonListScene.Instance != null)
            {
                DungeonListScene.Instance.OnDungeonMapReady -= OnDungeonMapReady;
            }
            Bean<EnemyInvasionMan>.Instance.OnInvadersChanged -= RefreshInvader;
        }

        void RefreshInvader()
        {
            // Looks up invader 0's config. The button shows only while there are invasions and
            // that config is found, and the name is updated only when the config exists.
            var invasion = Config.Get<ConfEnemyInvasion>(Bean<EnemyInvasionMan>.Instance.GetInvaderId(0), false);
            btnInvader.SetActiveEx(Bean<EnemyInvasionMan>.Instance.HasInvasions && invasion != null);
            if (invasion != null)
                invaderName.SetTextEx(Locale.L(invasion.name));
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            if (DungeonListScene.Instance != null)
            {
                // The scene is destroyed with the window, not when it is hidden, so showing it
                // again reuses the loaded scene.
                DungeonListScene.Instance.Destroy();
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }
            if (cmd.action != null)
            {
                cmd.action.OnRefresh(this);
            }
            else if (model.ChapterId == 0)
            {
                // The first refresh without an action opens the last opened chapter at its newest
                // dungeon, without the info.
                var chapterId = Bean<DungeonMan>.Instance.GetLastOpenedChapterId();
                Open(chapterId, 0, false, false);
            }
        }

        void Open(int chapterId, int dungeonId, bool smooth, bool openDungeon)
        {
            var chapter = Config.Get<ConfDungeonChapter>(chapterId, false);
            if (chapter == null)
            {
                return;
            }
            // A value of 0 or less picks the chapter's newest dungeon, as the tabs and arrows
            // request.
            if (dungeonId <= 0)
            {
                dungeonId = Bean<DungeonMan>.Instance.GetNewestDungeonId(chapterId);
            }

            // Computed before the model is overwritten, so the scene step below knows whether the
            // chapter changed.
            bool chapterChanged = model.ChapterId != chapterId;
            model.ChapterId = chapterId;
            model.DungeonId = dungeonId;
            model.CurTab = chapter.type;
            Bean<DungeonMan>.Instance.SaveLastOpenedChapterId(chapterId);

            chapterName.SetTextEx(Locale.L(chapter.name));
            // An arrow is hidden when the neighbour lookup returns 0 or less, meaning there is no
            // chapter in that direction.
            btnPrevChapter.SetActiveEx(Bean<DungeonMan>.Instance.GetPreChapterId(chapterId) > 0);
            btnNextChapter.SetActiveEx(Bean<DungeonMan>.Instance.GetNextChapterId(chapterId) > 0);
            RefreshIcons(chapter);
            for (int i = 0; i < chapterTabs.Length; i++)
                chapterTabs[i].SetActiveEx(Bean<DungeonMan>.Instance.GetChapterTypeIsOpen((DungeonChaptersType)i));

            openDungeonWhenReady = openDungeon;
            var scene = DungeonListScene.Instance;
            if (scene == null)
            {
                // Without a scene there is no map to wait for, so the info opens at once, not
                // smoothly, at Vector3.zero.
                if (openDungeon) OpenDungeonInfo(false);
                return;
            }
            // A smooth switch reports ready when the camera arrives; otherwise it reports at once.
            if (chapterChanged || scene.CurrentChapterId != chapterId)
            {
                // The second test catches a scene that shows a different chapter from the model
                // even when the model's chapter did not change.
                scene.SwitchToChapter(chapterId, smooth);
            }
            else
            {
                // Same chapter on the same scene: the map is already in place, so any pending info
                // opens now.
                OnDungeonMapReady();
            }
        }

        void RefreshIcons(ConfDungeonChapter chapter)
        {
            // A chapter with no dungeon array counts as 0 and hides every icon. For example, with
            // 8 icons and 5 dungeons, icons 0 to 4 are filled and icons 5 to 7 are hidden.
            int count = chapter.dungeons != null ? chapter.dungeons.Length : 0;
            for (int i = 0; i < cityIcons.Length; i++)
            {
                var icon = cityIcons[i];
                if (i >= count)
                {
                    icon.SetActiveEx(false);
                    continue;
                }
                int dungeonId = chapter.dungeons[i];
                // An icon that CanShow rejects is hidden but still filled with its dungeon.
                icon.SetActiveEx(Bean<DungeonMan>.Instance.CanShow(dungeonId));
                icon.Show(dungeonId);
                // Marks the icon of the dungeon that Open selected.
                if (dungeonId == model.DungeonId)
                {
                    icon.SetSelected();
                    icon.SetHighlight();
                }
            }
        }

        void OnDungeonMapReady()
        {
            // Ready events with nothing pending, such as a plain chapter switch, are ignored.
            if (!openDungeonWhenReady)
            {
                return;
            }
            // Cleared before opening, so a second ready event does not open the info twice.
            openDungeonWhenReady = false;
            OpenDungeonInfo(true);
        }

        void OpenDungeonInfo(bool smooth)
        {
            // The selected dungeon's screen position from the scene lets GUIDungeon open at its
            // icon; without a scene, Vector3.zero is used.
            var position = DungeonListScene.Instance != null
                ? DungeonListScene.Instance.GetDungeonUIPos(model.ChapterId, model.DungeonId)
                : Vector3.zero;
            Bean<UIMan>.Instance.NavigateShow(new GUIDungeon.Cmd
            {
                action = new GUIDungeon.CmdActionOpenFromList
                {
                    ChapterId = model.ChapterId,
                    DungeonId = model.DungeonId,
                    Position = position,
                    Smooth = smooth,
                }
            });
        }

        void OnClickPrevChapter()
        {
            int chapterId = Bean<DungeonMan>.Instance.GetPreChapterId(model.ChapterId);
            // The previous arrow moves smoothly to that chapter's newest dungeon, with no lock
            // check.
            if (chapterId > 0) Open(chapterId, 0, true, false);
        }

        void OnClickNextChapter()
        {
            int chapterId = Bean<DungeonMan>.Instance.GetNextChapterId(model.ChapterId);
            if (chapterId <= 0)
            {
                return;
            }
            // The next chapter must pass CanOpenChapter; a locked one shows a message and the
            // current chapter stays.
            if (!Bean<DungeonMan>.Instance.CanOpenChapter(chapterId))
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui.dungeon.chapter.locked"));
                return;
            }
            Open(chapterId, 0, true, false);
        }
    }
}
