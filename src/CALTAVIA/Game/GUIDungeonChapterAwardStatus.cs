/*
 * Summarizes a chapter's star progress: a current/maximum star label, plus one of three chest
 * sprites for the chapter award status. A click opens the chapter award list window for the stored
 * chapter. OnInit must run once to wire the click, and OnRefresh validates the chapter config
 * before storing its id and redrawing.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIDungeonChapterAwardStatus : GUIView {
        public UILabel curTotalStar;
        public UnityEngine.GameObject closedChest;
        public UnityEngine.GameObject openedChest;
        public UnityEngine.GameObject emptyChest;
        public Collider btnGetAward;

        const int _awardCount = 3; // 一共将副本星数分为 3 档

        /// <summary>
        /// Set only by OnRefresh after validation; until then a click opens the list with the
        /// default id 0.
        /// </summary>
        int _dungeonChapterId;

        public void OnInit() {
            InitEventHandler();
        }

        void InitEventHandler() {
            UIEventUtils.OnClick(btnGetAward, OnClickShowAward);
        }

        public void OnClickShowAward() {
            Bean<UIMan>.Instance.NavigateShow(new GUIDungeonChapterAwardList.Cmd {dungeonChapterId = _dungeonChapterId}, null);
        }

        void RefreshItems() {
            var dungeonChapterConf = Config.Get<ConfDungeonChapter>(_dungeonChapterId);
            if (dungeonChapterConf == null) {
                return;
            }

            var totalStar = Bean<DungeonMan>.Instance.GetDungeonChapterStar(_dungeonChapterId);
            // For a chapter with 5 dungeons, maxStar is 15, so 9 earned stars read "9/15".
            var maxStar = dungeonChapterConf.dungeons.Length * _awardCount; // 每个副本对应三颗星
            curTotalStar.SetTextEx($"{totalStar}/{maxStar}");

            // Exactly one chest is active for each known status; any other value throws.
            switch (Bean<DungeonMan>.Instance.GetChapterAwardStatus(_dungeonChapterId)) {
                case AwardStatus.Close:
                    openedChest.SetActiveEx(false);
                    closedChest.SetActiveEx(true);
                    emptyChest.SetActiveEx(false);
                    break;
                case AwardStatus.Open:
                    openedChest.SetActiveEx(true);
                    closedChest.SetActiveEx(false);
                    emptyChest.SetActiveEx(false);
                    break;
                case AwardStatus.Empty:
                    openedChest.SetActiveEx(false);
                    closedChest.SetActiveEx(false);
                    emptyChest.SetActiveEx(true);
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        public void OnRefresh(int dungeonChapterId) {
            var dungeonChapterConf = Config.Get<ConfDungeonChapter>(dungeonChapterId);
            if (dungeonChapterConf == null) {
                return;
            }

            // A chapter whose star_awards is missing, or does not hold exactly three tiers, is
            // logged and ignored, leaving the previous chapter id and display in place.
            if (dungeonChapterConf.star_awards == null || dungeonChapterConf.star_awards.Length != _awardCount) {
                LogMan.Error("副本星级奖励配置错误！！！请检查 DungeonChapter 表的 star_awards 列！！！");
                return;
            }

            _dungeonChapterId = dungeonChapterId;
            RefreshItems();
        }
    }
}
