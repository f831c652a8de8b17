/*
 * Drives the equipment alchemy sub-panel: it shows the equipment's current and next alchemy level,
 * the attribute changes, the costs and the success chance, and it sends the upgrade request.
 * SetEquipment stores the item and runs the refreshes; each one looks up the configuration for the
 * next level (AlchemyLevel + 1), and RefreshAttrs also reads the current level. The two optional
 * costs, special and protect, each count only when their toggle is on and their cost row is
 * visible. Both toggles re-run the probability and cost refreshes. The Play* methods run the
 * charge, success and failure effects and call back through TimeMan after a fixed delay.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System;
using Unique.Audio;

namespace CALTAVIA.Game
{
    public class GUIEquipmentAlchemy : GUIEquipmentSubPanel
    {
        public GUIEquipmentAttrCompare level;
        public GUIEquipmentAttrCompare[] attrs;

        public GameObject maxRoot;
        public GameObject notMaxRoot;
        public UILabel maxLevel;

        public UIUnifiedIcon[] basic_costs;
        public UIUnifiedIcon special_cost;
        public UIToggle useSpecialCost;
        public UIUnifiedIcon protect_cost;
        public UIToggle useProtectCost;
        public GameObject specialCostItem;
        public GameObject protectCostItem;

        public GameObject btnAlchemy;
        public UILabel probability;

        public TweenBezier[] basicBeziers;
        public TweenBezier specialBezier;
        public TweenBezier protectBezier;

        public GameObject spinAnim;
        public GameObject successAnim;
        public GameObject failedAnim;

        public UILabel extraDesc;

        public GameObject specialCostRoot;
        public GameObject tutorialArea1;
        public GameObject tutorialArea2;
        public GameObject tutorialArea3;
        public GameObject tutorialArea4;

        /// <summary>
        /// Equipment being shown; it stays null until SetEquipment receives a non-null item, and
        /// every refresh returns early while it is null.
        /// </summary>
        private DataItemEquipment data;

        protected override void OnInitEventHandler()
        {
            base.OnInitEventHandler();
            // Both toggles share one handler, because either choice changes both the displayed
            // chance and the red shortfall marking on the costs.
            btnAlchemy.OnClick(OnAlchemyClick);
            useSpecialCost.OnClick(OnUseSpecialCost);
            useProtectCost.OnClick(OnUseSpecialCost);
        }

        public void SetEquipment(DataItemEquipment equip)
        {
            if (equip == null)
                return;
            this.data = equip;
            this.HideAllEffect();
            this.RefreshAttrs();
            // Costs must be refreshed before probability, because RefreshProbability reads
            // specialCostItem.activeSelf, which RefreshCosts sets for the new equipment.
            this.RefreshCosts();
            this.RefreshProbability();
        }

        public void RefreshAttrs()
        {
            if (this.data == null)
                return;
            // The current-level config supplies the left-hand values and the next-level config the
            // right-hand values; next is null at the top level, which hides the arrows below.
            ConfEquipmentAlchemy curr = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(data.EquipmentConf, this.data.AlchemyLevel);
            ConfEquipmentAlchemy next = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(data.EquipmentConf, this.data.AlchemyLevel + 1);
            this.level.SetOldVal(this.data.AlchemyLevel);
            this.level.SetNewVal(this.data.AlchemyLevel + 1);
            // The max-level label gets the current level; it is only visible when RefreshCosts
            // turns on maxRoot.
            maxLevel.SetTextEx(this.data.AlchemyLevel);
            if (curr != null && !string.IsNullOrEmpty(curr.desc))
            {
                extraDesc.SetActiveEx(true);
                extraDesc.SetTextEx(Locale.L(curr.desc));
            }
            else
            {
                // Without a description the text is cleared but the label's active state is left
                // as is; OnSubHide is what deactivates it.
                extraDesc.SetTextEx("");
            }
            // Each attribute slot is filled twice: first from the current level, then from the
            // next level, which overrides the title and visibility. Example with four slots, two
            // current attrs and three next attrs: slots 0 and 1 show old → new, slot 2 shows 0 →
            // new, and slot 3 is hidden.
            for (int i = 0; i < attrs.Length; ++i)
            {
                if (curr != null)
                {
                    if (curr.attrs.Length > i)
                    {
                        attrs[i].SetActiveEx(true);
                        attrs[i].SetTitle(curr.attrs[i].AttrSetName);
                        attrs[i].SetOldVal(curr.attrs[i].AttrSetValue);
                    }
                    else
                    {
                        attrs[i].SetActiveEx(false);
                        // A slot with no current-level attribute shows 0 as its old value, so a
                        // stat first unlocked at the next level reads 0 → value.
                        attrs[i].SetOldVal(0);
                    }
                }
                else
                {
                    attrs[i].SetOldVal(0);
                }
                if (next != null)
                {
                    if (next.attrs.Length > i)
                    {
                        attrs[i].SetActiveEx(true);
                        attrs[i].SetArrowAndNewValueVisible(true);
                        attrs[i].SetTitle(next.attrs[i].AttrSetName);
                        attrs[i].SetNewVal(next.attrs[i].AttrSetValue);
                    }
                    else
                    {
                        attrs[i].SetActiveEx(false);
                    }
                }
                else
                {
                    // At max level no new value or arrow is shown, and slot visibility depends
                    // only on the current level.
                    attrs[i].SetArrowAndNewValueVisible(false);
                }
            }
        }
        public void RefreshCosts()
        {
            if (this.data == null)
                return;
            bool max = this.data.MaxAlchemy;
            // The max/not-max roots and the level comparison are switched before the config
            // lookup, so they update even when no next-level config exists.
            maxRoot.SetActiveEx(max);
            notMaxRoot.SetActiveEx(!max);
            level.SetActiveEx(!max);
            ConfEquipmentAlchemy alchemy = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(data.EquipmentConf, this.data.AlchemyLevel + 1);
            if (alchemy == null)
                return;
            // Icons beyond the number of configured basic costs are hidden; extra config entries
            // with no matching icon are not shown.
            for (int i = 0; i < basic_costs.Length; ++i)
            {
                if (i < alchemy.basic_costs.Length)
                {
                    basic_costs[i].SetActiveEx(true);
                    basic_costs[i].ShowEx(alchemy.basic_costs[i]);
                }
                else
                {
                    basic_costs[i].SetActiveEx(false);
                }
            }
            if (alchemy.special_cost == null && alchemy.protect_cost == null)
            {
                specialCostRoot.SetActiveEx(false);
                specialCostItem.SetActiveEx(false);
                protectCostItem.SetActiveEx(false);
            }
            else
            {
                // Both optional rows are hidden first and then shown only when their cost is
                // configured; RefreshProbability and OnAlchemyClick rely on this row visibility.
                specialCostItem.SetActiveEx(false);
                protectCostItem.SetActiveEx(false);
                specialCostRoot.SetActiveEx(true);
                if (alchemy.special_cost != null)
                {
                    // Shortfall highlighting is turned on only while the matching toggle is
                    // checked, so an unselected optional cost is not shown in red.
                    special_cost.Params.SetLessThanOwnedShowRed(useSpecialCost.value);
                    special_cost.ShowEx(alchemy.special_cost);
                    specialCostItem.SetActiveEx(true);
                }
                if (alchemy.protect_cost != null)
                {
                    protect_cost.Params.SetLessThanOwnedShowRed(useProtectCost.value);
                    protect_cost.ShowEx(alchemy.protect_cost);
                    protectCostItem.SetActiveEx(true);
                }
            }
        }
        void RefreshProbability()
        {
            if (this.data == null)
                return;
            ConfEquipmentAlchemy alchemy = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(data.EquipmentConf, this.data.AlchemyLevel + 1);
            // If no next-level config exists, the label keeps its previous text.
            if (alchemy != null)
            {
                probability.SetTextEx(Locale.L(
                    "ui.equip.probability", this.GetProbilityStr(
                        (alchemy.basic_rate + (this.useSpecialCost.value && specialCostItem.activeSelf ? alchemy.special_rate : 0)) / 1000f)));
            }
        }
        void OnUseSpecialCost()
        {
            RefreshProbability();
            RefreshCosts();
        }
        void OnAlchemyClick()
        {
            if (data == null)
                return;
            ConfEquipmentAlchemy alchemy = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(data.EquipmentConf, this.data.AlchemyLevel + 1);
            if (alchemy != null)
            {
                // Basic costs are checked before anything else; if any check fails, no request is
                // sent.
                if (CostOrConditionCheckTool.CheckCostAndCondition(alchemy.basic_costs, true, 1))
                {
                    bool useSpecialCost = false;
                    bool useProtectCost = false;
                    // A toggle counts only while its row is visible, so a toggle left checked from
                    // an earlier level has no effect when that cost is not configured.
                    if (this.useSpecialCost.value && this.specialCostItem.activeSelf)
                    {
                        useSpecialCost = true;
                    }
                    if (this.useProtectCost.value && this.protectCostItem.activeSelf)
                    {
                        useProtectCost = true;
                    }
                    if (!useSpecialCost && !useProtectCost)
                    {
                        // The fight-power indicator is paused immediately before every commit; the
                        // two flags passed to CommitEquipmentAlchemy are the special and protect
                        // choices.
                        GUIHeroFightPowerIndicator.Instance.Pause();
                        Bean<EquipmentMan>.Instance.CommitEquipmentAlchemy(this.data.uuid, false, false);
                    }
                    else if (useSpecialCost && useProtectCost)
                    {
                        // When both extras are chosen, both must pass their checks; there is no
                        // fallback that sends only one of them.
                        if (CostOrConditionCheckTool.CheckCostAndCondition(alchemy.special_cost, true, 1)  
                        && CostOrConditionCheckTool.CheckCostAndCondition(alchemy.protect_cost, true, 1))
                        {
                            GUIHeroFightPowerIndicator.Instance.Pause();
                            Bean<EquipmentMan>.Instance.CommitEquipmentAlchemy(this.data.uuid, true, true);
                        }
                    }
                    else
                    {
                        if (useSpecialCost)
                        {
                            if (CostOrConditionCheckTool.CheckCostAndCondition(alchemy.special_cost, true, 1))
                            {
                                GUIHeroFightPowerIndicator.Instance.Pause();
                                Bean<EquipmentMan>.Instance.CommitEquipmentAlchemy(this.data.uuid, true, false);
                            }
                        }
                        else if (useProtectCost)
                        {
                            if (CostOrConditionCheckTool.CheckCostAndCondition(alchemy.protect_cost, true, 1))
                            {
                                GUIHeroFightPowerIndicator.Instance.Pause();
                                Bean<EquipmentMan>.Instance.CommitEquipmentAlchemy(this.data.uuid, false, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The special and protect flight paths follow only the toggle values, not whether the cost
        /// row is visible; the basic-cost paths always play.
        /// </summary>
        void PlayBezierAnims()
        {
            if (this.useSpecialCost.value)
            {
                this.specialBezier.SetActiveEx(true);
                this.specialBezier.StartTween(0f, 1f, false, false);
            }
            else
            {
                this.specialBezier.SetActiveEx(false);
            }
            if (this.useProtectCost.value)
            {
                this.protectBezier.SetActiveEx(true);
                this.protectBezier.StartTween(0f, 1f, false, false);
            }
            else
            {
                this.protectBezier.SetActiveEx(false);
            }
            foreach (var b in this.basicBeziers)
            {
                b.SetActiveEx(true);
                b.StartTween(0f, 1f, false, false);
            }
        }
        public void PlayFlyAnim(Action finish)
        {
            this.HideAllEffect();
            spinAnim.SetActiveEx(true);
            this.PlayBezierAnims();
            // finish runs after one second, which is when the charge effect is expected to end.
            Bean<TimeMan>.Instance.AddWaitTimeAction(1f, finish, true);
            AudioEngine.Play2DSound("Play_UI_Lianhua_charge");
        }
        public void HideAllEffect()
        {
            level.SetEffectActive(false);
            foreach (var attr in attrs)
            {
                attr.SetEffectActive(false);
            }
            foreach (var b in this.basicBeziers)
            {
                b.SetActiveEx(false);
            }
            this.specialBezier.SetActiveEx(false);
            spinAnim.SetActiveEx(false);
            successAnim.SetActiveEx(false);
            failedAnim.SetActiveEx(false);
        }

        public override void OnSubHide()
        {
            base.OnSubHide();
            this.HideAllEffect();
            extraDesc.SetActiveEx(false);
        }

        /// <summary>
        /// Shakes the old and new values of the level row and of every attribute row, including
        /// hidden ones, and switches on their highlight effects.
        /// </summary>
        public void PlayFlyTextFinishAnim()
        {
            GUIFlyAttrWnd.ShakeLabel(level.newVal, 0f);
            GUIFlyAttrWnd.ShakeLabel(level.oldVal, 0f);
            level.SetEffectActive(true);
            foreach (var attr in attrs)
            {
                GUIFlyAttrWnd.ShakeLabel(attr.newVal, 0f);
                GUIFlyAttrWnd.ShakeLabel(attr.oldVal, 0f);
                attr.SetEffectActive(true);
            }
        }

        public void PlaySuccessAnim(System.Action finish)
        {
            // Switching the object off first means it is enabled again even if it was still active
            // from an earlier success, so the effect plays again.
            this.successAnim.SetActiveEx(false);
            successAnim.SetActiveEx(true);
            AudioEngine.Play2DSound("Play_UI_Lianhua_success");
            // finish runs 0.7 seconds after the success effect starts.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.7f, finish, true);
        }
        public void PlayFailedAnim()
        {
            // Same off-then-on restart as the success effect, but with no completion callback.
            this.failedAnim.SetActiveEx(false);
            failedAnim.SetActiveEx(true);
            AudioEngine.Play2DSound("Play_UI_Lianhua_fail");
        }

        /// <summary>
        /// Finds a colour template for a probability in the range 0 to 1 and returns the formatted
        /// percentage, or an empty string if no threshold is exceeded.
        /// </summary>
        string GetProbilityStr(float probility)
        {
            ConfEquipConst.AlchemyColor color = null;
            // Scans from the last entry down and takes the first threshold strictly below the
            // value. Example with thresholds 0, 0.5 and 0.8: an input of 0.8 is not above 0.8, so
            // entry 1 (0.5) is used, while 0.81 uses entry 2.
            for (int i = Config.equipconst.alchemycolors.Length - 1; i >= 0; --i)
            {
                if (probility > Config.equipconst.alchemycolors[i].probility)
                {
                    if (i >= 0)
                    {
                        color = Config.equipconst.alchemycolors[i];
                    }
                    break;
                }
            }
            if (color == null && probility > Config.equipconst.alchemycolors[Config.equipconst.alchemycolors.Length - 1].probility)
            {
                color = Config.equipconst.alchemycolors[Config.equipconst.alchemycolors.Length - 1];
            }
            if (color != null)
            {
                // color_locale is a format string whose {0} receives the percentage text.
                return string.Format(color.color_locale, probility.ToString("P1"));
            }
            return string.Empty;
        }
    }
}
