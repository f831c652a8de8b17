/*
 * Shows one star tier of a chapter's award list: its star threshold, reward icons up to the slots
 * the prefab holds, and a claim button in one of three states. The chapter id comes from the award
 * list window's command. The row's list position serves as the award index sent to DungeonMan,
 * both to check whether the tier was claimed and to commit the claim in OnGetAwards.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIDungeonChapterAwardItem : UIListItem {
        public UILabel starCount;
        public UIUnifiedIcon[] awards;
        public UnityEngine.GameObject btnGetAwards;

        public UnityEngine.GameObject gotAlready;
        // 按钮的 button 灰态效果
        public UISprite btnSprite;
        public UILabel btnLabel;

        private int index;
        private int chapterId;

        protected override void OnStart() {
            base.OnStart();
            UIEventUtils.OnClick(btnGetAwards, OnGetAwards);
        }

        public override bool IsRightItemForData(object d) {
            return d is ConfDungeonStarAward;
        }

        public override void OnItemDataUpdated(int idx, object d) {
            base.OnItemDataUpdated(index, d);

            var conf = d as ConfDungeonStarAward;
            if (conf == null) {
                return;
            }

            // If the row is bound while that window's command is absent, the method returns before
            // index and chapterId are set, so a later click uses their earlier values.
            var cmd = Bean<UIMan>.Instance.GetCmd<GUIDungeonChapterAwardList.Cmd>(CmdID.CmdDungeonChapterAward);
            if (cmd == null) {
                return;
            }

            index = idx;
            chapterId = cmd.dungeonChapterId;
            starCount.SetTextEx(conf.star_condition.ToString());

            var totalStar = Bean<DungeonMan>.Instance.GetDungeonChapterStar(chapterId);
            // Three cases. Threshold reached and claimed shows only the claimed mark. Reached and
            // unclaimed shows a bright, clickable button. Not reached shows the button darkened at
            // 0.7 alpha with its collider off; for example, star_condition 15 with 12 chapter
            // stars.
            if (totalStar >= conf.star_condition) {
                if (Bean<DungeonMan>.Instance.GetDungeonChapterAwardHasObtained(chapterId, index)) {
                    gotAlready.SetActiveEx(true);
                    btnGetAwards.SetActiveEx(false);
                }
                else {
                    gotAlready.SetActiveEx(false);
                    btnGetAwards.SetActiveEx(true);
                    btnSprite.SetDarkenEx(false);
                    btnLabel.SetAlphaEx(1.0f);
                    UIEventUtils.SetColliderEnabled(btnGetAwards, true);
                }
            }
            else {
                gotAlready.SetActiveEx(false);
                btnGetAwards.SetActiveEx(true);
                btnSprite.SetDarkenEx(true);
                btnLabel.SetAlphaEx(0.7f);
                UIEventUtils.SetColliderEnabled(btnGetAwards, false);
            }

            // Slots past the end of award_list are hidden: with four slots and two awards, slots 0
            // and 1 show and slots 2 and 3 hide.
            for (var i = 0; i < awards.Length; ++i) {
                if (i < conf.award_list.Length) {
                    awards[i].SetActiveEx(true);
                    awards[i].Params.ShowTip = true;
                    awards[i].ShowEx(conf.award_list[i]);
                }
                else {
                    awards[i].SetActiveEx(false);
                }
            }
        }

        public void OnGetAwards() {
            Bean<DungeonMan>.Instance.CommitGetChapterAward(chapterId, index);
        }
    }
}
