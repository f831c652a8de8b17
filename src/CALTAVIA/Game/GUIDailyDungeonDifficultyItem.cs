/*
 * List cell for one difficulty of a daily play. It shows the play's difficulty sprite, the lock
 * state, star count, difficulty name and background status, plus an unlock reason when the level
 * requirement is not met. Its toggle value is the dungeon id, which the detail panel compares with
 * its toggle data to highlight the selected cell.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDailyDungeonDifficultyItem : UIListItem
    {
        public Collider selectedBtn;
        public UILabel nameLabel;
        public UISprite icon;
        public GameObject lockGameObject;
        public UILabel unlockConditionLabel;
        public UITransformStatus statStatus;
        public UITransformStatus diffStatus;

        ConfDailyDungeon cachedDungeon;
        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Data that is not a ConfDailyDungeon falls back to the base toggle value.
        /// </summary>
        public override long RetrieveToggleData(object d)
        {
            ConfDailyDungeon dungeon = d as ConfDailyDungeon;
            if (dungeon != null)
            {
                return dungeon.id;
            }
            return base.RetrieveToggleData(d);
        }

        public override bool IsRightItemForData(object d)
        {
            return d is ConfDailyDungeon;
        }

        /// <summary>
        /// The unlock state is looked up twice, once for the lock icon and once for the reason
        /// text. The label is written only while the dungeon is locked: blank when the level is
        /// enough, the reason otherwise. An unlocked cell leaves the label untouched.
        /// </summary>
        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            var dungeon = d as ConfDailyDungeon;

            // The sprite stays unchanged if the play config is missing.
            var conf = Config.Get<ConfDailyPlay>(dungeon.daily_play_id);
            if(conf != null)
            {
                icon.SetSpriteEx(conf.dungeon_difficulty_sprite);
            }

            if (Bean<DailyPlayMan>.Instance.IsDailyDungeonUnlocked(dungeon))
            {
                lockGameObject.SetActiveEx(false);
                icon.SetDarkenEx(false);
            }
            else
            {
                lockGameObject.SetActiveEx(true);
                icon.SetDarkenEx(true);
            }

            statStatus.SetActiveEx(true);
            statStatus.SetStatus(Bean<DungeonMan>.Instance.GetStarCount(dungeon.dungeon_id).ToString());
            diffStatus.SetStatus(dungeon.background_status);
            nameLabel.SetTextEx(DailyPlayMan.GetDifficultyLocale(dungeon.difficulty));
            string descString;
            if (!Bean<DailyPlayMan>.Instance.IsDailyDungeonUnlocked(dungeon, out descString))
            {
                if (Bean<DailyPlayMan>.Instance.IsDailyDungeonLevelEnough(dungeon))
                {
                    unlockConditionLabel.SetTextEx(string.Empty);
                }
                else
                    unlockConditionLabel.SetTextEx(descString);
            }
        }

        
    }


}
