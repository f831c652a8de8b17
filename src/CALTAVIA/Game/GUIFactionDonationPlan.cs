/*
 * One donation tier card. It shows the progress increment, the faction fund gain, reward icons,
 * the cost and the donate button state. The parent window calls Setup with this card's tier and
 * the player's tier for today. Setup caches the tier config in plan, and the click handler reads
 * it before sending Donate. How the button looks depends on whether the player has donated today
 * and whether this card is the tier they chose.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The faction donation plan item.
    /// </summary>
    public class GUIFactionDonationPlan : GUIView
    {
        // Auto generated C# fields

        [SerializeField] 
        private UILabel labelDonationProgressIncrement;
        
        [SerializeField] 
        private UIUnifiedIcon fundGain;

        [SerializeField]
        private UIUnifiedIcon[] rewards;

        [SerializeField]
        private UIUnifiedIcon cost;
        
        [SerializeField] 
        private Collider buttonDonate;

        [SerializeField]
        private UISprite spriteDonate;

        [SerializeField]
        private GameObject goDonated;
        
        /// <summary>
        /// Config of the tier from the last successful Setup. It is null until then, and clicks do
        /// nothing while it is null.
        /// </summary>
        private ConfFactionDonation plan;

        void Start()
        {
            UIEventUtils.OnClick(buttonDonate, OnClickButtonDonate);
        }

        public void Setup(FactionDonationLevel donationLevel, FactionDonationLevel myDonationLevel)
        {
            ConfFactionDonation p =
                Bean<FactionMan>.Instance.GetDonationByLevelEnum(donationLevel);

            // An unknown tier leaves the card and plan exactly as they were.
            if (null == p)
            {
                return;
            }
            
            plan = p;
            
            StringBuilder sb = null;
            
            // Setup title label

            sb = ObjectPool<StringBuilder>.Alloc();
            // The pooled builder is emptied before use and again before it goes back to the pool,
            // so the next borrower starts with no text.
            sb.Length = 0;
            
            sb.AppendFormat(FactionStrings.Donation.ProgresIncrement, p.donation_value_increment);

            labelDonationProgressIncrement.SetTextEx(sb.ToString());

            sb.Length = 0;
            ObjectPool<StringBuilder>.Dealloc(sb);
            
            // Setup fund gain icon
            
            if (null != fundGain)
            {
                // A bonus record is built on the spot so the fund increment renders through the
                // same icon component as item rewards.
                ConfBonus bonus = new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_FACTION_FUNDS,
                    bonus_count = p.faction_fund_increment
                };
                
                fundGain.ShowEx(bonus);
            }

            // Setup rewards
            
            int r1 = null == p.bonuses ? 0 : p.bonuses.Length;
            int r2 = null == rewards ? 0 : rewards.Length;
            // Icons and bonuses are paired by index up to the shorter array. For example, 2
            // bonuses and 4 icons fill icons 0 and 1, and the loop below hides icons 2 and 3.
            int count = r1 < r2 ? r1 : r2;

            UIUnifiedIcon icon = null;
            ConfBonus Bonus = null;

            for (int i = 0; i < count; ++i)
            {
                icon = rewards[i];
                
                if (null == icon)
                {
                    continue;
                }

                Bonus = p.bonuses[i];

                // A null bonus entry hides its icon instead of showing it empty.
                if(null == Bonus)
                {
                    icon.SetActive(false);
                }
                else
                {
                    icon.SetActiveEx(true);
                    icon.ShowEx(Bonus);
                }
            }

            // Icons beyond the bonus count are hidden, so a card reused for a tier with fewer
            // bonuses shows no leftover icons.
            for (int i = count; i < r2; ++i)
            {
                rewards[i].SetActiveEx(false);
            }
            
            // Setup cost
            
            if (null != cost && null != p.costs && p.costs.Length > 0)
            {
                // Only the first cost entry is displayed; with no costs the icon keeps whatever it
                // showed before.
                ConfCost c = p.costs[0];
                
                if (null != c)
                {
                    cost.ShowEx(c);
                }
            }

            // Setup the donate button
            
            bool hasDonatedToday = 
                Bean<LocalUserFactionMan>.Instance.HasDonatedToday || FactionDonationLevel.None != myDonationLevel;
            
            // The player counts as having donated if the manager says so or if the parent passed a
            // level other than None.
            bool isMyDonation = 
                hasDonatedToday && myDonationLevel == donationLevel;
            
            // Three outcomes. With no donation, the button shows in colour and the marker is
            // hidden. When this is the donated tier, the button is hidden and the marker shown.
            // When another tier was donated, the button shows greyed out.
            buttonDonate.SetActiveEx(!hasDonatedToday || !isMyDonation);
            
            spriteDonate.grayScale = hasDonatedToday && !isMyDonation;
            
            goDonated.SetActiveEx(isMyDonation);
        }

        private void OnClickButtonDonate()
        {
            if (null == plan)
            {
                return;
            }
            
            // Greyed buttons can still be clicked; this check shows the already-donated message
            // instead of sending a request.
            if (Bean<LocalUserFactionMan>.Instance.HasDonatedToday)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Donation.HaveDonatedToday);
                return;
            }

            // Deluxe requires the FACTION_CASH_DONATION VIP privilege unless IsAppStore is true;
            // if the privilege check fails, the click ends here.
            if(plan.level == FactionDonationLevel.Deluxe &&
               !Bean<ServerMan>.Instance.IsAppStore() &&
               !Bean<VIPMan>.Instance.IsPrivilegeOpen(
                    ConfVIP.PrivilegeType.FACTION_CASH_DONATION, true))
            {
                return;
            }
            
            // Costs are checked for a single donation (count 1) before Donate is sent.
            if (!CostOrConditionCheckTool.CheckCostAndCondition(plan.costs, true, 1))
            {
                return;
            }
            
            Bean<LocalUserFactionMan>.Instance.Donate(plan.level);
        }
    }   
}
