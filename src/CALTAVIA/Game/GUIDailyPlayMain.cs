/*
 * Main window for daily plays. On init it caches the daily play run data and clones one item per
 * root play from a template into fixed anchor slots. Each refresh scrolls toward the play named in
 * the window's command, refreshes every item, and after a 0.1 second delay fires the tutorial
 * event for this page. The tutorial hooks GetButton and DoTutorialStep turn a module alias into a
 * play type and find the matching item through its config's play type. CmdCommonCurrency is a
 * GUICommonCurrency command that carries this window's own command id.
 */
using System.Collections.Generic;

using UnityEngine;

using Unique;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDailyPlayMain : GUIWindow
    {
        /// <summary>
        /// Command that opens the window. A nonzero dailyPlayId asks ScollToItem to bring that play
        /// into view, and 0 means no scrolling.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int dailyPlayId;
            //param == 点中的关卡

            public Cmd() : base(CmdID.CmdDailyPlayMain) { }

            public Cmd(int dailyPlayId) : this()
            {
                this.dailyPlayId = dailyPlayId;
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdDailyPlayCurrency)
            {

            }
        }

        public GameObject[] checkPointAnchors;
        public GUIDailyPlayItem checkPoint;
        public UIScrollViewEx scrollView;

        protected override void OnInit()
        {
            base.OnInit();

            // Cached before InitUI because InitPlayItems reads RootPlays from it.
            cachedData = Singleton<DataRun>.Instance.dailyPlay;
            InitUI();
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnHide()
        {
            //触发没有强制弹板的教程
            Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();

            base.OnHide();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            ScollToItem();
            RefreshItems();
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => { Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageDailyPlayMainShow"); }, true);
        }


        #region UI相关细节

        /// <summary>
        /// Fallback item width in UI units, used by ScollToItem when the template has no
        /// BoxCollider.
        /// </summary>
        const float itemWidth = 300;

        private DataDailyPlayRun cachedData;

        /// <summary>
        /// Items are kept in the same order as RootPlays, so index i here matches RootPlays[i].
        /// </summary>
        private List<GUIDailyPlayItem> itemList;

        private void InitUI()
        {
            InitPlayItems();
        }

        private void InitPlayItems()
        {
            itemList = new List<GUIDailyPlayItem>();

            //安排锚点
            int count = Mathf.Min(checkPointAnchors.Length, cachedData.RootPlays.Count);

            // Anchors and plays pair by index up to the shorter list. With 5 anchors and 3 root
            // plays, anchors 0 to 2 get items and anchors 3 and 4 are hidden; any plays beyond the
            // anchor count get no item.
            for (int i = 0; i < count; ++i)
            {
                GUIDailyPlayItem item = CreateItem(checkPointAnchors[i], checkPoint);
                item.ConfigDailyPlayItem(cachedData.RootPlays[i]);
                itemList.Add(item);
                checkPointAnchors[i].SetActiveEx(true);
            }

            for (int i = count; i < checkPointAnchors.Length; ++i)
            {
                checkPointAnchors[i].SetActiveEx(false);
            }

            // The template itself stays hidden; only its clones are shown.
            checkPoint.SetActiveEx(false);
        }

        private void RefreshItems()
        {
            foreach (var pair in itemList)
            {
                pair.Refresh();
            }
        }

        #endregion


        #region ScollTo

        private void ScollToItem()
        {
            GUIDailyPlayMain.Cmd cmd = GetCmd<GUIDailyPlayMain.Cmd>();
            // A missing command, an id of 0, or an id not among the root plays leaves the scroll
            // position unchanged.
            if (cmd == null || cmd.dailyPlayId == 0)
                return;

            int index = cachedData.RootPlays.IndexOf(cmd.dailyPlayId);

            if (index == -1)
                return;

            //disable spring
            scrollView.DisableSpring();

            float _itemWidth = itemWidth;
            BoxCollider checkPointRect = checkPoint.GetComponent<BoxCollider>();
            // When the template has a collider, its width replaces the 300 fallback so the scroll
            // math matches the real item size.
            if (checkPointRect != null) _itemWidth = checkPointRect.size.x;

            // maxOffset is the smallest clip offset that still shows the item's right edge plus a
            // 100 unit margin, and minOffset is the largest that still shows its left edge.
            // Example: index 2, width 300 and panel 800 give maxOffset 100+900-800=200 and
            // minOffset 600. An offset of 0 passes -200 to MoveRelative, an offset of 700 passes
            // 100, and anything in between is left as it is.
            float maxOffset = 100f + (index + 1) * _itemWidth - scrollView.panel.width;
            float minOffset = (index) * _itemWidth;

            // When the panel is narrower than an item plus the margin, maxOffset can exceed
            // minOffset. This branch is tested first, so the right edge wins. Example: panel 300
            // and index 2 give max 700 and min 600, so an offset of 650 takes this branch.
            if (scrollView.panel.clipOffset.x < maxOffset)
            {
                scrollView.MoveRelative(new Vector3(scrollView.panel.clipOffset.x - maxOffset, 0, 0));
            }
            else if (scrollView.panel.clipOffset.x > minOffset)
            {
                scrollView.MoveRelative(new Vector3(scrollView.panel.clipOffset.x - minOffset, 0, 0));
            }
        }

        #endregion


        #region 明细界面用到的一些方法

        /// <summary>
        /// Clones the template and parents the clone under the anchor. Each failure is logged
        /// through LogMan.Crash and returns null.
        /// </summary>
        private GUIDailyPlayItem CreateItem(GameObject parent, GUIDailyPlayItem source)
        {
            if (source == null)
            {
                LogMan.Crash("CreateItem called but source is null!");
                return null;
            }
            else if (parent == null)
            {
                LogMan.Crash("CreateItem called but parent is null!");
                return null;
            }

            GameObject checkGameObject = GameObject.Instantiate(source.gameObject);

            if (checkGameObject == null)
            {
                LogMan.Crash("CreateItem called but UnityEngine.Object.Instantiate(source) as GameObject is null!");
                return null;
            }
            else
            {
                GUIDailyPlayItem item = checkGameObject.GetComponent<GUIDailyPlayItem>();
                CommonTools.SetParent(checkGameObject.transform, parent.transform);
                return item;
            }
        }

        #endregion
        
        #region 教程相关方法

        /// <summary>
        /// Maps a tutorial alias to the icon background of the item whose play type matches.
        /// "WholeUI" returns the window itself, and any other alias returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "MODULE_NAME_ARENA") return GetPlayButton(DailyPlayType.Arena);
            else if (buttonAlias == "MODULE_NAME_TOWER") return GetPlayButton(DailyPlayType.Tower);
            else if (buttonAlias == "MODULE_NAME_TEAM_DUNGEON") return GetPlayButton(DailyPlayType.TeamDungeon);
            else if (buttonAlias == "MODULE_NAME_BOUNTYMISSION") return GetPlayButton(DailyPlayType.BountyMission);
            else if (buttonAlias == "MODULE_NAME_DAILYDUNGEON") return GetPlayButton(DailyPlayType.DailyDungeon);
            else if (buttonAlias == "MODULE_NAME_TREASURE_PLUNDER") return GetPlayButton(DailyPlayType.TreasurePlunder);
            else if (buttonAlias == "MODULE_NAME_FARM") return GetPlayButton(DailyPlayType.Farm);
            else if (buttonAlias == "MODULE_NAME_TRADE_CARD") return GetPlayButton(DailyPlayType.TradeCard);
            else if (buttonAlias == "MODULE_NAME_HERO_TRIAL") return GetPlayButton(DailyPlayType.HeroTrial);
            else if (buttonAlias == "MODULE_TOURNAMENT") return GetPlayButton(DailyPlayType.Tournament);
            else if (buttonAlias == "MODULE_NAME_ENDLESS_CHALLENGE") return GetPlayButton(DailyPlayType.EndlessChallenge);
            else if (buttonAlias == "MODULE_NAME_WORLD_BOSS") return GetPlayButton(DailyPlayType.WorldBoss);
            else if (buttonAlias == "MODULE_NAME_TOP_ARENA") return GetPlayButton(DailyPlayType.TopArena);
            else if (buttonAlias == "MODULE_NAME_TEAM_RANDOM_DUNGEON") return GetPlayButton(DailyPlayType.TeamRandomDungeon);
            else if (buttonAlias == "MODULE_NAME_SERVER_BATTLE") return GetPlayButton(DailyPlayType.ServerBattle);
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }

            return null;
        }

        /// <summary>
        /// Uses the same alias table as GetButton, without WholeUI, and simulates a click on the
        /// matching play.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "MODULE_NAME_ARENA") ClickPlayButton(DailyPlayType.Arena);
            else if (buttonAlias == "MODULE_NAME_TOWER") ClickPlayButton(DailyPlayType.Tower);
            else if (buttonAlias == "MODULE_NAME_TEAM_DUNGEON") ClickPlayButton(DailyPlayType.TeamDungeon);
            else if (buttonAlias == "MODULE_NAME_BOUNTYMISSION") ClickPlayButton(DailyPlayType.BountyMission);
            else if (buttonAlias == "MODULE_NAME_DAILYDUNGEON") ClickPlayButton(DailyPlayType.DailyDungeon);
            else if (buttonAlias == "MODULE_NAME_TREASURE_PLUNDER") ClickPlayButton(DailyPlayType.TreasurePlunder);
            else if (buttonAlias == "MODULE_NAME_FARM") ClickPlayButton(DailyPlayType.Farm);
            else if (buttonAlias == "MODULE_NAME_TRADE_CARD") ClickPlayButton(DailyPlayType.TradeCard);
            else if (buttonAlias == "MODULE_NAME_HERO_TRIAL") ClickPlayButton(DailyPlayType.HeroTrial);
            else if (buttonAlias == "MODULE_TOURNAMENT") ClickPlayButton(DailyPlayType.Tournament);
            else if (buttonAlias == "MODULE_NAME_ENDLESS_CHALLENGE") ClickPlayButton(DailyPlayType.EndlessChallenge);
            else if (buttonAlias == "MODULE_NAME_WORLD_BOSS") ClickPlayButton(DailyPlayType.WorldBoss);
            else if (buttonAlias == "MODULE_NAME_TOP_ARENA") ClickPlayButton(DailyPlayType.TopArena);
            else if (buttonAlias == "MODULE_NAME_TEAM_RANDOM_DUNGEON") ClickPlayButton(DailyPlayType.TeamRandomDungeon);
            else if (buttonAlias == "MODULE_NAME_SERVER_BATTLE") ClickPlayButton(DailyPlayType.ServerBattle);
        }

        /// <summary>
        /// Returns the first match only; a match that has no icon background returns null instead
        /// of continuing the search.
        /// </summary>
        private GameObject GetPlayButton(DailyPlayType playType)
        {
            foreach (GUIDailyPlayItem item in itemList)
            {
                if (item != null && item.DailyPlayConf != null && item.DailyPlayConf.play_type == playType)
                    return item.iconBackground != null ? item.iconBackground.gameObject : null;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetPlayButton, this does not stop at the first match: OnBtnClick is called on
        /// every item of that play type.
        /// </summary>
        private void ClickPlayButton(DailyPlayType playType)
        {
            foreach (GUIDailyPlayItem item in itemList)
            {
                if (item != null && item.DailyPlayConf != null && item.DailyPlayConf.play_type == playType)
                    item.OnBtnClick();
            }
        }

        #endregion
    }
}
