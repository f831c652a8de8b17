/*
 * One entry in the daily play list. ConfigDailyPlayItem loads a play's config by id and fills the
 * static name, icon, description, main-drop and special-description fields. Refresh depends on
 * that config and re-evaluates the lock state, click binding, hint badge and double-award marker.
 * For the trade-card play, the name and icon are swapped for the most significant active card
 * schedule when one exists. Clicking an open item opens the play's module through JumpTool.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIDailyPlayItem : GUIView
    {
        public GameObject openGameObject;
        public GameObject lockGameObject;
        public UILabel nameLabel1;
        public UILabel nameLabel2;
        public UISprite icon;
        public UISprite iconBackground;
        public Collider playBtnCollider;
        public UILabel playDescLabel;

        public UISprite mainDropSprite;

        public UILabel unlockConditionLabel;
        public UINewIndicator hint;
        public GameObject doubleGameObject;
        public GameObject rewardGameObject;
        public UILabel specialDescLabel;

        private ConfDailyPlay dailyPlayConf;
        public ConfDailyPlay DailyPlayConf
        {
            get { return dailyPlayConf; }
        }

        public void ConfigDailyPlayItem(int playId)
        {
            //配置字段
            dailyPlayConf = Config.Get<ConfDailyPlay>(playId);

            //设置基本信息
            nameLabel1.SetTextEx(Locale.L(dailyPlayConf.name));
            nameLabel2.SetTextEx(Locale.L(dailyPlayConf.name));
            icon.SetSpriteEx(dailyPlayConf.icon);
            playDescLabel.SetTextEx(Locale.L(dailyPlayConf.desc));

            // Only the first main-drop icon is shown; a null or empty list hides the reward block.
            if (dailyPlayConf.main_drop_icons != null && dailyPlayConf.main_drop_icons.Length > 0)
            {
                mainDropSprite.SetSpriteEx(dailyPlayConf.main_drop_icons[0]);
                rewardGameObject.SetActiveEx(true);
            }
            else
            {
                rewardGameObject.SetActiveEx(false);
            }

            // A null or empty special description becomes an empty label.
            string text = Bean<DailyPlayMan>.Instance.GetSpecailDesc(dailyPlayConf.play_type);
            specialDescLabel.SetTextEx(text.IsNullOrEmpty() ? string.Empty : text);
        }

        public void Refresh()
        {
            // Cleared first so that only the open branch below binds OnBtnClick again; a locked
            // item is left with no click handler.
            playBtnCollider.ResetOnClick();

            if (DailyPlayConf.module == ModuleName.MODULE_NAME_TRADE_CARD)
            {
                ConfCardSchedule conf = Bean<TradeCardMan>.Instance.GetMostSignificanceActivedSchedule(false);

                if (conf != null)
                {
                    nameLabel1.SetTextEx(Locale.L(conf.name));
                    nameLabel2.SetTextEx(Locale.L(conf.name));
                    icon.SetSpriteEx(conf.dailyplayicon);
                }
                else
                {
                    // With no active schedule, the name and icon fall back to the play config,
                    // which undoes any earlier schedule override.
                    nameLabel1.SetTextEx(Locale.L(DailyPlayConf.name));
                    nameLabel2.SetTextEx(Locale.L(DailyPlayConf.name));
                    icon.SetSpriteEx(DailyPlayConf.icon);
                }
            }

            string openReason;
            bool opened = Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(dailyPlayConf.id, out openReason);

            string lockedReason;
            bool lockedAtSpecial = Bean<DailyPlayMan>.Instance.IsDailyPlayUnlockedSpecially(dailyPlayConf.id, out lockedReason);

            // The item is open only if both the regular unlock check and the special unlock check
            // pass.
            if (opened && lockedAtSpecial)
            {
                icon.SetDarkenEx(false);
                openGameObject.SetActiveEx(true);
                lockGameObject.SetActiveEx(false);
                playBtnCollider.OnClick(OnBtnClick);

                hint.SetNumEx(Bean<DailyPlayMan>.Instance.ShowHint(dailyPlayConf) ? 1 : 0);
            }
            else
            {
                icon.SetDarkenEx(true);
                openGameObject.SetActiveEx(false);
                lockGameObject.SetActiveEx(true);

                // The label shows the reason from the first check that failed: the special reason
                // when the regular check passed, otherwise the regular one.
                if (opened) unlockConditionLabel.SetTextEx(lockedReason);
                else unlockConditionLabel.SetTextEx(openReason);

                hint.SetNumEx(0);
            }

            // The double marker follows the double-award status of whatever award type
            // DailyPlayMan maps this play to.
            doubleGameObject.SetActiveEx(DoubleAwardTool.CheckDoubleAwardStatus(Bean<DailyPlayMan>.Instance.SwitchDoubleAwardType(dailyPlayConf)));
        }

        public void OnBtnClick()
        {
            JumpTool.OpenModuleIfModuleUnlocked(dailyPlayConf.module, dailyPlayConf.id);
        }

    }
}
