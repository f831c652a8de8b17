/*
 * Runs the 3D hero summon screen and links its buttons and touch input to a lottery manager and a
 * 3D scene. An opening command sets the currency mode and refreshes the cost, countdown,
 * prediction and recommendation displays, all of which read that mode. A one-pull or ten-pull
 * click checks item or currency costs and can buy missing summon coins first; it then commits a
 * request, and the reply in OnHeroLotteryRet starts the scene animation and hides the common
 * currency window. Scene callbacks then allow touch summoning, and once all heroes are out the
 * ten-pull list opens or the root UI is restored. Manager subscriptions last from init to destroy;
 * scene and troop-recommend subscriptions follow show and hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

// ReSharper disable InconsistentNaming
namespace CALTAVIA.Game
{
    public class GUIHeroLottery3D : GUIWindow
    {
        /// <summary>
        /// Navigation command for this window; OnRefresh applies its action.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdHeroLottery)
            {
            }

            /// <summary>
            /// Optional; when null, OnRefresh skips straight to the statistics, hint and tutorial
            /// steps.
            /// </summary>
            public ICmdAction<GUIHeroLottery3D> action;
        }

        public class CmdActionOpen : ICmdAction<GUIHeroLottery3D>
        {
            public LotteryCurrencyMode Mode;

            public void OnRefresh(GUIHeroLottery3D win)
            {
                // The mode must be set before the refresh calls below, because each of them reads
                // currency_model.
                win.currency_model = Mode;
                win.RefreshCost();
                win.RefreshCountdown();
                win.RefreshLotteryPrediction();
                win.OnRefreshHeroTroopRecommendIndicator();
            }
        }

        /// <summary>
        /// Buys the summon-coin shortfall through a hidden shop item, then summons once the
        /// purchase task finishes. For example, a cost of 10 with 3 coins held gives lack 7, so 7
        /// are bought. If the cost check fails it returns without calling onFinish, so no summon
        /// happens.
        /// </summary>
        private static void IgnoreBuySummonCoinAndDoSummon(ConfCost cost, Action<NetworkTask> onFinish)
        {
            var lack = cost.cost_count - Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN);
            var shopHideCfg = Config.Get<ConfShopHideItems>(Config.currencyconst.summon_coin_hide_shop_id);
            var costList = ShopMan.GetShopItemReallllllCosts(shopHideCfg.id);
            // The shortfall is passed as the purchase quantity so the check multiplies the
            // per-unit shop cost; with no shortfall the summon runs directly.
            if (lack <= 0)
            {
                // The callers' NetworkTask overloads ignore the argument, so null is enough to run
                // the summon directly.
                onFinish(null);
                return;
            }
            if (!CostOrConditionCheckTool.CheckCostAndCondition(costList.ToArray(), true, Convert.ToInt32(lack)))
                return;
            //注意不需要显示 Task
            var task = Bean<ShopMan>.Instance.BuyShopItemWithoutCommitAndForbidTrackerDisplay(
                (int)shopHideCfg.type, shopHideCfg.id, Convert.ToInt32(lack));

            // The callback is attached before the commit, so the summon follows completion of the
            // purchase.
            task.OnFinish(onFinish);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Currency bar command for this screen: money-and-cash layout when the summon coin is
        /// masked, summon-coin layout otherwise. HideUIWindows hides it by this command id during
        /// the animation.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdHeroLotteryCommonCurrency)
            {
                if (Bean<ModuleMan>.Instance.SummonCoinIsMask)
                    info = GUICommonCurrency.LayoutMoneyAndCash;
                else
                    info = GUICommonCurrency.LayoutSummonCoin;
            }
        }

        public override bool HideCurrentSceneLight()
        {
            return true;
        }

        /// <summary>
        /// View setup runs before the handlers are attached.
        /// </summary>
        protected override void OnInit()
        {
            InitView();
            InitEventHandlers();
        }

        private void InitView()
        {
            harmoniousLabel.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.TotalChatSymbolList);
            // Both cost icons show only their main cost.
            cost_once.Params.OnlyMain = true;
            cost_multiple.Params.OnlyMain = true;
        }

        /// <summary>
        /// The label is shown only when the helper returns true; its text is set either way.
        /// </summary>
        private void RefreshLotteryPrediction()
        {
            string desc;
            var helper = new LotteryMoreWillGetHelper(currency_model);
            lottery_more_will_get.SetActiveEx(helper.GetHeroLotteryMoreWillGetDesc(out desc));
            lottery_more_will_get.SetTextEx(desc);
            if (currency_model == LotteryCurrencyMode.CASH_LOTTERY)
            {
                LogMan.Log(desc);
            }
        }

        /// <summary>
        /// The button needs cash mode and an unlocked module. The hint shows 1 when a reward can be
        /// collected and 0 otherwise, and is left alone while the module is locked.
        /// </summary>
        private void OnRefreshHeroTroopRecommendIndicator()
        {
            btnTroopRecommend.SetActiveEx(currency_model == LotteryCurrencyMode.CASH_LOTTERY &&
            Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TROOP_RECOMMEND));

            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TROOP_RECOMMEND))
            {
                troopRecommendHint.SetNumEx(Bean<DungeonMan>.Instance.HasTroopRecommendRewardCanGot() ? 1 : 0);
            }
            
        }

        private void InitEventHandlers()
        {
            // Paired with MessengerOperator(false) in OnBeforeDestroy, so these subscriptions
            // survive hide/show cycles.
            MessengerOperator(true);
            btnPreview.OnClick(OnClickPreview);
            btnOnce.OnClick(OnClickX1);
            btnMultiple.OnClick(OnClickX10);
            btnSkip.OnClick(OnSkipAnim);
            btnAuto.OnClick(OnAutoSummon);
            touchCollider.OnClick(OnSummonHero);
            touchCollider.OnDrag(OnDragOperation);
            touchCollider.OnRelease(OnReleaseOperation);
            heroInfoCollider.OnClick(OnShowHeroInfo);
            btnTroopRecommend.OnClick(OnOpenTroopTecommend);
        }

        private void OnOpenTroopTecommend()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroTroopRecommend.Cmd(CmdID.CmdHeroTroopRecommendInHeroLottery));
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            HeroLotteryScene.PreloadBeforeShow(operations);
        }

        /// <summary>
        /// Resets per-show state; touch summoning stays off until the scene reports its animation
        /// finished.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            Bean<HeroMan>.Instance.OnHeroTroopRecommendGetRewardChanged += OnRefreshHeroTroopRecommendIndicator;
            skipAnimToggle = false;
            //3D 场景
            if (HeroLotteryScene.Instance == null) HeroLotteryScene.LoadScene(this);
            if (HeroLotteryScene.Instance != null)
            {
                HeroLotteryScene.Instance.OnAnimationFinished += OnAnimationFinished;
                HeroLotteryScene.Instance.OnSummonAllHeroes += OnSummonAllHeroes;
                HeroLotteryScene.Instance.OnFocusHero += OnFocusHero;
                HeroLotteryScene.Instance.OnLostHeroFocus += OnLostHeroFocus;
                HeroLotteryScene.Instance.ShowLottery();
                Unique.Audio.AudioEngine.StopAll(gameObject);
                Unique.Audio.AudioEngine.PostEvent("Play_UI_chilunzhuandong", gameObject);
            }
            else
            {
                LogMan.Warning("进入英雄召唤界面时3D场景还未加载");
            }
            //UI
            rootUI.SetActiveEx(true);
            continueLabel.SetActiveEx(false);
            nameGameObject.SetActiveEx(false);
            btnSkip.SetActiveEx(false);
            btnAuto.SetActiveEx(false);
            skipToggle.SetActiveEx(false);
            harmoniousLabel.SetActiveEx(false);
            // Cleared here so taps on the collider do nothing until OnAnimationFinished.
            canSummon = false;
        }

        /// <summary>
        /// Removes the same four scene handlers OnShow added and releases the scene.
        /// </summary>
        protected override void OnHide()
        {
            Bean<HeroMan>.Instance.OnHeroTroopRecommendGetRewardChanged -= OnRefreshHeroTroopRecommendIndicator;
            if (HeroLotteryScene.Instance != null)
            {
                HeroLotteryScene.Instance.OnAnimationFinished -= OnAnimationFinished;
                HeroLotteryScene.Instance.OnSummonAllHeroes -= OnSummonAllHeroes;
                HeroLotteryScene.Instance.OnFocusHero -= OnFocusHero;
                HeroLotteryScene.Instance.OnLostHeroFocus -= OnLostHeroFocus;
                HeroLotteryScene.Instance.Release();
            }
            else
            {
                LogMan.Warning("英雄召唤关闭时3D场景早已卸载");
            }

            // Brings back any currency window hidden mid-animation, so closing during a summon
            // does not leave it hidden.
            RestoreUIWindows();
            base.OnHide();
        }

        public override void OnClickLockBack()
        {
            // While a summon result is playing (hidden windows present) and auto-skip is off, back
            // tries to skip the animation instead of closing the window.
            if (!skipAnimToggle && hiddenWindows.Count > 0)
                OnSkipAnim();
            else
                FinishParent();
        }

        private void OnLostHeroFocus()
        {
            nameGameObject.SetActiveEx(false);
        }

        /// <summary>
        /// An unknown config id leaves the name panel as it was.
        /// </summary>
        private void OnFocusHero(int cfgId)
        {
            var heroConf = Config.Get<ConfHero>(cfgId);
            if (heroConf != null)
            {
                nameLabel.SetTextEx(heroConf.NameWithColor);
                nameGameObject.SetActiveEx(true);
            }
        }

        /// <summary>
        /// Called when every hero is out. It reloads the saved skip setting into the toggle, then
        /// either opens the ten-pull list or shows the single-pull bonus. Both paths use result and
        /// harmoniousBonus, which OnHeroLotteryRet stored.
        /// </summary>
        private void OnSummonAllHeroes()
        {
            btnSkip.SetActiveEx(false);
            btnAuto.SetActiveEx(false);
            if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                skipAnimToggle = Bean<SettingsMan>.Instance.dataSaveLocal.skipHeroLotteryAnim;
            }
            skipToggle.value = skipAnimToggle;
            skipToggle.SetActiveEx(true);
            harmoniousLabel.SetActiveEx(false);
            RestoreUIWindows();
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("LotterySummonOver");
            if (result.mode == TaskHeroLottery.LotteryMode.X10)
            {
                //展示10连抽结果
                rootUI.SetActiveEx(false);
                var action = new GUIHeroLotteryResultList.CmdActionOpenResultList()
                {
                    mode = result.mode,
                    heroes = result.result.heros,
                    bonus = harmoniousBonus,
                };
                Bean<UIMan>.Instance.NavigateShow(new GUIHeroLotteryResultList.Cmd
                {
                    action = action
                }, new UINodeEventListener()
                {
                    onNodeFinish = (e) => RestoreRootUI()
                });
            }
            else
            {
                if (harmoniousBonus != null)
                {
                    harmoniousLabel.SetActiveEx(true);
                    harmoniousLabel.SetTextEx(Locale.L("ui.hero.lottery.reward.get", ItemMan.BonusToString(harmoniousBonus.bonus_type, harmoniousBonus.bonus_count, harmoniousBonus.bonus_id)));
                }
                RestoreRootUI();
            }
        }

        /// <summary>
        /// Refreshes every display, since a summon can change free status, costs, countdown and
        /// statistics.
        /// </summary>
        private void RestoreRootUI()
        {
            RefreshCost();
            RefreshCountdown();
            RefreshLotteryPrediction();
            OnRefreshHeroTroopRecommendIndicator();
            var hint = Bean<HeroLotteryMan>.Instance.GetLotteryHint(currency_model);
            // Shown whenever the hint isn't the empty string.
            hintGameObject.SetActiveEx(hint != string.Empty);
            hintLabel.SetTextEx(hint);
            rootUI.SetActiveEx(true);
        }

        /// <summary>
        /// Enables touch summoning, then asks the scene to summon automatically.
        /// </summary>
        private void OnAnimationFinished()
        {
            canSummon = true;
            btnSkip.SetActiveEx(false);
            btnAuto.SetActiveEx(false);
            if (HeroLotteryScene.Instance != null)
            {
                HeroLotteryScene.Instance.AutoSummonHeroes();
            }
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("LotteryAnimOver");
        }

        protected override void OnBeforeDestroy()
        {
            MessengerOperator(false);
        }


        private void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                Bean<HeroLotteryMan>.Instance.OnFreeLotteryStatusChanged += OnFreeLotteryStatusChanged;
                Bean<HeroLotteryMan>.Instance.OnHeroLotteryRet += OnHeroLotteryRet;
                EventDelegate.Add(skipToggle.onChange, OnClickSkipToggle);
            }
            else
            {
                Bean<HeroLotteryMan>.Instance.OnFreeLotteryStatusChanged -= OnFreeLotteryStatusChanged;
                Bean<HeroLotteryMan>.Instance.OnHeroLotteryRet -= OnHeroLotteryRet;
                EventDelegate.Remove(skipToggle.onChange, OnClickSkipToggle);
            }
        }

        private void OnFreeLotteryStatusChanged(LotteryCurrencyMode cm)
        {
            // Ignores status changes for other currency modes.
            if (cm == currency_model)
            {
                RefreshCountdown();
            }
        }

        /// <summary>
        /// Handles the server reply. It returns before storing anything if the scene is gone.
        /// Otherwise it plays the heroes, skips at once when auto-skip is on, and picks the audio
        /// by hero count: one hero versus any other count. It hides the UI and keeps the result and
        /// bonus for OnSummonAllHeroes.
        /// </summary>
        private void OnHeroLotteryRet(TaskHeroLottery.Result r, ConfBonus bonus)
        {
            if (HeroLotteryScene.Instance == null)
                return;

            HeroLotteryScene.Instance.Play(r.result.heros);
            if (skipAnimToggle)
            {
                OnSkipAnim();
            }
            else
            {
                //加载scene音效
                if (r.result.heros.Count == 1)
                {
                    Unique.Audio.AudioEngine.StopAll(gameObject);
                    Unique.Audio.AudioEngine.PostEvent("Play_UI_danchou", gameObject);
                }
                else
                {
                    Unique.Audio.AudioEngine.StopAll(gameObject);
                    Unique.Audio.AudioEngine.PostEvent("Play_UI_10chou", gameObject);
                }
                btnSkip.SetActiveEx(true);

            }
            nameGameObject.SetActiveEx(false);
            btnAuto.SetActiveEx(false);
            rootUI.SetActiveEx(false);
            // Adds one handle per reply; RestoreUIWindows disposes all of them.
            HideUIWindows();
            result = r;
            harmoniousBonus = bonus;
        }

        private void OnClickPreview()
        {
            var action = new GUIHeroLotteryIllustrate.Cmd(CmdID.CmdHeroLotteryIllustrate, currency_model);
            Bean<UIMan>.Instance.NavigateShow(action);
        }

        /// <summary>
        /// Mirrors the saved skip setting. OnShow sets it to false, and it stays false until the
        /// toggle changes or OnSummonAllHeroes reloads it.
        /// </summary>
        private bool skipAnimToggle = false;

        /// <summary>
        /// Takes the item path when the pull isn't free and an item cost exists, and either the
        /// mode is dark matter or one pull's worth of items is held. Dark matter therefore goes
        /// through the item check even when short. Otherwise it takes the currency path, with or
        /// without the ignore-buy setting. A failed check returns; a passed check, or a free pull,
        /// falls through to DoOnceCommit.
        /// </summary>
        private void OnClickX1()
        {
            var isFree = Bean<HeroLotteryMan>.Instance.IsLotteryOnceFree(currency_model);
            var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currency_model);
            if (!isFree && conf.LotteryCostOnceItem != null && (currency_model == LotteryCurrencyMode.DARK_MATTER_LOTTERY || Bean<ItemMan>.Instance.CheckCostEnough(conf.LotteryCostOnceItem, 1)))
            {
                if (!CostOrConditionCheckTool.CheckCostAndCondition(conf.LotteryCostOnceItem, true))
                    return;
            }
            else if (!isFree && conf.LotteryCostOnceCurrency != null)
            {
                if (!Config.currencyconst.showIgnoreBuySummonCoinToggle)
                {
                    // DoOnceCommit is handed to the check as its continuation.
                    if (!CostOrConditionCheckTool.CheckCostAndCondition(conf.LotteryCostOnceCurrency, DoOnceCommit))
                        return;
                }
                else
                {
                    // With the ignore-buy setting on and a summon-coin cost, the shortfall is
                    // bought without the usual check, and the summon runs from the purchase
                    // callback.
                    if (Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInHeroLottery && conf.LotteryCostOnceCurrency.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                    {
                        IgnoreBuySummonCoinAndDoSummon(conf.LotteryCostOnceCurrency, DoOnceCommit);
                        return;
                    }

                    if (!CostOrConditionCheckTool.CheckCostAndCondition(conf.LotteryCostOnceCurrency,
                            DoOnceCommit, Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInHeroLottery,
                            Bean<GemLotteryMan>.Instance.applyIgnoreSummonCoinBuy))
                        return;
                }
            }

            DoOnceCommit();
        }

        /// <summary>
        /// Adapts DoOnceCommit to Action&lt;NetworkTask&gt; callbacks; the task is ignored.
        /// </summary>
        private void DoOnceCommit(NetworkTask t)
        {
            DoOnceCommit();
        }

        private void DoOnceCommit()
        {
            // Commits only when the hero package check passes.
            if (!ItemTool.CheckHeroPackageIsFull(true, new[] { CmdID.CmdHeroLotteryFacade }, 15))
            {
                // Touch is disabled and old scene data cleared before the request, so the previous
                // heroes cannot be tapped while waiting.
                canSummon = false;
                HeroLotteryScene.Instance.ClearData();
                // Free and half-price status are read again here because a purchase may have run
                // since the click.
                var isFree = Bean<HeroLotteryMan>.Instance.IsLotteryOnceFree(currency_model);
                var isHalf = Bean<HeroLotteryMan>.Instance.IsLotteryOnceHalfPrice(currency_model);
                Bean<HeroLotteryMan>.Instance.CommitHeroLotteryOnce(currency_model, isFree, isHalf);
            }
        }

        /// <summary>
        /// Same cost flow as OnClickX1 for the multiple pull, without the free-pull test.
        /// </summary>
        private void OnClickX10()
        {
            var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currency_model);
            if (conf.LotteryCostMultipleItem != null && (currency_model == LotteryCurrencyMode.DARK_MATTER_LOTTERY || Bean<ItemMan>.Instance.CheckCostEnough(conf.LotteryCostMultipleItem, 1)))
            {
                if (!CostOrConditionCheckTool.CheckCostAndCondition(conf.LotteryCostMultipleItem, true))
                    return;
            }
            else if (conf.LotteryCostMultipleCurrency != null)
            {
                if (!Config.currencyconst.showIgnoreBuySummonCoinToggle)
                {
                    if (!CostOrConditionCheckTool.CheckCostAndCondition(conf.LotteryCostMultipleCurrency, DoTenthCommit))
                        return;
                }
                else
                {
                    if (Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInHeroLottery && conf.LotteryCostMultipleCurrency.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                    {
                        IgnoreBuySummonCoinAndDoSummon(conf.LotteryCostMultipleCurrency, DoTenthCommit);
                        return;
                    }

                    if (!CostOrConditionCheckTool.CheckCostAndCondition(conf.LotteryCostMultipleCurrency,
                            DoTenthCommit, Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInHeroLottery,
                            Bean<GemLotteryMan>.Instance.applyIgnoreSummonCoinBuy))
                        return;
                }
            }

            // The same package check and commit as DoTenthCommit.
            if (!ItemTool.CheckHeroPackageIsFull(true, new[] { CmdID.CmdHeroLotteryFacade }, 15))
            {
                canSummon = false;
                HeroLotteryScene.Instance.ClearData();
                Bean<HeroLotteryMan>.Instance.CommitHeroLotteryMultipleTimes(currency_model);
            }
        }

        private void DoTenthCommit()
        {
            if (!ItemTool.CheckHeroPackageIsFull(true, new[] { CmdID.CmdHeroLotteryFacade }, 15))
            {
                canSummon = false;
                HeroLotteryScene.Instance.ClearData();
                Bean<HeroLotteryMan>.Instance.CommitHeroLotteryMultipleTimes(currency_model);
            }
        }

        /// <summary>
        /// Adapts DoTenthCommit to Action&lt;NetworkTask&gt; callbacks; the task is ignored.
        /// </summary>
        private void DoTenthCommit(NetworkTask t)
        {
            DoTenthCommit();
        }

        private void OnSkipAnim()
        {
            // Does nothing while the scene reports it can't skip, so the skip button stays
            // visible.
            if (HeroLotteryScene.Instance.CanSkip())
            {
                btnSkip.SetActiveEx(false);
                Unique.Audio.AudioEngine.StopAll(gameObject);
                HeroLotteryScene.Instance.Skip();
            }
        }

        private void OnAutoSummon()
        {
            HeroLotteryScene.Instance.AutoSummonHeroes();
            btnAuto.SetActiveEx(false);
        }

        /// <summary>
        /// Tap, drag and release all go to the scene only after OnAnimationFinished sets canSummon;
        /// only the horizontal drag distance is passed.
        /// </summary>
        private void OnSummonHero()
        {
            if (canSummon)
                HeroLotteryScene.Instance.SummonHero();
        }

        private void OnDragOperation(Vector2 obj)
        {
            if (canSummon)
            {
                HeroLotteryScene.Instance.Drag(obj.x);
            }
        }

        private void OnReleaseOperation()
        {
            if (canSummon)
            {
                HeroLotteryScene.Instance.ReleaseDrag();
            }
        }

        private void OnShowHeroInfo()
        {
            HeroLotteryScene.Instance.ShowHeroInfo();
        }

        /// <summary>
        /// Keeps the field in sync with the toggle and saves the setting locally when settings are
        /// loaded.
        /// </summary>
        private void OnClickSkipToggle()
        {
            skipAnimToggle = skipToggle.value;
            if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.skipHeroLotteryAnim = skipAnimToggle;
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        private void RefreshCost()
        {
            // The half-price badge appears only when the single pull isn't already free.
            halfObj.SetActiveEx((!Bean<HeroLotteryMan>.Instance.IsLotteryOnceFree(currency_model)) && Bean<HeroLotteryMan>.Instance.IsLotteryOnceHalfPrice(currency_model));
            discountObj.SetActiveEx(Bean<HeroLotteryMan>.Instance.HasLotteryMultipleDiscount(currency_model));
            HeroLotteryTool.RefreshCost(currency_model, costIcon);
            HeroLotteryTool.RefreshCostOnce(currency_model, cost_once);
            HeroLotteryTool.RefreshCostMultiple(currency_model, cost_multiple);
        }

        private void RefreshCountdown()
        {
            HeroLotteryTool.RefreshCountdown(currency_model, cost_once, countdown_label, freeObj, countdownObj);
        }

        /// <summary>
        /// Returns early, with no refresh at all, when no Cmd is attached. IsFirst is true only in
        /// cash mode with statistics present and a whole count of 0.
        /// </summary>
        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;
            if (cmd.action != null)
                cmd.action.OnRefresh(this);
            var other = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(currency_model);
            HeroLotteryScene.Instance.IsFirst = currency_model == LotteryCurrencyMode.CASH_LOTTERY &&
                                                other != null &&
                                                other.hero_lottery_whole_count == 0;
            var hint = Bean<HeroLotteryMan>.Instance.GetLotteryHint(currency_model);
            hintGameObject.SetActiveEx(hint != string.Empty);
            hintLabel.SetTextEx(hint);
            // 进入召唤英雄界面3s后触发时间说明引导
            Bean<TimeMan>.Instance.AddWaitTimeAction(3, () =>
			{
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelLottery3DShow");
            });
        }

        /// <summary>
        /// Handles from temporary hides; disposing a handle restores that window.
        /// </summary>
        private List<IDisposable> hiddenWindows = new List<IDisposable>();

        private void HideUIWindows()
        {
            hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdHeroLotteryCommonCurrency));
        }

        private void RestoreUIWindows()
        {
            // Disposes every handle, then clears the list, so a second call does nothing.
            for (var i = 0; i < hiddenWindows.Count; ++i)
            {
                hiddenWindows[i].Dispose();
            }
            hiddenWindows.Clear();
        }

        /// <summary>
        /// Tutorial lookup from alias to object; an unknown alias returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickLotteryOnce")
            {
                return btnOnce;
            }
            else if (buttonAlias == "ClickBall")
            {
                return tutorialBallArea;
            }
            else if (buttonAlias == "WholeUI")
			{
                return gameObject;
            }
            return null;
        }

        /// <summary>
        /// Tutorial steps run the same handlers as real clicks, so the cost checks and canSummon
        /// gating still apply. WholeUI has no action.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickLotteryOnce")
            {
                OnClickX1();
            }
            else if (buttonAlias == "ClickBall")
            {
                OnSummonHero();
            }
        }

        /// <summary>
        /// Hidden while a summon plays or the ten-pull list is open.
        /// </summary>
        public GameObject rootUI;

        public GameObject btnPreview;

        public GameObject btnSkip;
        public GameObject btnAuto;

        /// <summary>
        /// OnlyMain is set in InitView; also the target of the countdown refresh.
        /// </summary>
        public UIUnifiedIcon cost_once;
        public GameObject freeObj;
        public GameObject countdownObj;
        public GUICountdownLabel countdown_label;
        public GameObject btnOnce;

        public UIUnifiedIcon cost_multiple;
        public GameObject btnMultiple;
        public UILabel lottery_more_will_get;

        /// <summary>
        /// Receives tap, drag and release, which are passed to the scene while canSummon is true.
        /// </summary>
        public Collider touchCollider;

        public GameObject tutorialBallArea;

        //角色名
        public GameObject nameGameObject;

        public UILabel nameLabel;

        public Collider heroInfoCollider;

        public UILabel continueLabel;

        /// <summary>
        /// Hidden until all heroes are summoned; its change event saves skipHeroLotteryAnim.
        /// </summary>
        public UIToggle skipToggle;

        public UIUnifiedIcon costIcon;
        public GameObject halfObj;
        public GameObject discountObj;
        public GameObject hintGameObject;
        public Collider btnTroopRecommend;
        public UINewIndicator troopRecommendHint;
        public UILabel hintLabel;
        /// <summary>
        /// Shows the single-pull bonus text, with emoticon symbols set up in InitView.
        /// </summary>
        public UIEmoticonLabel harmoniousLabel;
        /// <summary>
        /// Set only by CmdActionOpen; every refresh and commit reads it.
        /// </summary>
        private LotteryCurrencyMode currency_model;
        /// <summary>
        /// True from OnAnimationFinished until OnShow or the next commit.
        /// </summary>
        private bool canSummon;
        /// <summary>
        /// Last server reply, read by OnSummonAllHeroes to choose the ten-pull or single-pull path.
        /// </summary>
        private TaskHeroLottery.Result result;
        /// <summary>
        /// Bonus from the last reply; null means no bonus label is shown.
        /// </summary>
        private ConfBonus harmoniousBonus;
    }
}
