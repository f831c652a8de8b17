/*
 * Preview panel for casting one treasure: it builds a target treasure standing for the result,
 * shows old against new levels and attributes, shows the cost icons and commits the cast.
 * OnRefreshPanel stores the treasure, then RefreshAttributes builds the target and fills the
 * comparison rows, and RefreshCostIcons fills the costs. OnShow and OnHide attach and detach
 * OnComplete on TreasureMan's completion event. On completion the panel refreshes, switches
 * effects on and after 0.5 seconds opens GUITreasureCastingComplete with the same treasure. A
 * single target object is reused across refreshes.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITreasureCastingPanel : GUIView
    {
        /* 宝物 */
        public UIUnifiedIcon TreasureOldIcon;
        public UIUnifiedIcon TreasureNewIcon;

        /* 属性 */
        public GUIEquipmentAttrCompare StrengthenLevel;
        public GUIEquipmentAttrCompare RefineLevel;
        public GUIEquipmentAttrCompare[] StrengthenAttributes;
        public GUIEquipmentAttrCompare[] RefineAttributes;

        /// <summary>
        /// Set to the index of the last filled item icon, which is −1 when no item cost is shown.
        /// </summary>
        public UITransformStatus CostIconTransformStatus;
        public UIUnifiedIcon[] CostIcons;
        public UIUnifiedIcon MoneyIcon;

        public Collider CommitButton;

        /// <summary>
        /// Treasure being previewed; only OnRefreshPanel sets it, and commit and completion both
        /// read it.
        /// </summary>
        private DataItemTreasure data;
        /// <summary>
        /// Reused preview of the cast result; Extra is created up front so CreateTargetTreasure can
        /// cast it and write levels into it.
        /// </summary>
        private DataItemTreasure target = new DataItemTreasure() { Extra = new ItemExtraTreasure() };
        public DataItemTreasure Target
        {
            get { return target; }
        }

        public void OnInit()
        {
            this.CommitButton.OnClick(OnCommit);
        }

        public void OnShow()
        {
            var treasureMan = Bean<TreasureMan>.Instance;
            // Every OnShow needs a matching OnHide; each extra subscription makes OnComplete run
            // one more time per completion.
            treasureMan.OnTreasureCastingComplete += this.OnComplete;
        }

        public void OnHide()
        {
            var treasureMan = Bean<TreasureMan>.Instance;
            treasureMan.OnTreasureCastingComplete -= this.OnComplete;
        }


        /// <summary>
        /// Three outcomes: an uncastable treasure shows an error; a castable one whose costs fail
        /// logs each short cost and runs the cost check with the multiplier; otherwise the cast is
        /// committed by uuid.
        /// </summary>
        private void OnCommit()
        {
            if (!data.Castable)
            {
                string text = Locale.L("ui.treasure.casting.uncastable");
                UIUtils.ShowSystemErrorMessage(text);

                return;
            }

            if (!data.CanCasting)
            {

                // Each unit cost is scaled by mul; a unit cost of 3 with mul 4 needs 12.
                int mul = data.CastingCostMultiplicator;
                ConfCost[] costs = data.UnitCastingCosts;
                for (int i = 0, count = costs.Length;
                     i < count; ++i)
                {
                    var cost = costs[i];
                    bool enough = Bean<ItemMan>.Instance.CheckCostEnough(cost, mul);
                    if (!enough)
                    {
                        LogMan.Info("id = {0}, item not enough.", cost.cost_id);
                    }
                }
                CostOrConditionCheckTool.CheckCostAndCondition(costs, true, mul);
            }
            else
            {
                Bean<TreasureMan>.Instance.CommitTreasureCasting(data.uuid);
            }
        }

        private void OnComplete()
        {
            // Re-reads the same treasure reference so the rows show its state after casting.
            OnRefreshPanel(data); // 刷新数据
            SetEffectActive(true);
            // 等待动画播放完毕
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.5f, this.ShowCompleteWindow, true);
        }

        void ShowCompleteWindow()
        {
            Bean<UIMan>.Instance.NavigateShow(
                new GUITreasureCastingComplete.Cmd()
                {
                    Treasure = this.data,
                });
            
        }

        /// <summary>
        /// Unity calls this when the component is disabled; effects are switched off so they are
        /// not still on when it is next enabled.
        /// </summary>
        void OnDisable()
        {
            SetEffectActive(false);
        }

        #region Effect
        private void SetEffectActive(bool is_active)
        {
            SetEffectActive(RefineLevel, is_active);
            SetEffectActive(StrengthenLevel, is_active);
            SetEffectActive(RefineAttributes, is_active);
            SetEffectActive(StrengthenAttributes, is_active);
        }

        private void SetEffectActive(GUIEquipmentAttrCompare label, bool is_active)
        {
            label.SetEffectActive(is_active);
        }

        private void SetEffectActive(GUIEquipmentAttrCompare[] labels, bool is_active)
        {
            // Null arrays are skipped; the single level rows are not null-checked.
            if (labels == null) return;

            int count = labels.Length;
            for (int i = 0; i < count; ++i)
                SetEffectActive(labels[i], is_active);
        }
        #endregion

        /// <summary>
        /// A null treasure is ignored and the previous data stays. The sibling named Strengthen
        /// under the parent has its extra-attribute button hidden; if that child or component is
        /// missing, this step is skipped.
        /// </summary>
        public void OnRefreshPanel(DataItemTreasure treasure)
        {
            if (treasure == null)
                return;
            data = treasure;
            RefreshAttributes();
            RefreshCostIcons();
            
            // 取消左侧属性显示
            Transform tr = this.transform.parent.FindChild("Strengthen");
            if (tr != null)
            {
                var ctrl = tr.GetComponent<GUITreasureStrengthenPanel>();
                if (ctrl != null && ctrl.attr_extra_btn != null)
                    ctrl.attr_extra_btn.SetActiveEx(false);
            }
        }

        #region
        private void RefreshAttributes()
        {
            // The target must be rebuilt first because every new value below is read from it.
            CreateTargetTreasure(data);

            StrengthenLevel.SetTitle(Locale.L("ui.equip.attr.subtitle.enhance.lv"));
            StrengthenLevel.SetOldVal(data.StrengthenLevel);
            StrengthenLevel.SetNewVal(target.StrengthenLevel);
            RefreshAttributeLabels(
                this.StrengthenAttributes,
                GetStrengthenLevel, GetStrengthenAttributeCount, 
                GetStrenghtenLevelWeight, GetStrenghtenAttributeSetpack);

            RefineLevel.SetTitle(Locale.L("ui.equip.attr.subtitle.refine.lv"));
            RefineLevel.SetOldVal(data.RefineLevel);
            RefineLevel.SetNewVal(target.RefineLevel);
            RefreshAttributeLabels(
                this.RefineAttributes,
                GetRefineLevel, GetRefineAttributeCount, 
                GetRefineLevelWeight, GetRefineAttributeSetpack);
        }
        #endregion

        delegate int GetIntValue(DataItemTreasure data);
        delegate int GetAttributeIntValue(ConfItemTreasure data, int i);
        delegate ConfCommonAttrSetPack GetAttributePackValue(ConfItemTreasure data, int i);

        int GetStrengthenLevel(DataItemTreasure data)
        {
            return data.StrengthenLevel;
        }

        int GetStrengthenAttributeCount(DataItemTreasure data)
        {
            return data.StrengthenAttributeCount;
        }

        int GetStrenghtenLevelWeight(ConfItemTreasure data, int index)
        {
            return data.strengthen_attrs[index].every_level_add;
        }

        ConfCommonAttrSetPack GetStrenghtenAttributeSetpack(ConfItemTreasure data, int index)
        {
            return data.strengthen_attrs[index].attr_set_pack;
        }

        int GetRefineLevel(DataItemTreasure data)
        {
            return data.RefineLevel;
        }

        int GetRefineAttributeCount(DataItemTreasure data)
        {
            return data.RefineAttributeCount;
        }

        int GetRefineLevelWeight(ConfItemTreasure data, int index)
        {
            return data.refine_attrs[index].every_level_add;
        }

        ConfCommonAttrSetPack GetRefineAttributeSetpack(ConfItemTreasure data, int index)
        {
            return data.refine_attrs[index].attr_set_pack;
        }

        /// <summary>
        /// Rows are compared index by index, so if current and target differ in attribute count,
        /// every row is hidden. Each value is base plus per-level gain times (level − 1), from each
        /// side's own config and level. Example: current base 50, gain 10, level 3 gives 70; target
        /// base 80, gain 15, level 2 gives 95.
        /// </summary>
        private void RefreshAttributeLabels(GUIEquipmentAttrCompare[] Labels,
                                            GetIntValue GetLevel, 
                                            GetIntValue GetAttributeCount, 
                                            GetAttributeIntValue GetAttributeWeight, 
                                            GetAttributePackValue GetAttributeSetPack)
        {
            var count = GetAttributeCount(data);

            if (count != GetAttributeCount(target))
            {
                HideAttibuteLabels(Labels);
                return;
            }

            var currConf = this.data.TreasureConf;
            var currLevel = GetLevel(data);

            var nextConf = target.TreasureConf;
            var nextLevel = GetLevel(target);

            for (int i = 0; i < count; ++i)
            {
                ConfCommonAttrSetPack pack0 = GetAttributeSetPack(currConf, i);
                ConfCommonAttrSetPack pack1 = GetAttributeSetPack(nextConf, i);

                int val0 = (int)pack0.attrset_count + GetAttributeWeight(currConf, i) * (currLevel - 1);
                int val1 = (int)pack1.attrset_count + GetAttributeWeight(nextConf, i) * (nextLevel - 1);

                GUIEquipmentAttrCompare label = Labels[i];

                label.SetTitle(pack0.AttrSetName);
                // GetAttrSetValue turns the raw number into display form for each side.
                label.SetOldVal(pack0.GetAttrSetValue(val0));
                label.SetNewVal(pack1.GetAttrSetValue(val1));

                label.SetActiveEx(true);
            }

            HideAttibuteLabels(Labels, count);
        }

        /// <summary>
        /// Hides rows from index from onward, leaving earlier rows as they are.
        /// </summary>
        private void HideAttibuteLabels(GUIEquipmentAttrCompare[] attibutes, int from = 0)
        {
            int count = attibutes.Length;
            for (int i = from; i < count; ++i)
            {
                GUIEquipmentAttrCompare attribute = attibutes[i];
                attribute.SetActiveEx(false);
            }

        }

        #region
        /// <summary>
        /// An uncastable treasure gets mul 0 and no costs, so the loop is skipped. Non-item costs
        /// go to MoneyIcon, and a later one replaces an earlier one; item costs fill CostIcons in
        /// order. Example: gold 1000, item A 2 and item B 1 with mul 3 give MoneyIcon 3000, icon 0
        /// needing 6 of A, icon 1 needing 3 of B, iNext 2 and status 1.
        /// </summary>
        private void RefreshCostIcons()
        {
            bool castable = data.Castable;
            int mul = castable ? data.CastingCostMultiplicator : 0;
            ConfCost[] costs = castable ? data.UnitCastingCosts : null;
            int count = costs != null ? costs.Length : 0;

            int iNext = 0;
            for (int i = 0; i < count; ++i)
            {
                var cost = costs[i];
                int totalCount = cost.cost_count * mul;
                if (cost.cost_type != EGoodsType.GOODS_ITEM)
                {
                    if (MoneyIcon != null)
                        MoneyIcon.Show(cost).SetCount(totalCount);
                    continue;
                }

                UIUnifiedIcon iconScript = CostIcons[iNext];
                if (iconScript != null)
                {
                    long ownedCount = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
                    iconScript.Show(cost).SetCount(ownedCount, totalCount);
                }
                
                ++iNext;
            }

            this.CostIconTransformStatus.SetStatus(iNext - 1, true);
            // With no item costs the money icon is cleared as well.
            if (iNext <= 0)
                MoneyIcon.Clear();

            // Clears the icons left over from a treasure with more item costs.
            count = this.CostIcons.Length;
            for (int i = iNext; i < count; ++i)
            {
                UIUnifiedIcon iconScript = this.CostIcons[i];

                iconScript.Clear();
            }
        }

        #endregion

        /// <summary>
        /// For an uncastable treasure the target copies the current id and levels, so old and new
        /// match. Otherwise the target takes casting_treasure_id, keeps the refine level, restarts
        /// strengthening at level 1 with the experience reported by TreasureMan, and is then
        /// levelled up from that experience.
        /// </summary>
        private void CreateTargetTreasure(DataItemTreasure data)
        {
            if (!data.Castable)
            {
                var extra = (ItemExtraTreasure)target.Extra;

                target.id = data.id;
                extra.refine_level = data.RefineLevel;
                extra.strengthen_exp = data.StrengthenExp;
                extra.strengthen_level = data.StrengthenLevel;
                return;
            }

            target.id = data.CastingConf.casting_treasure_id;
            var dst = (ItemExtraTreasure)target.Extra;
            if (dst != null)
            {
                dst.refine_level = data.RefineLevel;
                dst.strengthen_exp = GetTotalStrengthenExp(data);
                dst.strengthen_level = 1;
            }

            LevelupTargetTreasure();
        }

        private int GetTotalStrengthenExp(DataItemTreasure data)
        {
            return Bean<TreasureMan>.Instance.GetTreasureStrengthenExpExcludeSelf(data);
        }

        /// <summary>
        /// Spends experience level by level until it cannot cover the next step. Example: 250 exp
        /// with needs 100, 120 and 150 from level 1 goes 250→150 (level 2), 150→30 (level 3), and
        /// 30 &lt; 150 stops at level 3. Exactly 100 exp ends at level 2. Leftover experience is
        /// not written back; strengthen_exp keeps the full total.
        /// </summary>
        private void LevelupTargetTreasure()
        {
            var item = this.target;
            var extra = (ItemExtraTreasure)item.Extra;

            int level = item.StrengthenLevel;
            for (int exp = extra.strengthen_exp; exp > 0; ++level)
            {
                // 每一级所需的经验值
                int needed = Bean<TreasureMan>.Instance.GetStrengthenUpgradeNeedExp(item, level);
                if (exp < needed)
                    break;

                exp -= needed;
            }

            extra.strengthen_level = level;
        }
    }
}
