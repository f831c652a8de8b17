/*
 * Fills the faction info panel from LocalUserFactionMan's current faction and refills it when the
 * manager reports info or funds changes. While the panel is enabled it also follows the main hall
 * facility. While hooked, it listens to the once-a-second tick and to the hall's level-up event: a
 * level-up refills the panel, and a tick unhooks both events once the hall is no longer upgrading.
 * OnEnable and OnDisable add and remove the same handlers as pairs. The two edit buttons check the
 * user's permission again before opening the name or bulletin dialog.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 派系主要信息
    /// </summary>
    public class GUIFactionCoreInfo : GUIView
    {
        [SerializeField]
        private GUIFactionBadge badge;
        
        [SerializeField]
        private UILabel labelName;

        [SerializeField]
        private UILabel labelLevel;

        [SerializeField]
        private UILabel labelMaster;

        [SerializeField]
        private UILabel labelMemberCount;

        [SerializeField]
        private UILabel labelRanking;

        [SerializeField]
        private UILabel labelId;
        
        [SerializeField]
        private UILabel labelFunds;
        
        [SerializeField]
        private UILabel labelFightPower;

        [SerializeField]
        private UILabel labelBulletin;

        [SerializeField]
        private Collider buttonEditName;

        [SerializeField]
        private Collider buttonEditBulletin;

        [SerializeField]
        private GameObject goAbdication;

        private void Start()
        {
            buttonEditName.OnClick(OnClickButtonEditName);
            buttonEditBulletin.OnClick(OnClickButtonEditBulletin);
        }

        private void OnEnable()
        {
            // Each handler added here is removed in OnDisable, so repeated enable and disable
            // cycles never stack subscriptions.
            var localUserFactionMan = Bean<LocalUserFactionMan>.Instance;
            localUserFactionMan.UpdatedInfo += OnUpdatedFactionInfo;
            localUserFactionMan.UpdatedFunds += OnUpdatedFactionFunds;
            localUserFactionMan.UpdatedFacilities += OnUpdatedFactionFacilities;
            TryHookTimeDrivenEventOnEnable();
        }

        private void OnDisable()
        {
            var localUserFactionMan = Bean<LocalUserFactionMan>.Instance;
            localUserFactionMan.UpdatedInfo -= OnUpdatedFactionInfo;
            localUserFactionMan.UpdatedFunds -= OnUpdatedFactionFunds;
            localUserFactionMan.UpdatedFacilities -= OnUpdatedFactionFacilities;
            TryReleaseTimeDrivenEventOnDisable();
        }

        public void Setup()
        {
            DataFaction faction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            // When the user has no faction, a new DataFaction(0) is used so the rest of Setup can
            // fill every label without null checks on faction.
            if (faction == null) faction = new DataFaction(0);

            // Sum of FightPower over all non-null members; for members with 100 and 250 and one
            // null entry it becomes 350, and it is shown in labelFightPower.
            long myMembersInvestiture = 0;
            
            using (var temp = faction.Members.All)
            {
                int len = temp.Count;
                for (int i = 0; i < len; ++i)
                {
                    var member = temp[i];
                    if (member == null)
                        continue;

                    myMembersInvestiture += member.FightPower;
                }
            }

            //设置派系信息
            //feed data to badge
            if (badge != null)
            {
                badge.Setup(faction.Badge);
            }

            //feed data to name
            labelName.SetTextEx(faction.Name);

            //feed data to bulletin
            labelBulletin.SetTextEx(faction.Bulletin);

            // The edit buttons are shown only when the permission holds, and the click handlers
            // check it again.
            buttonEditName.SetActiveEx(Bean<LocalUserFactionMan>.Instance.CanModifyName);
            buttonEditBulletin.SetActiveEx(Bean<LocalUserFactionMan>.Instance.CanModifyBulletin);

            //feed data to master
            string masterName = string.Empty;
            if(faction.Master != null) masterName = faction.Master.Name;
            labelMaster.SetTextEx(masterName);

            goAbdication.SetActiveEx(faction.Members.IsAbdicationHappening);

            // A ranking of 0 or below shows the out-of-ranking text; a ranking of 12 shows "12".
            labelRanking.SetTextEx(faction.Ranking > 0 ? faction.Ranking.ToString() : FactionStrings.CoreInfo.OutOfRanking);
            
            labelId.SetTextEx(faction.Alias);
            labelFunds.SetTextEx(faction.Funds);
            labelFightPower.SetTextEx(myMembersInvestiture);

            //feed data to level
            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.AppendFormat(FactionStrings.CoreInfo.FactionLevel, faction.Level);
            labelLevel.SetTextEx(sb.ToString());

            //feed data to member count
            sb.Length = 0;
            // Fills the member-count format with the current and maximum counts, for example 18
            // and 30.
            sb.AppendFormat(FactionStrings.CoreInfo.MemberCount, faction.CurrentMemberCount, faction.MaxMemberCount);
            labelMemberCount.SetTextEx(sb.ToString());

            ObjectPool<StringBuilder>.Dealloc(sb);
        }

        private void OnUpdatedFactionInfo()
        {
            Setup();
        }
        
        private void OnUpdatedFactionFunds()
        {
            //更新玩家资金
            Setup();
        }
        
        private void OnUpdatedFactionFacilities()
        {
            // mainHall is set only on enable, and only for a decent member, so it is null
            // otherwise; the hookedTimeEvent check stops a second subscription while the panel is
            // already hooked.
            if (mainHall != null && mainHall.IsUpgrading && !hookedTimeEvent)
            {
                HookTimeDrivenEvent();
            }
        }

        private void OnSecondTickEvent()
        {
            if (mainHall == null)
                return;

            // Once the hall has stopped upgrading, both the tick and the level-up subscriptions
            // are dropped; while it is still upgrading a tick does nothing.
            if (!mainHall.IsUpgrading)
            {
                ReleaseTimeDrivenEvent();
                return;
            }
        }

        private void OnMainHallLevelup(object sender, FacilityLevelUpEventArgs e)
        {
            Setup();
        }

        private void OnClickButtonEditName()
        {
            if (!Bean<LocalUserFactionMan>.Instance.CanModifyName)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.CoreInfo.NoAuthToModifyName);
                return;
            }

            // The stored name is passed through RemoveNguiSymbolEscape before it becomes the
            // dialog's default text; the bulletin is passed as stored.
            string curName = NetDataUtil.RemoveNguiSymbolEscape(Bean<LocalUserFactionMan>.Instance.MyFaction.Name);
            new DialogFactionModifyName() { DefaultText = curName }.Show();
        }
        
        private void OnClickButtonEditBulletin()
        {
            if (!Bean<LocalUserFactionMan>.Instance.CanModifyBulletin)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.CoreInfo.NoAuthToModifyBulletin);
                return;
            }

            string curbulletin = Bean<LocalUserFactionMan>.Instance.MyFaction.Bulletin;
            new DialogFactionModifyBulletin() { DefaultText = curbulletin }.Show();
        }

        #region TimeDrivenEvent
        private void TryHookTimeDrivenEventOnEnable()
        {
            // For a user who is not a decent member, mainHall stays null and nothing is hooked.
            if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction) return;
            var facilities = Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities;
            if (facilities == null)
            {
                return;
            }
            mainHall = facilities.MainHall;
            if (mainHall != null)
            {
                // This hooks for any main hall, upgrading or not; if it is not upgrading, the
                // first tick unhooks again.
                HookTimeDrivenEvent();
            }
        }

        private void TryReleaseTimeDrivenEventOnDisable()
        {
            if (mainHall == null) return;
            // The flag prevents removing handlers that were never added, for example after a tick
            // has already released them.
            if (hookedTimeEvent)
            {
                ReleaseTimeDrivenEvent();
            }
            // Cleared so that facility updates arriving before the next enable cannot hook this
            // panel again.
            mainHall = null;
        }
        
        private void HookTimeDrivenEvent()
        {
            var tm = Bean<TimeMan>.Instance;
            tm.SecondTickEvent += OnSecondTickEvent;
            // Set together with the subscriptions; OnUpdatedFactionFacilities and
            // TryReleaseTimeDrivenEventOnDisable read it to avoid adding or removing the handlers
            // twice.
            hookedTimeEvent = true;
            mainHall.FacilityLevelUp += OnMainHallLevelup;
        }

        private void ReleaseTimeDrivenEvent()
        {
            var tm = Bean<TimeMan>.Instance;
            tm.SecondTickEvent -= OnSecondTickEvent;
            hookedTimeEvent = false;
            mainHall.FacilityLevelUp -= OnMainHallLevelup;
        }
        
        #endregion

        private bool hookedTimeEvent;
        private DataFactionFacility mainHall;
    
    }

}
