/*
 * Runs the treasure refine panel: it reads one DataItemTreasure's refine state from TreasureMan
 * and shows its level, current and next-level attribute values, costs, extra attribute entry and
 * batch casting button. OnRefreshPanel must run before any click handler, because it is what sets
 * dataTreasure. OnShow subscribes to two TreasureMan events and OnHide removes them, cancels the
 * pending bonus dialog and clears fakeDisplayBonuses. A refine goes from OnClickRefine through up
 * to two confirmation dialogs to CommitTreasureRefine. TreasureMan's events then redraw the panel
 * and, one second later, show the stored bonus list.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITreasureRefinePanel : CALTAVIA.Unity.GUIView
    {
        public UILabel refine_level_label;
        public UILabel refine_level_title;
        public UILabel refine_now_level;
        public UILabel refine_target_level;
        public UILabel max_level_label;

        public UILabel attr_name_1;
        public UILabel attr_value_1;
        public UILabel attr_attr_target_value_1;

        public UILabel attr_name_2;
        public UILabel attr_value_2;
        public UILabel attr_attr_target_value_2;

        public UISprite[] arrows;
        public UIUnifiedIcon[] icons;
        public UILabel[] cost_counts;
        /// <summary>
        /// 消耗
        /// </summary>
        public UILabel cost_count;

        public UILabel skill_attr;

        /// <summary>
        /// 进阶
        /// </summary>
        public Collider refine_btn;
        public GameObject already_max;
        public GameObject cost_obj;

        public UIParticleController particle_contr;

        public Collider attr_extra_btn;
        public GameObject[] attr_anis;
        public GameObject[] attrRoots;

        public GameObject batchCastingBtn;
        public GameObject batchCastingLocker;

        /// <summary>
        /// 玩家当前洗炼的装备
        /// </summary>
        private DataItemTreasure dataTreasure;
        /// <summary>
        /// Filled by ShowRefineBackBonus when consumed treasures give something back. It is held
        /// until TreasureMan's second event schedules DelayFakeDisplayBonuses, which shows the list
        /// and then clears it. A null or empty list means no dialog.
        /// </summary>
        public List<ConfBonus> fakeDisplayBonuses;

        public void OnInit()
        {
            UIEventUtils.OnClick(refine_btn, OnClickRefine);
            UIEventUtils.OnClick(attr_extra_btn, OnClickAttrExtra);
            UIEventUtils.OnClick(batchCastingBtn, OnClickBatchCasting);
        }

        /// <summary>
        /// Calling OnShow twice without OnHide in between adds each handler twice, so every event
        /// would redraw the panel, or schedule the bonus dialog, twice.
        /// </summary>
        public void OnShow()
        {
            Bean<TreasureMan>.Instance.OnTreasureRefineComplete += OnTreasureRefineComplete;
            Bean<TreasureMan>.Instance.OnOmgIDontKnowWhyThereIsAnIfElseBetweenCompleteAndSuccessNeitherDoesOldDriverSoIAddANewActionForRefineBack += ShowFakeDisplayBonuses;
        }

        public void OnHide()
        {
            // Cancels a bonus dialog that is still waiting on its one-second delay, so it cannot
            // open after the panel is hidden.
            Bean<TimeMan>.Instance.RemoveWaitTimeAction(DelayFakeDisplayBonuses, false);

            fakeDisplayBonuses = null;

            Bean<TreasureMan>.Instance.OnTreasureRefineComplete -= OnTreasureRefineComplete;
            Bean<TreasureMan>.Instance.OnOmgIDontKnowWhyThereIsAnIfElseBetweenCompleteAndSuccessNeitherDoesOldDriverSoIAddANewActionForRefineBack -= ShowFakeDisplayBonuses;
        }

        private void OnClickAttrExtra()
        {
            // dataTreasure stays null until OnRefreshPanel has found the treasure.
            if (dataTreasure == null || dataTreasure.TreasureConf == null) return;

            // 没有拓展属性，提示一下
            if (dataTreasure.TreasureConf.refine_attrs_extra == null || dataTreasure.TreasureConf.refine_attrs_extra.Length == 0)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.refine.hao.no.attr.extra"));
                return;
            }

            Bean<UIMan>.Instance.NavigateShow(new GUIExtraAttrInfo.TreasureCmd(dataTreasure), (UINodeEventListener)null);
        }

        private void DelayFakeDisplayBonuses()
        {
            // The list is cleared right after the dialog is shown, so a later event with no new
            // refine-back schedules nothing.
            DialogCreator.ShowGetItemDialog(fakeDisplayBonuses, null);

            fakeDisplayBonuses = null;
        }

        private void ShowFakeDisplayBonuses()
        {
            if (fakeDisplayBonuses != null && fakeDisplayBonuses.Count != 0)
            {
                // Waits one second before showing the get-item dialog. A null or empty list
                // schedules nothing.
                Bean<TimeMan>.Instance.AddWaitTimeAction(1f, DelayFakeDisplayBonuses, true);
            }
        }

        private void OnTreasureRefineComplete()
        {
            // Passes the stored treasure only for its uuid: OnRefreshPanel reloads the latest data
            // from TreasureMan and redraws at the current refine level with attributes.
            OnRefreshPanel(dataTreasure, -1, true);
        }

        /// <summary>
        /// Turns every attribute success animation object on or off together.
        /// </summary>
        public void ShowSuccessAnis(bool active)
        {
            for (int i = 0; i < attr_anis.Length; ++ i)
            {
                attr_anis[i].SetActiveEx(active);
            }
        }

        /// <summary>
        /// Second step of a refine that consumes developed treasures. It lists what those treasures
        /// give back and commits only if the player confirms this dialog.
        /// </summary>
        private void ShowRefineBackBonus(List<long> treasureIds, ConfCost selfCost)
        {
            var listener = new UINodeEventListener();
            listener.onNodeFinish = (evt) =>
            {
                if (evt != null && evt.BoolenParam)
                {
                    // Reads dataTreasure when the dialog closes, so the commit targets whichever
                    // treasure the panel holds at that moment, using the ids trimmed in
                    // OnClickRefine.
                    Bean<TreasureMan>.Instance.CommitTreasureRefine(dataTreasure.uuid, treasureIds);
                }
            };

            // Stored before the dialog opens, so the list is still available when the refine-back
            // event arrives after the commit.
            fakeDisplayBonuses = Bean<TreasureMan>.Instance.GetBonusesMultiTreasuresRefineBack(treasureIds, selfCost);
            Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(Locale.L("ui.treasure.refine.back")
                             , Locale.L("ui_treasure_refine_dialog_yes")
                             , Locale.L("ui_treasure_refine_dialog_no")
                             , fakeDisplayBonuses, "", null), listener);
        }

        /// <summary>
        /// 洗炼
        /// </summary>
        public void OnClickRefine()
        {
            // 洗炼的消耗
            ConfCost moneyCost = ConfCost.NewConfCost(EGoodsType.GOODS_MONEY, Bean<TreasureMan>.Instance.GetRefineCostMoney(dataTreasure.uuid), 0);
            // The item cost is converted to ConfCost so all three costs can be checked together
            // below.
            ConfTreasureRefine.RefineOnceCost itemCost = Bean<TreasureMan>.Instance.GetRefineCostItem(dataTreasure.uuid);
            ConfCost itemCost2 = ConfCost.NewConfCost(itemCost.cost_type, itemCost.cost_count, itemCost.cost_id);
            // 神兵洗炼消耗
            List<long> costTreasureIds = Bean<TreasureMan>.Instance.GetRefineCostTreasures(dataTreasure.uuid);
            // Sorting first decides which treasures survive the trim below, since only the first
            // selfCount entries are kept.
            costTreasureIds.Sort(TreasureTool.TreasureRefineCompare);
            int selfCount = Bean<TreasureMan>.Instance.GetRefineNeedSelfCount(dataTreasure.uuid);
            ConfCost selfItemCosts = Bean<TreasureMan>.Instance.GetRefineCostTreasuresCosts(dataTreasure.uuid);

            // 统一处理消耗条件
            List<ConfCost> costs = new List<ConfCost>();
            costs.Add(moneyCost);
            costs.Add(itemCost2);
            costs.Add(selfItemCosts);
            // If any of the money, item or same-treasure costs fails, the refine stops before any
            // dialog or commit.
            if (!CostOrConditionCheckTool.CheckCostAndCondition(costs.ToArray(), true, 1))
            {
                // 全部消耗检查
                return;
            }

            // 容错
            if (selfCount >= 0 && costTreasureIds.Count - selfCount >= 0)
            {
                // Keeps the first selfCount ids. Example: 5 sorted ids with selfCount 2 gives
                // RemoveRange(2, 3), leaving 2 ids. If selfCount is larger than the list, the list
                // is left as it is.
                costTreasureIds.RemoveRange(selfCount, costTreasureIds.Count - selfCount);
            }

            // 检查消耗的道具有没有升级过，有的话，弹窗提示
            if (Bean<TreasureMan>.Instance.HasDevelopedTreasure(costTreasureIds))
            {
                // Two dialogs appear only when a treasure to be consumed has been developed: this
                // warning, then the refine-back bonus list. The commit happens only after both are
                // confirmed.
                var listener = new UINodeEventListener();
                listener.onNodeFinish = (evt) =>
                {
                    if (evt != null && evt.BoolenParam)
                    {
                        ShowRefineBackBonus(costTreasureIds, selfItemCosts);
                    }
                };

                // 再次确认洗炼
                DialogCreator.ShowYesNoMessage(Locale.L("ui_treasure_refine_dialog_title")
                                             , Locale.L("ui_treasure_refine_dialog_contained")
                                             , Locale.L("ui_treasure_refine_dialog_yes")
                                             , Locale.L("ui_treasure_refine_dialog_no")
                                             , listener
                                             );
                return;
            }

            // With no developed treasures among the costs, the refine is committed at once, with
            // no dialog.
            Bean<TreasureMan>.Instance.CommitTreasureRefine(dataTreasure.uuid, costTreasureIds);
        }

        private void OnTreasureRefineSuccess(long uuid, int oldLevel, int newLevel, int oldAttrExtraLevel)
        {
        }

        /// <summary>
        /// 更新洗炼充能界面属性
        /// level小于0的时候，应该是洗满级的时候，或洗炼后刷新界面的属性
        /// </summary>
        public void OnRefreshPanel(DataItemTreasure treasure, int level = -1, bool refreshAttrs = true)
        {
            // Always reloads by uuid, so the object passed in may be an older copy. If TreasureMan
            // no longer has the treasure, dataTreasure becomes null and nothing is redrawn.
            dataTreasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasure.uuid);
            if (dataTreasure == null) return;

            // A negative level means the current refine level. Example: RefineLevel 3 with
            // refine_max_level 10 shows "3/10".
            if (level < 0) level = dataTreasure.RefineLevel;

            refine_level_label.SetTextEx(string.Format("{0}/{1}", level, dataTreasure.TreasureConf.refine_max_level));
            // 达到最高洗炼等级
            if (Bean<TreasureMan>.Instance.AchieveMaxRefineLevel(dataTreasure.uuid))
            {
                SetMaxLevelShowOrHide(true);

                // At max level the attributes are drawn at the given level, whatever refreshAttrs
                // is.
                max_level_label.SetTextEx(level);

                ShowTargetAttrs(dataTreasure, level);
            }
            else
            {
                SetMaxLevelShowOrHide(false);

                // When refreshAttrs is false, the attribute rows stay as they are, but the costs
                // are still redrawn.
                if (refreshAttrs) ShowTargetAttrs(dataTreasure);

                // 洗炼消耗
                int cost1Count = Bean<TreasureMan>.Instance.GetRefineCostMoney(dataTreasure.uuid);
                cost_count.SetTextEx(cost1Count.ToString());
                // The money cost turns red when it exceeds the player's money.
                cost_count.SetColorEx(cost1Count <= Bean<RoleMan>.Instance.Money ? Color.white : Color.red);

                // 道具消耗
                var cost2 = Bean<TreasureMan>.Instance.GetRefineCostItem(dataTreasure.uuid);
                var itemCost2 = ConfCost.NewConfCost(cost2.cost_type, cost2.cost_count, cost2.cost_id);

                // Slot 0 is the refine item cost, and its icon shows a tip.
                icons[0].Show(itemCost2).Params.ShowTip = true;

                int itemCost2Count = Bean<ItemMan>.Instance.GetItemCountByID(cost2.cost_id);
                cost_counts[0].SetTextEx(string.Format("{0}/{1}", itemCost2Count, cost2.cost_count));
                // Example: 4 owned of 5 needed shows "4/5" in red, while 5 of 5 shows in white.
                if (itemCost2Count < cost2.cost_count)
                    cost_counts[0].SetColorEx(Color.red);
                else 
                    cost_counts[0].SetColorEx(Color.white);

                // 材料消耗
                var materialCost = new ConfCost();
                // Slot 1 shows the treasure's own item id with count 0 as its icon. The label
                // below carries the owned/needed numbers.
                materialCost.cost_type = EGoodsType.GOODS_ITEM;
                materialCost.cost_id = dataTreasure.id;
                materialCost.cost_count = 0;
                icons[1].Show(materialCost).Params.ShowTip = true;

                // 神兵消耗
                int materialCostCount = Bean<TreasureMan>.Instance.GetCanRefineCostTreasures(dataTreasure.uuid);
                int requireMaterialCostCount = Bean<TreasureMan>.Instance.GetRefineNeedSelfCount(dataTreasure.uuid);
                cost_counts[1].SetTextEx(string.Format("{0}/{1}", materialCostCount, requireMaterialCostCount));
                if (materialCostCount < requireMaterialCostCount)
                    cost_counts[1].SetColorEx(Color.red);
                else
                    cost_counts[1].SetColorEx(Color.white);

                // When no copies of the treasure are required, both the count and the icon for
                // this cost are hidden.
                cost_counts[1].SetActiveEx(requireMaterialCostCount > 0);
                icons[1].SetActiveEx(requireMaterialCostCount > 0);
            }

            // 可以显示浩，就表示有拓展属性
            attr_extra_btn.SetActiveEx(dataTreasure.TreasureConf.refine_attrs_extra != null && dataTreasure.TreasureConf.refine_attrs_extra.Length != 0);

            RefreshBatchCastingBtn();

            // 显示遗留属性
            ConfItemTreasure.Attribute conf = Bean<TreasureMan>.Instance.GetTreasureNextAttrExtra(treasure.uuid);
            // The skill line is hidden when TreasureMan returns no next extra attribute.
            skill_attr.SetActiveEx(conf != null);
            if (conf != null)
            {
                skill_attr.SetTextEx(conf.GetDesc());
            }
        }

        // 刷新批量充能按钮的显示
        private void RefreshBatchCastingBtn()
        {
            TreasureMan.BatchCastingState state = Bean<TreasureMan>.Instance.GetBatchCastingState();
            // Can shows the button without the lock, Almost shows it with the lock overlay, and
            // any other state hides both.
            switch(state)
            {
                case TreasureMan.BatchCastingState.Can:
                    batchCastingBtn.SetActiveEx(true);
                    batchCastingLocker.SetActiveEx(false);
                    break;
                case TreasureMan.BatchCastingState.Almost:
                    batchCastingBtn.SetActiveEx(true);
                    batchCastingLocker.SetActiveEx(true);
                    break;
                default:
                    batchCastingBtn.SetActiveEx(false);
                    batchCastingLocker.SetActiveEx(false);
                    break;
            }
        }

        // 批量充能
        private void OnClickBatchCasting()
        {
            TreasureMan.BatchCastingState state = Bean<TreasureMan>.Instance.GetBatchCastingState();
            switch(state)
            {
                case TreasureMan.BatchCastingState.Can:
                    {
                        // Opens the batch window only when at least one treasure can be cast into
                        // this one; otherwise an error message is shown.
                        int n = Bean<TreasureMan>.Instance.GetTreasuresListForBatchingCastToTarget(dataTreasure).Count;
                        if (n > 0)
                        {
                            Bean<UIMan>.Instance.NavigateShow(new GUITreasureBatchCasting.Cmd()
                                                         {
                                                             treasure = dataTreasure
                                                         }, null);
                        }
                        else
                        {
                            UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.nothing.for.casting"));
                        }
                    }
                    break;
                case TreasureMan.BatchCastingState.Almost:
                    {
                        // The message includes the VIP level at which batch casting opens. In
                        // states other than Can and Almost a click does nothing.
                        string message = Locale.L("ui.treasure.batch.casting.vip.insufficient", new object[] { Bean<TreasureMan>.Instance.GetBatchCastingOpenVipLevel().ToString() });
                        string title = Locale.L("ui.item.use.label.dialog.charge_vip.caption");

                        // 弹出VIP充值提示窗口
                        string descText = message;
                        string okText = Locale.L("ui.common.go.charge");
                        string cancelText = Locale.L("ui.dialog.common.button.cancel");

                        var listener = new UINodeEventListener();
                        listener.onNodeFinish = (evt) =>
                            {
                                bool ok = (evt != null && evt.BoolenParam);
                                if (ok)
                                {
                                    // Switches the VIP view to charging before opening the VIP
                                    // window on the tab for the player's current VIP level.
                                    Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Charge;
                                    Bean<UIMan>.Instance.NavigateShow(new GUIVIPMain.Cmd()
                                                                      {
                                                                          level_tab = Bean<VIPMan>.Instance.GetVIPLevel()
                                                                      }, null);
                                }
                            };

                        DialogCreator.ShowYesNoMessageOverLockUI(title, descText, okText, cancelText, listener);
                    }
                    break;
            }
        }

        /// <summary>
        /// 展示装备洗炼属性
        /// </summary>
        /// <param name="treasure"></param>
        /// <param name="level"></param>
        private void ShowTargetAttrs(DataItemTreasure treasure, int level = -1)
        {
            if (level < 0) level = treasure.RefineLevel;

            refine_now_level.SetTextEx(level);

            // There are only two attribute rows. Row i is shown when the config has more than i
            // refine attributes; for example, one attribute shows row 0 and hides row 1.
            for (int i = 0; i < 2; ++ i )
            {
                int count = treasure.TreasureConf.refine_attrs == null ? 0 : treasure.TreasureConf.refine_attrs.Length;
                attrRoots[i].SetActiveEx(i < count);
            }

            // The attribute indices passed to TreasureMan are 1 and 2.
            attr_name_1.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrName(treasure.uuid, 1));
            attr_value_1.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrValueDesc(treasure.uuid, 1, level));

            attr_name_2.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrName(treasure.uuid, 2));
            attr_value_2.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrValueDesc(treasure.uuid, 2, level));

            // The max check reads dataTreasure rather than the treasure argument; every call in
            // this class passes dataTreasure. Below max, the target is the next level: level 3
            // shows 4 and values at level 4.
            if (!Bean<TreasureMan>.Instance.AchieveMaxRefineLevel(dataTreasure.uuid))
            {
                refine_target_level.SetTextEx((level + 1));

                attr_attr_target_value_1.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrValue(treasure.TreasureConf, level + 1, 1));
                attr_attr_target_value_2.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrValue(treasure.TreasureConf, level + 1, 2));
            }
        }

        /// <summary>
        /// show true is the max layout: the current level, costs, arrows and all next-level fields
        /// are hidden and the max marker is shown. show false reverses each of these.
        /// </summary>
        private void SetMaxLevelShowOrHide(bool show)
        {
            refine_now_level.SetActiveEx(!show);
            cost_obj.SetActiveEx(!show);
            already_max.SetActiveEx(show);

            cost_obj.SetActiveEx(!show);

            for (int i = 0; i < arrows.Length; ++ i) arrows[i].SetActiveEx(!show);
            refine_target_level.SetActiveEx(!show);
            attr_attr_target_value_1.SetActiveEx(!show);
            attr_attr_target_value_2.SetActiveEx(!show);
        }
    }
}
