/*
 * Drives the equipment refine sub-panel: current and next refine-level attributes, the exp
 * progress bar, the refine stone cost, and two ways to refine. Holding the refine button runs
 * repeated local fake steps through the nested FakeRefiner, which moves the bar and stone count on
 * screen. The accumulated step count goes to EquipmentMan only when the press ends, stones run
 * short, or the fake exp reaches its target. The quick button sends a single commit sized from the
 * stone count and the exp still needed. The panel and FakeRefiner share isClickToTop,
 * pointAnimating and equipLevel, which RefreshRefineProgressAndCost reads to animate the bar after
 * a quick refine. While EquipmentMan.WaitForServerEquipmentQuickRefineRe is set, clicks and
 * release commits are skipped, and a quick-refine failure event rolls the display back to real
 * counts.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIEquipmentRefine : GUIEquipmentSubPanel
	{
        /// <summary>
        /// 假精炼 和长按相关的工具类
        /// </summary>
        private FakeRefiner fakeRefiner = new FakeRefiner();

        /// <summary>
        /// Set on press and cleared after the first OnClickRefine step, so only the first step of a
        /// long press passes true to the cost check.
        /// </summary>
        private bool showShopPanel = false;

        /// <summary>
        /// Refine level captured when quick refine is clicked; RefreshRefineProgressAndCost
        /// compares it with the current level to tell whether the level rose.
        /// </summary>
        private int equipLevel = 0; 

		/// 精炼等级
		public GUIEquipmentAttrCompare refine_lv;

		public GUIEquipmentAttrCompare[] attrs;

        /// <summary>
        /// When true, the next RefreshRefineAttr clears both this flag and pointAnimating.
        /// </summary>
        public bool canRefresh = false;

        public bool IsClickToTop
        {
            get { return fakeRefiner.isClickToTop; }
            set { fakeRefiner.isClickToTop = value; }
        }

        public UILabel refine_desc;

        //精炼进度条
		public UISlider progress;

		public UILabel progress_label;

		// 精炼消耗

		public UIUnifiedIcon cost_icon;

		public UILabel count;

        public UIUnifiedIcon cost_icon_small;

        public UILabel cost;

		public GameObject btnRefine;

        
		public GameObject max_level;

		public GameObject normal_level;

        public UILabel max_level_label;

        public UILabel level_up_desc;

        /*精炼提升*/
        private readonly float rete_1 = 0.1f;
        /// <summary>
        /// Thresholds for OnRefreshLevelUpDesc; a progress ratio at or below each one picks the
        /// low, normal or high text, and anything above 0.5 picks very high.
        /// </summary>
        private readonly float rete_2 = 0.3f;
        private readonly float rete_3 = 0.5f;

        public GameObject[] attr_anis;

        public GameObject indicatorParent;

        /// <summary>
        /// Template object: the popup pool is built from this indicator's own GameObject.
        /// </summary>
        public GUIEquipmentRefineAttrIndicator indicator;

        public Collider btnExtraAttrsTip;

        //快速精炼按钮
        public GameObject btn_refineToTop;

        public UIUnifiedIcon cost_iconToTop;

        public UISprite btn_refineToTopBG;

        //没有开放时蒙蔽按钮的蒙版
        public UITransformStatus btnToTopRefineStatus;

        /// <summary>
        /// The extra-attribute tip is clickable only when the equipment config lists extra refine
        /// attributes.
        /// </summary>
        public override void OnSubShow()
        {
            ConfItemEquipment.RefineExtraAttrPack[] extraAttrs = model.Equipment.EquipmentConf.refine_attrs_extra;
            btnExtraAttrsTip.SetActiveEx(extraAttrs != null && extraAttrs.Length > 0);
        }


        public override void OnSubHide()
        {
            btnExtraAttrsTip.SetActiveEx(false);
        }

		protected override void OnInitEventHandler()
		{
            // Press starts a long-press session and release ends and commits it, so the two
            // handlers always run as a pair on the same button.
            UIEventUtils.OnPress(btnRefine, OnPressRefine);
            UIEventUtils.OnRelease(btnRefine, OnReleaseRefine);
            UIEventUtils.OnClick(btnExtraAttrsTip, () =>
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIExtraAttrInfo.EquipmentCmd(model.Equipment), null);
                });
            // 限时一次精炼到最高级
            UIEventUtils.OnAccessLimitedClick(btn_refineToTop, ModuleName.MODULE_EQUIPMENT_EVOLVETOTOP, OnClickRefineToTop);
		}

        /// <summary>
        /// True subscribes and false unsubscribes the quick-refine failure handler; each true adds
        /// another subscription, so calls need to be paired.
        /// </summary>
        public void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                Bean<EquipmentMan>.Instance.OnEquipmentQuickRefineFail += OnEquipmentQuickRefineFail;
            }
            else
            {
                Bean<EquipmentMan>.Instance.OnEquipmentQuickRefineFail -= OnEquipmentQuickRefineFail;
            }
        }

        /// <summary>
        /// Called by FakeRefiner after every fake step to re-enable LongPressTool execution on the
        /// refine button.
        /// </summary>
        private void longPressEvent()
        {
            LongPressTool.EnableExecute(btnRefine, true);
        }

        /// <summary>
        /// isClickToTop is cleared so a later CommitRefineDataWhenLakeOfStone sizes its commit from
        /// the bag count rather than from the quick-refine path.
        /// </summary>
        private void OnPressRefine()
        {
            fakeRefiner.isClickToTop = false;
            showShopPanel = true;    //指示一次精炼后是否显示购买面板
            fakeRefiner.SetDataBeforeLongPress(model.Equipment);
            LongPressTool.Register(btnRefine, OnClickRefine, int.MaxValue);
        }

        /// <summary>
        /// True when no quick-refine reply is awaited; the click handlers and the release commit do
        /// nothing otherwise.
        /// </summary>
        private bool IfWeDontCommitQuickRefineDuringLongPress()
        {
            return !Bean<EquipmentMan>.Instance.WaitForServerEquipmentQuickRefineRe;
        }

        /// <summary>
        /// Commits the steps taken during the press unless a reply is awaited, then always
        /// unregisters the long press and clears the waiting flag.
        /// </summary>
        private void OnReleaseRefine()
        {
            if (IfWeDontCommitQuickRefineDuringLongPress())
            {
                fakeRefiner.CommitRefineData();
            }
            LongPressTool.Unregister(btnRefine);
            Bean<EquipmentMan>.Instance.WaitForServerEquipmentQuickRefineRe = false;
        }


        public void ShowSuccessAnis(bool active)
        {
            for (int i = 0; i < attr_anis.Length; ++i)
            {
                attr_anis[i].SetActiveEx(active);
            }
        }

        #region 刷新进度相关

        //刷新显示的精炼进度条 按精炼道具存量计算
        private void OnRefreshDisplayedRefineProgress(int ownedStoneCount, int currCount, int totalCount)
        {
            // Shows fake values during a long press. Example: currCount 30 and totalCount 120 give
            // a slider of 0.25, the label "30/120" and the normal-rate text, since 0.25 is above
            // 0.1 and at most 0.3.
            cost.SetTextEx(ownedStoneCount);
            progress.SetSliderValueEx((float)currCount / totalCount);
            progress_label.SetTextEx(string.Format("{0}/{1}", currCount, totalCount));
            OnRefreshLevelUpDesc((float)currCount / totalCount);
        }

        //假精炼失败的回调
        private void OnEquipmentQuickRefineFail()
        {
            // The failure event only resets the display; FakeRefiner's counters are not changed
            // here.
            fakeRefiner.FallBack(this); 
        }
		#endregion

        //飘字相关
        private GameObjectPool refineAddAttrPool;

        /// <summary>
        /// Floating "+exp" popup: the pool is created on first use, each popup is reparented under
        /// indicatorParent with its local position kept, its tweens are restarted, and it returns
        /// to the pool when its position tween finishes.
        /// </summary>
        private void OnEquipmentRefineAddAttr(int deltaExp)
        {
            if (refineAddAttrPool == null) refineAddAttrPool = new GameObjectPool(indicator.gameObject);
            GameObject go = refineAddAttrPool.Alloc();
            go.transform.SetParent(indicatorParent.transform, false);
            go.SetActiveEx(true);
            GUIEquipmentRefineAttrIndicator comp = go.GetComponent<GUIEquipmentRefineAttrIndicator>();
            comp.ReSetTween();
            comp.SetContent(string.Format(Locale.L("ui.equip.refine.attr.indicator"), deltaExp));
            TweenPosition tween = go.GetComponent<TweenPosition>();
            tween.SetOnFinished(() => OnTweenFinished(go));
        }

        private void OnTweenFinished(GameObject go)
        {
            refineAddAttrPool.Dealloc(go);
        }

        /// <summary>
        /// Set when a quick refine starts and blocks both refine handlers until the bar animation
        /// clears it or RefreshRefineAttr runs with canRefresh set.
        /// </summary>
        public bool pointAnimating = false;

        /// <summary>
        /// 这个接口只能单独调用
        /// </summary>
        public void RefreshRefineAttr(int level = -1)
        {
            if (model != null && model.Equipment != null)
            {
                int currLv = level >= 0 ? level : model.Equipment.RefineLevel;
                int nextLv = currLv + 1;
                refine_lv.SetOldVal(currLv.ToString());

                if (canRefresh)
                {
                    canRefresh = false;
                    pointAnimating = false;
                }
                

                if (model.Equipment.ReachingMaxRefineLv)
                {
                    SetMaxLevelEnable(true);
                    refine_lv.SetOldVal(string.Empty);
                    refine_lv.SetArrowAndNewValueVisible(false);
                }
                else
                {
                    SetMaxLevelEnable(false);
                    refine_lv.SetNewVal(nextLv.ToString());
                    refine_lv.SetArrowAndNewValueVisible(true);
                }

                ConfItemEquipment.RefineAttrPack[] packs = model.Equipment.EquipmentConf.refine_attrs;
                ConfItemEquipment.RefineAttrPack currPack = null;
                if (currLv > 0)
                    currPack = packs[currLv - 1];
                ConfItemEquipment.RefineAttrPack nextPack = null;
                if (!model.Equipment.ReachingMaxRefineLv)
                    nextPack = packs[nextLv - 1];

                // Rows are matched by index, so the current and next packs must list the same
                // number of attributes; on a mismatch a crash is logged and the attribute rows are
                // left untouched.
                if (currPack != null && nextPack != null &&
                    currPack.attr_adds.Length != nextPack.attr_adds.Length)
                {
                    LogMan.Crash("Equipment refine ui has changed!!!");
                    return;
                }

                for (int i = 0, iEnd = attrs.Length; i < iEnd; ++i)
                {
                    GUIEquipmentAttrCompare attr = attrs[i];

                    // The row count comes from the current pack, else the next pack, else 0. Rows
                    // at or past it are blanked.
                    int attrCount = currPack != null ? currPack.attr_adds.Length :
                                    (nextPack != null ? nextPack.attr_adds.Length : 0);

                    if (i < attrCount)
                    {
                        ConfCommonAttrSetPack cap1 = null;
                        if (currPack != null)
                            cap1 = currPack.attr_adds[i];
                        ConfCommonAttrSetPack cap2 = null;
                        if (nextPack != null)
                            cap2 = nextPack.attr_adds[i];

                        // When both packs exist but either entry at this index is null, the row is
                        // blanked instead of showing half a comparison.
                        if (currPack != null && nextPack != null && 
                            (cap1 == null || cap2 == null))
                        {
                            attr.SetTitle(string.Empty);
                            attr.SetOldVal(string.Empty);
                            attr.SetNewVal(string.Empty);
                            attr.SetArrowAndNewValueVisible(false);
                            continue;
                        }

                        string title = currPack != null ? 
                            currPack.attr_adds[i].AttrSetName : 
                            ((nextPack != null) ? nextPack.attr_adds[i].AttrSetName : string.Empty);
                        attr.SetTitle(title);
                        if (currPack == null)
                        {
                            if (cap2 != null)
                                attr.SetOldVal(cap2.GetAttrSetValue(0));
                        }
                        else
                        {
                            attr.SetOldVal(cap1.AttrSetValue);
                        }
                        // At max level there is no next pack, so every row shows only its current
                        // value without an arrow.
                        if (cap2 != null)
                        {    
                            attr.SetNewVal(cap2.AttrSetValue);
                            attr.SetArrowAndNewValueVisible(true);
                        }    
                        else
                        {
                            attr.SetNewVal(string.Empty);
                            attr.SetArrowAndNewValueVisible(false);
                        }    
                    }
                    else
                    {
                        attr.SetTitle(string.Empty);
                        attr.SetOldVal(string.Empty);
                        attr.SetNewVal(string.Empty);
                        attr.SetArrowAndNewValueVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新按钮上的精炼消耗与进度条
        /// </summary>
        public void RefreshRefineProgressAndCost()
        {
            if (model != null && model.Equipment != null)
            {
                // At max level the bar is full, the fraction label is empty and the max label
                // shows the refine level.
                if (model.Equipment.ReachingMaxRefineLv)
                {
                    progress.SetSliderValueEx(1);
                    progress_label.SetTextEx(string.Empty);

                    max_level_label.SetTextEx(model.Equipment.EquipmentExtra.refine_level);
                }
                else
                {
                    // 当前精炼的进度
                    int currCount = model.Equipment.EquipmentExtra.refine_count;                  

                    // 当前精炼需要的总的经验值
                    ConfEquipmentRefine.RefineCost refineCost = EquipmentTool.GetEquipmentRefineCost(model.Equipment);
                    if (refineCost == null)
                    {
                        LogMan.Crash("Can't find equipment refine cost, equipment id:{0}", model.Equipment.id);
                        return;
                    }
                    // Required exp for the current level; the displayed ratio is refine_count
                    // divided by it.
                    int totalCount = refineCost.refine_need_exp;
                    
                    //过渡动画时间
                    float slidervalue = (float)currCount / totalCount;

                    // After a quick refine the bar is animated from its current value instead of
                    // being set directly.
                    if (fakeRefiner.isClickToTop)
                    {
                        bool changePoint = false;
                        float fillTime = 0f;
                        // If the level rose since the quick refine was clicked, the bar fills
                        // toward refineNeedStoneExp / totalCount, clamped to 1, or to 1 when that
                        // exp is 0. Example: 30 of 50 fills to 0.6, and 80 of 50 fills to 1.
                        if (equipLevel < model.Equipment.RefineLevel)
                        {
                            //这里的假数据是 fakeRefiner.refineNeedStoneExp, 
                            //因为快速精炼之前预估了当前需要多少能精炼到满级
                            fillTime = (float)fakeRefiner.refineNeedStoneExp / totalCount;
                            if(fakeRefiner.refineNeedStoneExp == 0)
                                fillTime = 1f;
                            if (fillTime > 1f)
                            {
                                fillTime = 1f;
                            }
                        }
                        else
                        {
                            // If the level did not rise, the bar animates to the real ratio and
                            // quick refine is unblocked when the animation ends.
                            changePoint = true;
                            fillTime = slidervalue;
                        }

                        ProgressAnimation animSlider = new ProgressAnimation(
                            progress, progress.value, fillTime);

                        AnimationEventListener listener = new AnimationEventListener()
                        {
                            onFinish = evt =>
                            {
                                if (changePoint)
                                {                                                     //能否再点击快速精炼按钮
                                    pointAnimating = false;
                                }
                                // In both cases the bar ends on the real ratio once the animation
                                // finishes.
                                progress.value = slidervalue;
                            },
                        };
                        animSlider.AddAnimationListener(listener);
                        Bean<UIMan>.Instance.animationMan.AddAnim(animSlider);
                    }
                    else
                    {
                        progress.SetSliderValueEx(slidervalue);
                    }
                    progress_label.SetTextEx(string.Format("{0}/{1}", currCount,
                        totalCount));
                    OnRefreshLevelUpDesc((float)currCount / totalCount);
                    // 消耗相关
                    if (refineCost.refine_once_cost.cost_type == EGoodsType.GOODS_ITEM)
                    {
                        int ownCount = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK,
                        refineCost.refine_once_cost.cost_id);
                        int onceCostCount = refineCost.refine_once_cost.cost_count;
                        ConfItem itemConf = Config.Get<ConfItem>(refineCost.refine_once_cost.cost_id);
                        if (itemConf != null)
                        {
                            cost_icon_small.Show(itemConf);
                            cost_icon.Show(itemConf);
                            cost_iconToTop.Show(itemConf);
                        }

                        //通过条件[快速精炼按钮]
                        int limitedResult = RefreshBtnRefineTotopState();
                        bool refineToTopBtnOpen = false;
                        if (limitedResult == 0)
                        {
                            if(btnToTopRefineStatus != null)
                            {
                                btnToTopRefineStatus.SetStatus(0, true, true);
                                btnToTopRefineStatus.SetActiveEx(false);
                                btnToTopRefineStatus.SetActiveEx(true);
                            }
                            btn_refineToTop.SetActiveEx(false);
                        }
                        else
                        {
                            if (btnToTopRefineStatus != null)
                            {
                                btnToTopRefineStatus.SetStatus(1, true, true);
                                btnToTopRefineStatus.SetActiveEx(false);
                                btnToTopRefineStatus.SetActiveEx(true);
                            }
                            btn_refineToTop.SetActiveEx(true);
                            //激活
                            if (limitedResult == 2)
                            {
                                refineToTopBtnOpen = true;
                            }
                            //因为 颜色默认没有渲染完成
                            Transform iconTrans = cost_iconToTop.transform.FindChild("Icon");
                            if (iconTrans)
                            {
                                UITexture uiTexture = iconTrans.GetComponentInChildren(typeof(UITexture)) as UITexture;
                                if (uiTexture)
                                {
                                    uiTexture.SetDarkenEx(refineToTopBtnOpen);
                                }
                            }

                            btn_refineToTopBG.SetDarkenEx(refineToTopBtnOpen);
                        }

                        cost.SetTextEx(ownCount);
                        count.SetTextEx(onceCostCount);

                        // Owned stones turn red when they cannot pay for a single step.
                        if (ownCount >= onceCostCount)
                            cost.SetColorEx(Color.white);
                        else
                            cost.SetColorEx(Color.red);
                    }
                }
            }
        }

        /// <summary>
        /// Visibility adds bit 2 and unlock state adds bit 4, so the result is 0, 2, 4 or 6.
        /// </summary>
        private int RefreshBtnRefineTotopState()
        {
            int backResult = 0;
            if (Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_EQUIPMENT_EVOLVETOTOP))
            {
                backResult |= 2;
            }
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_EQUIPMENT_EVOLVETOTOP))
            {
                backResult |= 4;
            }
            return backResult;
        }

        /// <summary>
        /// The bounds are inclusive: 0.1 gives low, 0.3 gives normal, 0.31 gives high and 0.6 gives
        /// very high.
        /// </summary>
        private void OnRefreshLevelUpDesc(float rate)
        {
            if (rate <= rete_1)
            {
                level_up_desc.SetTextEx(string.Format(Locale.L("ui.equip.refine.level.up"), Locale.L("ui.equip.refine.level.up.rate.low")));
            }
            else if (rate <= rete_2)
            {
                level_up_desc.SetTextEx(string.Format(Locale.L("ui.equip.refine.level.up"), Locale.L("ui.equip.refine.level.up.rate.normal")));
            }
            else if (rate <= rete_3)
            {
                level_up_desc.SetTextEx(string.Format(Locale.L("ui.equip.refine.level.up"), Locale.L("ui.equip.refine.level.up.rate.high")));
            }
            else
            {
                level_up_desc.SetTextEx(string.Format(Locale.L("ui.equip.refine.level.up"), Locale.L("ui.equip.refine.level.up.rate.very.high")));
            }
        }

        #region 点击精炼按钮

		/// <summary>
		/// Called repeatedly by LongPressTool while the button is held. If the cost check passes,
		/// one fake step runs; if not, whatever the bag can pay for is committed. The
		/// purchase-panel flag is cleared after the first call either way.
		/// </summary>
		public void OnClickRefine()
		{
            if (pointAnimating) return;

            if (!IfWeDontCommitQuickRefineDuringLongPress())
            {
                return;
            }
            if (model != null && model.Equipment != null)
            {
                // Checks the cost of all steps so far plus this one: each step checks
                // longPressCounter + 1 units.
                if (CostOrConditionCheckTool.CheckCostAndCondition(fakeRefiner.GetCurrentTotalCost(), showShopPanel))
                //如果物品数量足以进行这次精炼
                {
                    fakeRefiner.RefreshFackData(this);
                }
                else//长按过程中断
                {
                    fakeRefiner.CommitRefineDataWhenLakeOfStone();
                }
                showShopPanel = false;
            }
		}

        //快速精炼一次（在服务器上表现为直接精炼到满级）
        private void OnClickRefineToTop()
        {
            if (pointAnimating)
                return;

            if (!IfWeDontCommitQuickRefineDuringLongPress())
            {
                return;
            }
            //只有持有精炼道具的情况下才会生效
            if (model != null && model.Equipment != null)
            {
                // Reloads the fake data so the counter is 0 and the cost check covers a single
                // unit.
                this.fakeRefiner.SetDataBeforeLongPress(model.Equipment);
                if (CostOrConditionCheckTool.CheckCostAndCondition(fakeRefiner.GetCurrentTotalCost(), true))//快速精炼按钮必须有点进动画
                {
                    pointAnimating = true;
                    fakeRefiner.isClickToTop = true;
                    fakeRefiner.refinePanel = this;
                    
                    // Captured before the commit so the later progress refresh can tell whether
                    // the level rose.
                    equipLevel = model.Equipment.RefineLevel;
                    
                    // With isClickToTop set, the commit size comes from the quick-refine path of
                    // GetRefineCount.
                    fakeRefiner.CommitRefineDataWhenLakeOfStone();
                    Bean<EquipmentMan>.Instance.WaitForServerEquipmentQuickRefineRe = false;
                }
            }
        }



        #endregion

        private void SetMaxLevelEnable(bool maxLevel)
        {
            max_level.SetActive(maxLevel);
            normal_level.SetActiveEx(!maxLevel);
            level_up_desc.SetActiveEx(!maxLevel);
        }

        #region 长按快捷精炼的假数据类
        /// <summary>
        /// Local fake state for one long press or quick refine; reset by SetDataBeforeLongPress and
        /// committed through EquipmentMan.
        /// </summary>
        private class FakeRefiner
        {
            /// <summary>
            /// Loaded from equipment.RefineExp. It is compared with fakeConsumedRefineExp to detect
            /// a fake level-up, and with the stone count in GetRefineCount.
            /// </summary>
            public int refineNeedStoneExp = 0;  //当前装备等级到满级需要的经验

            /// <summary>
            /// Steps taken but not yet committed; set back to 0 after every commit.
            /// </summary>
            private int longPressCounter;

            /// <summary>
            /// Bag stone count at the start, reduced by one unit cost per fake step; it can go
            /// below zero.
            /// </summary>
            private int fakeStoneCountBeforeLongPress;

            /// <summary>
            /// Fake exp, starting from equipment.RefineCount and raised by the unit cost count on
            /// each step.
            /// </summary>
            private int fakeConsumedRefineExp;

            private int totalNeedCount;

            private ConfCost unitCost;

            /// <summary>
            /// Object handed to the cost checks; GetCurrentTotalCost overwrites its cost_count on
            /// every call.
            /// </summary>
            private ConfCost totalCost;

            private long uuid;

            public GUIEquipmentRefine refinePanel;

            public bool isClickToTop = false;

            public void SetDataBeforeLongPress(DataItemEquipment equipment)
            {
                this.uuid = equipment.uuid;
                this.longPressCounter = 0;

                ConfEquipmentRefine.RefineCost refineCost = EquipmentTool.GetEquipmentRefineCost(equipment);
                unitCost = refineCost.refine_once_cost;
                totalCost = ConfCost.GetCopyedConfCost(unitCost, 1);
                totalNeedCount = refineCost.refine_need_exp;

                fakeStoneCountBeforeLongPress = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK,
                    unitCost.cost_id);
                refineNeedStoneExp = equipment.RefineExp;

                fakeConsumedRefineExp = equipment.RefineCount;
            }

            /// <summary>
            /// Example: with a unit count of 5 and two steps taken, the check asks for 5 × 3 = 15.
            /// </summary>
            public ConfCost GetCurrentTotalCost()
            {
                int times = longPressCounter + 1; 
                if (longPressCounter == 0)
                    times = 1;
                totalCost.cost_count = unitCost.cost_count * times;
                return totalCost;
            }

            private bool FakeRefineSuccess()
            {
                return fakeConsumedRefineExp >= this.refineNeedStoneExp;
            }

            /// <summary>
            /// If the fake exp has already reached the target, the pending steps are committed (and
            /// the counter reset) before this step is counted.
            /// </summary>
            public void RefreshFackData(GUIEquipmentRefine panel)
            {
                if (FakeRefineSuccess())
                {
                    CommitRefineData();
                }
                longPressCounter++;

                fakeConsumedRefineExp += unitCost.cost_count;
                fakeStoneCountBeforeLongPress -= unitCost.cost_count;

                panel.OnEquipmentRefineAddAttr(unitCost.cost_count);
                panel.longPressEvent();


                // Display only: a negative remainder has one unit added back. Example: 1 stone
                // with a unit of 2 becomes -1 after the step and is shown as 1.
                int calcStoneCount = fakeStoneCountBeforeLongPress;
                if (calcStoneCount < 0)
                    calcStoneCount += unitCost.cost_count;

                panel.OnRefreshDisplayedRefineProgress(calcStoneCount, fakeConsumedRefineExp, totalNeedCount);
            }       

            /// <summary>
            /// 长按精炼时数量不足 或者 快速精炼时的提交精炼
            /// </summary>
            public void CommitRefineDataWhenLakeOfStone()
            {
                // Sends the computed step count and resets the counter, even when the count is 0.
                int count = GetRefineCount();
                Bean<EquipmentMan>.Instance.CommitEquipmentRefine(uuid, count);
                longPressCounter = 0;
            }

            private int GetRefineCount()
            {
                int count = 0;
                if (isClickToTop)
                {
                    int sum = 0;
                    // Quick mode with enough stones: the steps are the missing exp rounded up to
                    // whole units. Example: need 10, consumed 3, unit 2 gives 7, which becomes 9
                    // and then 4 steps.
                    if (refineNeedStoneExp < fakeStoneCountBeforeLongPress)//如果可以精炼道具充足
                    {
                        sum = refineNeedStoneExp - fakeConsumedRefineExp;
                        int num = sum % unitCost.cost_count;
                        if (num > 0)
                        {
                            sum += unitCost.cost_count;
                        }
                    }
                    else
                    {
                        // Not enough stones: every stone held at the start is used.
                        sum = fakeStoneCountBeforeLongPress; //如果精炼道具不充足
                    }

                    // The division is done on integers before the float conversion, so the result
                    // is already floored.
                    count = Mathf.FloorToInt((float)(sum / unitCost.cost_count));
                }
                else
                {
                    int OwnStoneCount = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK,
                        unitCost.cost_id);
                    // Long-press path: as many whole steps as the current bag can pay for.
                    // Example: 7 stones with a unit of 2 give 3.
                    count = Mathf.FloorToInt((float)(OwnStoneCount / unitCost.cost_count));
                }
                return count;
            }

            /// <summary>
            /// 长按精炼时数量充足时的提交精炼
            /// </summary>
            public void CommitRefineData()
            {
                if (longPressCounter == 0) //如果连第一次点击都没有立马松开 就不会发协议
                    return; 
                else
                    Bean<EquipmentMan>.Instance.CommitEquipmentRefine(uuid, longPressCounter);
                longPressCounter = 0;
            }

            /// <summary>
            /// 假精炼失败 回滚状态
            /// </summary>
            public void FallBack(GUIEquipmentRefine panel)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.equip.quick.refine.fail")); //服务器返回刷新协议此时应该还没来
                if (panel != null)
                {
                    // With no cost loaded yet, item ID 0 is used for the count lookup.
                    int id = unitCost != null ? unitCost.cost_id : 0;
                    // Restores the real bag count and the equipment's server-side refine count,
                    // measured against the total loaded by the last SetDataBeforeLongPress.
                    panel.OnRefreshDisplayedRefineProgress(Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, id), panel.model.Equipment.RefineCount, this.totalNeedCount);
                }
            }
        }
        #endregion  
	}
}
