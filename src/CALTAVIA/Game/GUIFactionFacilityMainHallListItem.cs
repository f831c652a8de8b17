/*
 * Displays one row of the main-hall facility list. The row shows the facility's name and level,
 * plus a countdown while it is upgrading, a max-level marker, or an upgrade button.
 * OnItemDataUpdated remembers the facility and calls Setup. When the countdown reaches zero, Setup
 * runs again with the same facility so the row can switch out of its busy look. Clicking upgrade
 * checks the busy and max-level flags before opening the upgrade window. A lazily created nested
 * customizer wraps the countdown text in a localized template.
 */
using UnityEngine;
using System;
using CALTAVIA.Unity;
using System.Text;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityMainHallListItem : UIListItem
    {
        [SerializeField] UILabel labelName;
        [SerializeField] UILabel labelLevel;
        [SerializeField] GUICountdownLabel labelCountdown;
        [SerializeField] GameObject goMaxLevel;
        [SerializeField] Collider buttonUpgrade;

        /// <summary>
        /// Stays null until the first non-null item arrives. Setup and the upgrade click both
        /// return early while it is null.
        /// </summary>
        DataFactionFacility currentDisplaying;

        void Start()
        {
            UIEventUtils.OnClick(buttonUpgrade, OnClickButtonUpgrade);
            // A finished countdown re-runs Setup on the remembered facility.
            labelCountdown.TimeDue += OnLabelCountdownTimeDue;
        }

        void OnLabelCountdownTimeDue(object sender, EventArgs e)
        {
            Setup(currentDisplaying);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            var facility = d as DataFactionFacility;
            // Data of any other type, or null, is ignored and the row keeps what it was showing.
            if(facility == null)
                return;

            currentDisplaying = facility;
            Setup(facility);
        }

        void OnClickButtonUpgrade()
        {
            if(currentDisplaying == null)
                return;

            if(currentDisplaying.IsUpgrading)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Facilities.Upgrading);
                return;
            }

            if(currentDisplaying.IsMaxLevel)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Facilities.AlreadyMaxLevel);
                return;
            }

            var man = Bean<UIMan>.Instance;
            var cmd = new GUIFactionFacilityUpgrade.Cmd();
            cmd.Facility = currentDisplaying;
            man.NavigateShow(cmd);
        }

        void Setup(DataFactionFacility facility)
        {
            if(facility == null)
                return;

            labelName.SetTextEx(facility.Name);

            var isBusy = facility.IsUpgrading;
            var isMaxLevel = facility.IsMaxLevel;

            goMaxLevel.SetActiveEx(isMaxLevel);
            // The upgrade button appears only when the facility is neither upgrading nor at max
            // level. The two flags decide which of the three looks the row takes.
            buttonUpgrade.SetActiveEx(!isBusy && !isMaxLevel);

            labelCountdown.On = isBusy;
            if(isBusy)
            {
                labelCountdown.Customizer = CountdownTextCustomizer.Instance;
                // The countdown length is the finish time minus the current time. For example, a
                // finish time 300 seconds after Now starts a five-minute countdown.
                labelCountdown.Begin(facility.UpgradeFinishesAt - Bean<TimeMan>.Instance.Now);
            }
            else
            {
                labelCountdown.End();
            }

            labelLevel.SetTextEx(StringConstants.LevelText(facility.Level));
        }

        class CountdownTextCustomizer : GUICountdownLabel.PostCustomizer
        {
            /// <summary>
            /// Created on first access to Instance and shared by every row afterwards.
            /// </summary>
            static CountdownTextCustomizer instance;

            string localizedTemplate;

            CountdownTextCustomizer()
            {
                // The localized template is read once, when the single instance is built.
                localizedTemplate = FactionStrings.Facilities.Countdown;
            }

            public static CountdownTextCustomizer Instance
            {
                get
                {
                    if(instance == null)
                    {
                        instance = new CountdownTextCustomizer();
                    }

                    return instance;
                }
            }

            public override string Customize(string remainingTimeText, TimeSpan remaining)
            {
                // The pooled builder is cleared before use because a pooled instance may still
                // hold earlier text. It is returned to the pool after the string is taken.
                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(localizedTemplate, remainingTimeText);
                var ret = sb.ToString();
                ObjectPool<StringBuilder>.Dealloc(sb);
                return ret;
            }
        }
    }
}
