/*
 * Lists the chapters that support super cleanout, grouped by normal, hard and nightmare
 * difficulty. On every show it rebuilds each difficulty's chapter list in data, picks the starting
 * tab and subscribes to dungeon status changes until hidden. RefreshUI sets the tab buttons and
 * toggles and feeds the current list to the list view. A status change refreshes only the chapter
 * row holding that dungeon. GetButton exposes areas for tutorial steps.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{     
    public class GUISuperCleanout : GUIWindow
    {
        /// <summary>
        /// type is the preferred starting difficulty; OnShow uses it only if that type is open and
        /// has at least one chapter.
        /// </summary>
        public new class Cmd : CmdBase
        {
            public DungeonChaptersType type;

            public Cmd():base(CmdID.CmdSuperCleanout)
            {
            }
        }

        public Collider btnClose;
        public UIListView list;

        public GameObject normalToggle;
        public GameObject hardToggle;
        public GameObject nightmareToggle;

        public Collider btnNormal;
        public Collider btnHard;
        public Collider btnNightmare;

        public GameObject tutorialArea1;

        /// <summary>
        /// One provider is kept and refilled on each RefreshUI, not rebuilt.
        /// </summary>
        private readonly UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);

        /// <summary>
        /// One chapter list per difficulty. InitData fills all three keys on every show, so lookups
        /// by curType or by any of the three types always find a key.
        /// </summary>
        private readonly Dictionary<DungeonChaptersType,List<ConfDungeonChapter>> data = new Dictionary<DungeonChaptersType, List<ConfDungeonChapter>>();

        /// <summary>
        /// Current tab: selects which data list is shown and which toggle is lit.
        /// </summary>
        private DungeonChaptersType curType;

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnClose, () => Finish());
            UIEventUtils.OnClick(btnNormal, SwitchToNormal);
            UIEventUtils.OnClick(btnHard, SwitchToHard);
            UIEventUtils.OnClick(btnNightmare, SwitchToNightmare);
        }

        protected override void OnShow()
        {
            base.OnShow();
            InitData(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
            InitData(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
            InitData(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);

            var param = GetCmd<Cmd>();
            // Falls back to normal when there is no Cmd, the type is closed, or it has no
            // qualifying chapters; RefreshUI asserts that normal is open and non-empty.
            if (param != null && 
                Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(param.type) && 
                data[param.type].Count >0)
            {
                curType = param.type;
            }
            else
            {
                curType = DungeonChaptersType.DUNGEONCHAPTERS_NORMAL;
            }
            // Paired with the removal in OnHide, so the handler is attached only while the window
            // is shown.
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged += OnDungeonStatusChanged;
        }

        void InitData(DungeonChaptersType type)
        {
            if (!data.ContainsKey(type))
            {
                data.Add(type, new List<ConfDungeonChapter>());
            }
            // Clears any earlier contents so that a repeated show does not add chapters twice.
            data[type].Clear();

            int[] chapters = Bean<DungeonMan>.Instance.GetDungeonChapterIds(type);
            foreach (int id in chapters)
            {
                ConfDungeonChapter conf = Config.Get<ConfDungeonChapter>(id);
                if (!Bean<DungeonMan>.Instance.CanOpenChapter(conf) ||
                    conf.dungeons ==null)
                {
                    continue;
                }
                // A chapter qualifies once any of its dungeons is finished and has a main drop;
                // the break adds it only once. For example, with dungeons [finished with no drop,
                // finished with a drop, finished with a drop], the chapter is added on the second
                // one.
                foreach (var d in conf.dungeons)
                {
                    if (Bean<DungeonMan>.Instance.IsFinished(d))
                    {
                        var dConf = Config.Get<ConfDungeon>(d);
                        if (dConf != null && dConf.main_drop_id > 0)
                        {
                            data[type].Add(conf);
                            break;
                        }
                    }
                }
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            RefreshUI();
            // Scrolls to the end of the list, where the later chapters are.
            list.ScrollToLast();

            // The tutorial event is raised 0.1 seconds later.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelSuperCleanOutShow");
            });
        }

        protected override void OnHide()
        {
            Bean<DungeonMan>.Instance.OnDungeonStatusChanged -= OnDungeonStatusChanged;
            base.OnHide();
        }

        void OnDungeonStatusChanged(int dungeonId)
        {
            int chapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(dungeonId);
            var chapterConf = Config.Get<ConfDungeonChapter>(chapterId);
            // The search covers only the current tab's list, so changes for dungeons in chapters
            // not shown on this tab are ignored. The index matches the list item because the
            // provider was filled from this same list.
            var idx = data[curType].IndexOf(chapterConf);
            if (idx < 0)
            {
                return;
            }
            // Refreshes only that row's dungeon buttons instead of rebuilding the list; a null
            // item is skipped.
            GUISuperCleanoutChapter item = list.GetItemAtIndex(idx) as GUISuperCleanoutChapter;
            if (item != null)
                item.UpdateDungeons();
        }

        private void SwitchToNormal()
        {
            SwitchDungeonTypes(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
        }

        private void SwitchToHard()
        {
            SwitchDungeonTypes(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
        }

        private void SwitchToNightmare()
        {
            SwitchDungeonTypes(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
        }

        private void SwitchDungeonTypes(DungeonChaptersType dungeonChaptersType)
        {
            // Clicking the tab that is already selected does nothing.
            if (curType == dungeonChaptersType)
            {
                return;
            }
            curType = dungeonChaptersType;
            RefreshUI();
        }

        private void RefreshUI()
        {
            // Normal is the fallback tab, so it is expected to be open and to have chapters.
            Global.Assert(Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL) && data[DungeonChaptersType.DUNGEONCHAPTERS_NORMAL].Count > 0);
            // The hard and nightmare tab buttons appear only when that type is open and has at
            // least one qualifying chapter.
            btnHard.SetActiveEx(Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_HARD) && data[DungeonChaptersType.DUNGEONCHAPTERS_HARD].Count>0);
            btnNightmare.SetActiveEx(Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE) && data[DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE].Count > 0);
            if (curType == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
            {
                normalToggle.SetActiveEx(true);
                hardToggle.SetActiveEx(false);
                nightmareToggle.SetActiveEx(false);
            }
            else if (curType == DungeonChaptersType.DUNGEONCHAPTERS_HARD)
            {
                normalToggle.SetActiveEx(false);
                hardToggle.SetActiveEx(true);
                nightmareToggle.SetActiveEx(false);
            }
            else if (curType == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE)
            {
                normalToggle.SetActiveEx(false);
                hardToggle.SetActiveEx(false);
                nightmareToggle.SetActiveEx(true);
            }
            else
            {
                // Any other type turns all three toggles off but still shows data for curType.
                normalToggle.SetActiveEx(false);
                hardToggle.SetActiveEx(false);
                nightmareToggle.SetActiveEx(false);
            }
            provider.Set(data[curType]);
            list.SetData(provider);
        }

        /// <summary>
        /// "IntroduceArea1" maps to the tutorial area and "WholeUI" to the window itself; any other
        /// alias returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "IntroduceArea1")
            {
                return tutorialArea1;
            }
            if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }
    }
}
