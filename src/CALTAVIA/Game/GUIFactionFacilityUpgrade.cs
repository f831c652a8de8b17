/*
 * Runs the facility upgrade window for the facility passed in its command. The window shows the
 * fund cost, the faction's current funds, the other facility levels required, and the facility's
 * descriptions. The upgrade button checks permission, whether this facility is upgrading and
 * whether another facility is upgrading. If those pass, it remembers the current level and asks
 * LocalUserFactionMan to upgrade. A later facilities update counts as success, showing a message
 * and closing the window, only after such a request and only when the facility is now upgrading or
 * has a higher level. Funds updates redraw only the possessed-funds icon.
 */
using UnityEngine;
using System;
using System.Text;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityUpgrade : GUIWindow
    {
        /// <summary>
        /// The command that opens this window. Facility must be set for the window to show
        /// anything.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFactionFacilityUpgrade)
            {
            }

            public DataFactionFacility Facility { get; set; }
        }

        [SerializeField] Collider buttonClose;
        [SerializeField] UILabel labelPreconditions;
        [SerializeField] Collider buttonUpgrade;
        [SerializeField] UIUnifiedIcon iconCost;

        [SerializeField] UIUnifiedIcon iconPossessed;
        [SerializeField] GUIFactionFacilityUpgradeDescription description;

        DataFactionFacility currentlyDisplaying;

        /// <summary>
        /// Reset on every show, so facility updates are ignored until an upgrade has been requested
        /// in this showing.
        /// </summary>
        bool clickedButtonUpgrade;
        /// <summary>
        /// The facility's level when the upgrade was requested. A higher level later counts as
        /// success.
        /// </summary>
        int levelBefore;

        ConfCost confCost;
        /// <summary>
        /// Created on first use with the faction-funds goods type. This one object serves both
        /// icons, with cost_count overwritten just before each ShowEx call.
        /// </summary>
        ConfCost ConfCost 
        {
            get 
            {
                if(confCost == null)
                {
                    confCost = new ConfCost();
                    confCost.cost_type = EGoodsType.GOODS_FACTION_FUNDS;
                }

                return confCost;
            }
        }

        protected override void OnInit()
        {
            RegisterInternalEvents();
        }


        protected override void OnShow()
        {
            clickedButtonUpgrade = false;
            RegisterExternalEvents();
        }

        protected override void OnHide()
        {
            UnregisterExternalEvents();
        }

        protected override void OnRefresh()
        {
            // A missing command or a command without a facility leaves the window's contents as
            // they are.
            var cmd = GetCmd<Cmd>();
            if(cmd == null) return;
            
            currentlyDisplaying = cmd.Facility;
            if(currentlyDisplaying == null)
                return;

            Setup(currentlyDisplaying);
        }

        void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
            UIEventUtils.OnClick(buttonUpgrade, OnClickButtonUpgrade);
        }

        void RegisterExternalEvents()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            man.UpdatedInfo += OnUpdatedInfo;
            man.UpdatedFacilities += OnUpdatedFacilities;
        }

        void UnregisterExternalEvents()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            man.UpdatedInfo -= OnUpdatedInfo;
            man.UpdatedFacilities -= OnUpdatedFacilities;
        }

        void OnUpdatedInfo()
        {
            // Faction funds are cast to int for the icon count.
            this.ConfCost.cost_count = (int)Bean<LocalUserFactionMan>.Instance.MyFaction.Funds;
            iconPossessed.ShowEx(this.ConfCost);
        }

        void OnUpdatedFacilities()
        {
            if(currentlyDisplaying == null)
                return;

            if(!clickedButtonUpgrade)
                return;

            // Either flag counts as success. The facility may be reported as upgrading, or it may
            // already show a level above levelBefore.
            if(currentlyDisplaying.IsUpgrading || currentlyDisplaying.Level > levelBefore)
            {
                UIUtils.ShowSystemNormalMessage(FactionStrings.FacilityUpgrade.Success);
                Finish(null);
            }
        }

        void OnClickButtonClose()
        {
            Finish(null);
        }

        void OnClickButtonUpgrade()
        {
            var man = Bean<LocalUserFactionMan>.Instance;
            // The checks run in this order: permission first, then this facility's upgrade state,
            // then whether any other facility is upgrading. Only the first failing check shows its
            // message.
            if(!man.CanUpgradeFacility)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.FacilityUpgrade.NoAuthToUpgrade);
                return;
            }

            if(currentlyDisplaying == null)
                return;
    
            if(currentlyDisplaying.IsUpgrading)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.FacilityUpgrade.AlreadyUpgrading);
                return;
            }

            // This facility was already checked above, so a non-null value here is another
            // facility. Its name fills the message template.
            var upgrading = Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.CurrentlyUpgrading;
            if(upgrading != null)
            {
                var localId = FactionStrings.FacilityUpgrade.OtherUpgrading;
                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(localId, upgrading.Name);
                UIUtils.ShowSystemErrorMessage(sb.ToString());
                ObjectPool<StringBuilder>.Dealloc(sb);
                return;
            }

            // The flag and the level are recorded before the request, so that an update arriving
            // in response can be judged against them.
            clickedButtonUpgrade = true;
            this.levelBefore = currentlyDisplaying.Level;
            Bean<LocalUserFactionMan>.Instance.UpgradeFacility(currentlyDisplaying.Type);
        }

        void Setup(DataFactionFacility facility)
        {
            if(facility == null)
                return;

            // At max level, the cost, funds and precondition widgets are not updated. The
            // description is still set up.
            if(facility.IsMaxLevel)
            {
            }
            else
            {
                SetupConditions(facility);
            }

            if(description != null)
                description.Setup(facility);
        }

        void SetupConditions(DataFactionFacility facility)
        {
            var reqs = facility.UpgradeRequirements;
            if(reqs == null)
                return;
            
            var myfaction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            var myfacilities = myfaction.Facilities;

            // The shared cost object first carries the fund cost for the cost icon, then the
            // current funds for the possessed icon. For example, a cost of 500 with 320 funds
            // shows 500 and then 320.
            this.ConfCost.cost_count = reqs.FundCost;
            iconCost.ShowEx(this.ConfCost);
            
            this.ConfCost.cost_count = (int)myfaction.Funds;
            iconPossessed.ShowEx(this.ConfCost);

            // A null level-requirement array counts as zero requirements.
            var lenFacLvlReqs = reqs.FacilityLevels == null ? 0 : reqs.FacilityLevels.Length;
            var metPattern = FactionStrings.FacilityUpgrade.LevelMet;
            var unmetPattern = FactionStrings.FacilityUpgrade.LevelUnmet;
            
            string pattern = null;

            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;

            for (var i = 0; i < lenFacLvlReqs; i++)
            {
                var facLvlReq = reqs.FacilityLevels[i];
                // Requirements whose facility type has no entry in the faction's facilities are
                // skipped.
                var facility2 = myfacilities[facLvlReq.facility_type];
                if (facility2 == null)
                    continue;

                // A facility at level 3 against a requirement of 4 uses the unmet pattern. At
                // level 4 or above it uses the met pattern.
                pattern = facility2.Level >= facLvlReq.level_required ? metPattern : unmetPattern;
                sb.AppendFormat(pattern, facility2.Name, facLvlReq.level_required);

                // Add new line.
                if(i != lenFacLvlReqs - 1)
                {
                    sb.AppendLine();
                }
            }

            var txt = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);

            // The text is empty when there are no requirements or when every lookup was skipped.
            // The no-level-needed text is shown instead.
            if (string.IsNullOrEmpty(txt))
            {
                txt = FactionStrings.FacilityUpgrade.NoLevelNeeded;
            }

            labelPreconditions.SetTextEx(txt);
        }
    }
}
