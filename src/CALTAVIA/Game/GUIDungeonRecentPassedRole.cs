/*
 * Fills one row of the recent-clears list. Config stores the record and fills the level, name,
 * fight power, time and hero icons, then sets the friend controls. The add-friend click, wired in
 * Start, reads the stored record, so Config must run before that button can be used.
 */
using CALTAVIA.Unity;
using System;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Game
{     
    public class GUIDungeonRecentPassedRole : GUIView
    {
        public UILabel levelLabel;
        public UILabel nameLabel;
        public UILabel fightpowerLabel;
        public UILabel dateLabel;
        public UIUnifiedIcon[] heroIcons;
        public Collider addFriendBtn;
        public GameObject alreadyFriend;

        /// <summary>
        /// Set by Config; OnAddFriend takes the player guid from it.
        /// </summary>
        private DataPassDungeonRole role;

        private void Start()
        {
            UIEventUtils.OnClick(this.addFriendBtn, OnAddFriend);
        }

        /// <summary>
        /// While the friend module is locked this only shows the lock prompt and sends no request.
        /// </summary>
        private void OnAddFriend()
        {
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND))
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_FRIEND);
            }
            else
            {
                long instId = role.info.playerGuid;
                Bean<FriendMan>.Instance.SendAddFriendRequest(new PlayerId(instId));
            }
        }

        public void Config(DataPassDungeonRole role)
        {
            this.role = role;
            levelLabel.SetTextEx(string.Format("{0} {1}", StringConstants.Level, role.info.level));
            nameLabel.SetTextEx(role.info.playerName);
            fightpowerLabel.SetTextEx(role.info.fightPower);
            dateLabel.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(role.expend_time));
            // Only the first min(hero count, icon count) hero entries are looked at, so extra
            // heroes are dropped.
            int heroCount = Mathf.Min(role.info.heroDatas.Count, this.heroIcons.Length);
            // x is the next free icon and mi the hero index. Null entries are skipped without
            // using an icon, so heroes [A, null, B] with 3 icons fill icons 0 and 1, and the loop
            // below hides icon 2.
            int x = 0;
            int mi = 0;
            while (mi < heroCount)
            {
                DataSimpleHeroInfo data = role.info.heroDatas[mi];
                if (data != null)
                {
                    HeroIconViewData viewData = new HeroIconViewData
                    {
                        isMain = data.isMainHero
                    };
                    // Only the main hero takes the player's face, hair and hair colour from
                    // role.info.
                    if (viewData.isMain)
                    {
                        viewData.faceId = role.info.faceId;
                        viewData.hairColorId = role.info.hairColor;
                        viewData.hairId = role.info.hairId;
                    }
                    viewData.heroId = data.heroId;
                    viewData.augiteId = data.augiteId;
                    viewData.upStar = data.heroUpStars;
                    this.heroIcons[x].SetActiveEx(true);
                    this.heroIcons[x].Show(viewData);
                    x++;
                }
                mi++;
            }
            while (x < this.heroIcons.Length)
            {
                this.heroIcons[x++].SetActiveEx(false);
            }
            // There are three outcomes. With the module locked, both controls are hidden. For an
            // existing friend, only the already-friend marker shows. Otherwise only the add button
            // shows.
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND))
            {
                if (Bean<FriendMan>.Instance.IsFriend(new PlayerId(role.info.playerGuid)))
                {
                    this.addFriendBtn.SetActiveEx(false);
                    this.alreadyFriend.SetActiveEx(true);
                }
                else
                {
                    this.addFriendBtn.SetActiveEx(true);
                    this.alreadyFriend.SetActiveEx(false);
                }
            }
            else
            {
                this.addFriendBtn.SetActiveEx(false);
                this.alreadyFriend.SetActiveEx(false);
            }
        }
    }
}
