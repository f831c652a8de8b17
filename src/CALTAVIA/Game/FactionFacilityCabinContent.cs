/*
 * Content model for building-type faction cabins (main hall, research, shop, restaurant), backed
 * by a DataFactionFacility taken from the local user's faction. The factory refuses users who are
 * not decent faction members, then binds the config and resolves the facility. OnGuiShow resolves
 * the facility again on each redraw, so the board follows current faction data. Lock state, unlock
 * level, badge count, name and label all read from that facility. While it upgrades, the label
 * runs a countdown whose text the nested customizer rewrites to show the target level, and Open
 * routes to a shop or window by facility type.
 */
using System;
using System.Text;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 帮派展板：设施用
    /// </summary>
    public class FactionFacilityCabinContent : FactionCabinContent
    {
        private DataFactionFacility facility;

        LabelCountdownTextCustomizer textCustomizer;

        /// <summary>
        /// 根据展板配置找到设施数据
        /// </summary>
        /// <returns>The facility data for conf.</returns>
        /// <param name="conf">Conf.</param>
        public static FactionFacilityCabinContent FindFacilityContentForConfig(ConfFactionCabin conf)
        {
            // Returns null before creating anything when the local user is not a decent faction
            // member; the general factory passes that null on to its caller.
            var localMom = Bean<LocalUserFactionMan>.Instance;
            if (!localMom.IsDecentMemberOfFaction) {
                return null;
            }

            var rslt = new FactionFacilityCabinContent();
            rslt.Conf = conf;
            rslt.FindFacility();

            return rslt;
        }

        /// <summary>
        /// 设施数据
        /// </summary>
        /// <value>The facility.</value>
        public DataFactionFacility Facility {
            get {
                return facility;
            }
            // The setter also updates an existing text customizer, so a countdown created before a
            // FindFacility refresh keeps formatting with the newly found facility.
            set {
                facility = value;
                if (textCustomizer != null) {
                    textCustomizer.Facility = value;
                }
            }
        }

        //-------------------------------
        // Impl. of FactionCabinContent
        //-------------------------------

        public override bool Locked
        {
            get
            {
                var myFaction = Bean<LocalUserFactionMan>.Instance.MyFaction;

                // With no faction or no facility list the board reports unlocked; availability is
                // checked only when faction data exists.
                if (null == myFaction)
                {
                    return false;
                }

                var facilities = myFaction.Facilities;

                if (null == facilities)
                {
                    return false;
                }

                return !facilities.IsFacilityAvailable(Facility);
            }
        }

        public override string UnlockCondition
        {
            get
            {
                string rslt = null;

                // Returns null, not an empty string, when no facility is bound.
                if (null == Facility)
                {
                    return rslt;
                }

                var sb = ObjectPool<StringBuilder>.Alloc();
                // The pooled builder is cleared before use because it may hold earlier text.
                sb.Length = 0;

                string template = FactionStrings.Cabin.UnlockCondition;
                sb.AppendFormat(template, Facility.AvailableFromFactionLevel);

                rslt = sb.ToString();

                ObjectPool<StringBuilder>.Dealloc(sb);

                return rslt;
            }
        }

        sealed public override int UnlockLevel
        {
            get
            {
                if (null == facility)
                {
                    return 0;
                }

                return facility.AvailableFromFactionLevel;
            }
        }

        public override int Headsup {
            get {

                if (null == Facility) {
                    return 0;
                }

                // The badge count is the facility's unhandled events, forced to 0 while the
                // facility is locked or its level is negative.
                if (Locked || Facility.Level < 0) {
                    return 0;
                }

                return Facility.UnhandledEvents;
            }
        }

        public override void OnGuiShow()
        {
            base.OnGuiShow();

            // Re-resolves the facility on every redraw, which also refreshes the customizer
            // through the Facility setter.
            FindFacility();
        }

        public override void SetLabel(GUICountdownLabel label)
        {
            if (null == Facility)
            {
                // Without a facility, any running countdown is stopped and the idle text cleared.
                label.End();
                label.SetIdleText(string.Empty);
                return;
            }

            if (Facility.IsUpgrading)
            {
                // The customizer is created once per content and reused. Later facility changes
                // reach it through the Facility setter.
                if (textCustomizer == null) {
                    textCustomizer = new LabelCountdownTextCustomizer();
                    textCustomizer.Facility = Facility;
                }
                label.Customizer = textCustomizer;
                var endTime = Facility.UpgradeFinishesAt;
                var now = Bean<TimeMan>.Instance.Now;
                // The countdown starts from the upgrade finish time minus TimeMan's current time.
                var remaining = endTime - now;

                label.Begin(remaining);
            }
            else
            {
                label.End();
                // When not upgrading, the countdown stops and the label shows the level text, or
                // nothing if the facility is locked.
                label.SetIdleText(Locked ? string.Empty : GetFacilityLevelText());
            }
        }

        public override void SetName(UILabel label)
        {
            if (null == Facility)
            {
                label.SetTextEx(string.Empty);
                return;
            }

            label.SetTextEx(Facility.Name);
        }

        public override void Open()
        {
            // Nothing opens for an unbound or locked facility; facility types without a case below
            // also open nothing.
            if (null == Facility || Locked) {
                return;
            }

            switch (Facility.Type)
            {
                case FactionFacilityType.Shop:
                    ShopTool.OpenShop(ConfShopConst.ShopType.SHOP_TYPE_FACTION, 0);
                    break;

                case FactionFacilityType.MainHall:
                {
                    // Main hall and research ask the navigation page to come back before
                    // navigating away; shop and restaurant do not.
                    PromisePageReturn();

                    Bean<UIMan>.Instance.NavigateShow(new GUIFactionMain.Cmd(), null);
                    break;
                }

                case FactionFacilityType.Research:
                    PromisePageReturn();
                    Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilityResearch.Cmd(), null);
                    break;

                case FactionFacilityType.Restaurant:
                    Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilityRestaurant.Cmd(), null, true);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 指示刷新帮派面板，由倒计时结束触发
        /// </summary>
        public override void OnCountdownFinish(object sender, EventArgs e)
        {
            // Only a GUIFactionCabin sender is refreshed; any other sender is ignored.
            GUIFactionCabin cabin = sender as GUIFactionCabin;

            if (null == cabin)
            {
                return;
            }

            cabin.UpdateInfo();
        }

        //-------------------
        // impl.
        //-------------------

        /// <summary>
        /// 查找设施数据
        /// </summary>
        public void FindFacility()
        {
            if (null == Conf) {
                return;
            }

            // Assumes the local user has a faction with a facility list. The factory's membership
            // check runs before the first call.
            var myFaction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            var facilities = myFaction.Facilities;
            var theFunctionality = Conf.funtionality;

            // Only four functionalities map to a facility. For any other, such as TrainingGround,
            // Facility keeps its previous value, which is null on a new instance.
            if (FactionCabinFunctionality.MainHall == theFunctionality)
            {
                Facility = facilities.MainHall;
            }
            else if (FactionCabinFunctionality.Research == theFunctionality)
            {
                Facility = facilities.Research;
            }
            else if (FactionCabinFunctionality.Shop == theFunctionality)
            {
                // Shop is fetched through the indexer by type, while the other three use named
                // properties.
                Facility = facilities[FactionFacilityType.Shop];
            }
            else if (FactionCabinFunctionality.Restaurant == theFunctionality)
            {
                Facility = facilities.Restaurant;
            }
        }

        /// <summary>
        /// 获取设施等级
        /// </summary>
        /// <returns>The facility level text.</returns>
        private string GetFacilityLevelText()
        {
            string template = string.Empty;

            if (null == Facility) {
                return template;
            }

            return StringConstants.LevelText(Facility.Level);
        }

        /// <summary>
        /// Rewrites the countdown text while a facility upgrades.
        /// </summary>
        private class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer {
            public DataFactionFacility Facility { get; set; }

            public override string Customize (string remainingTimeText, TimeSpan remaining)
            {
                if (Facility == null) {
                    return remainingTimeText;
                }

                string template = FactionStrings.Cabin.LevelUpgrading;

                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                // Shows the level being upgraded to: a facility at level 3 with timer text T
                // formats the template with 4 and T. Without a facility the timer text passes
                // through unchanged.
                sb.AppendFormat(template, Facility.Level + 1, remainingTimeText);

                string rslt = sb.ToString();

                ObjectPool<StringBuilder>.Dealloc(sb);

                return rslt;
            }
        }
    }
}
