/*
 * Drives a gem exchange panel. It lists exchangeable gems, lets the player pick one as the
 * exchange candidate, shows that candidate with a shine effect and its cost, and commits the
 * exchange. The chosen gem's uuid lives in the parent GUIGemCompose's command, where 0 means
 * nothing is selected, so OnInit must run before OnShow or any handler. OnShow subscribes to the
 * exchange-success event once, and OnHide unsubscribes and destroys the effects. On success, an
 * optional two-phase effect plays under a UI lock, timed by exchangeTime1st and exchangeTime2nd.
 * ShowResult then opens the award view and swaps the new gem into the list and the slot.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIGemExchangePanel : GUIView
	{
		/// <summary>
		/// Static, so the filter persists across panel instances and reopenings; true hides
		/// equipped gems from the list.
		/// </summary>
		private static bool showIdleOnly = true;
		/// <summary>
		/// Shown as the cost when no candidate is selected or its qualification has no config.
		/// </summary>
		private static readonly ConfCost zero = new ConfCost()
		{
			cost_type = EGoodsType.GOODS_CASH,
			cost_count = 0
		};

		public UIUnifiedIcon cost;
		public UIList candidateList;
		public UILabel exchangeTips;
		public UIToggle togShowIdleOnly;
		public GameObject btnExchange;
		public UIUnifiedIcon targetSlot;
		/// <summary>
		/// Seconds the first exchange effect plays before the second is loaded; exchangeTime2nd is
		/// how long the second plays before the result shows.
		/// </summary>
		public float exchangeTime1st = 1.6f;
		public float exchangeTime2nd = 0.4f;

		private GUIGemCompose parent;
		private CALTAVIA.Unity.ListProvider provider = new CALTAVIA.Unity.ListProvider ();
		/// <summary>
		/// Keeps the success handler from being added twice when OnShow runs again without an
		/// OnHide in between.
		/// </summary>
		private bool initEvent = false;
		/// <summary>
		/// Clone of the candidate's shine effect, parented to targetSlot and replaced each time a
		/// selected gem is refreshed into the slot.
		/// </summary>
		private GameObject keepShineEff = null;
		/// <summary>
		/// The exchange effect phase now playing; each phase destroys the previous one, so at most
		/// one is held here.
		/// </summary>
		private GameObject exchangeEffPhase = null;

		/// <summary>
		/// Reads through parent, so it fails until OnInit has set parent.
		/// </summary>
		private GUIGemCompose.Cmd Command
		{
			get { return parent.Command; }
		}

		public void OnInit(GUIGemCompose parent)
		{
			UIEventUtils.OnAccessLimitedClick (this.btnExchange, ModuleName.MODULE_NAME_GEM_EXCHANGE, OnExchangeClicked);
			UIEventUtils.OnClick (this.togShowIdleOnly, OnIdleToggleClicked);
			this.parent = parent;
		}

		public void OnShow ()
		{
			// Logs and bails out without building the list if OnInit was never called or the
			// parent has no command.
			if (parent == null || Command == null)
			{
				LogMan.Crash ("窗口的cmd为空，请程序检查下bug");
				return;
			}

			// 从左侧进行宝石选中的时候，那些处于已经装备状态的宝石恢复显示
			if (Command.exchangeCandidate > 0)
			{
				DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem (Command.exchangeCandidate);
				if (gem != null)
				{
					// An equipped candidate switches the filter off so the gem stays visible in
					// the list, and the static flag keeps it off afterwards.
					if (gem.IsEquiped ())
						showIdleOnly = false;
				}
			}
			this.togShowIdleOnly.value = showIdleOnly;
			this.RefreshAllCandidate (true);

			// 重新回到exchange界面时，保持之前一次选中宝石的位置
			if (Command.exchangeCandidate > 0)
			{
				// Falls back to index 0 when the candidate is not found in the provider.
				int index = 0;
				for (int i = 0, count = provider.Count; i < count; ++i)
				{
					UIGemComposeListItem.ItemData itemData = provider [i] as UIGemComposeListItem.ItemData;
					if (itemData.gem.uuid == Command.exchangeCandidate)
					{
						index = i;
						break;
					}
				}
					
				candidateList.ScrollToIndex (index);
			}

			RefreshTargetSlot ();
			RefreshCost ();

			if (!initEvent)
			{
				initEvent = true;
				Bean<ItemGemMan>.Instance.OnGemExchangeSuccess += this.OnGemExchangeSuccess;
			}
		}

		public void OnHide ()
		{
			// Clearing the flag lets the next OnShow subscribe again.
			initEvent = false;
			Bean<ItemGemMan>.Instance.OnGemExchangeSuccess -= this.OnGemExchangeSuccess;

			if (keepShineEff)
			{
				GameObjectUtil.Destroy (keepShineEff);
				keepShineEff = null;
			}

			if (exchangeEffPhase)
			{
				GameObjectUtil.Destroy (exchangeEffPhase);
				exchangeEffPhase = null;
			}
		}

		private void OnExchangeClicked()
		{
			// Does nothing when no candidate is selected or its gem no longer exists.
			if (Command.exchangeCandidate != 0)
			{
				DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem (Command.exchangeCandidate);
				if (gem != null)
				{
					// An equipped gem needs the player's confirmation, since it is first taken off
					// its hero.
					if (gem.IsEquiped ())
					{
						string sure = Locale.L ("ui.common.button.sure");
						string cancel = Locale.L ("ui.common.button.cancel");
						string content = Locale.L ("gem.exchange.equiped.gem");
						Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI (string.Empty, content, sure, cancel, OnConfirmExchangeEquipedGem);
					}
					else
					{
						Bean<ItemGemMan>.Instance.CommitGemExchange (Command.exchangeCandidate);
					}
				}
			}
		}

		private void OnConfirmExchangeEquipedGem(bool yes)
		{
			if (yes)
			{
				DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem (Command.exchangeCandidate);
				if (gem != null)
				{
					DataHero hero = gem.GetEquipedHero ();
					int putOffIndex = Bean<ItemGemMan>.Instance.GetEquippedGemPos (gem.uuid);
					// The put-off is committed before the exchange, so the gem is unequipped when
					// it is exchanged.
					Bean<ItemGemMan>.Instance.CommitPutOffGem (gem.uuid, putOffIndex, hero.uuid);
					Bean<ItemGemMan>.Instance.CommitGemExchange (gem.uuid);
				}
			}
		}

		private void OnGemExchangeSuccess(TaskGemExchange.Result r)
		{
			// The new gem is found by the uuid in the result, and its qualification picks the
			// effect config.
			DataItemGem newGem = Bean<ItemGemMan>.Instance.GetDataItemGem (r.newGemUuid);
			if (newGem != null)
			{
				ConfGemComposeEffect effConf = Config.itemgemconst.GetComposeEffect (newGem.Qualification);
				// With no phase-one effect path, the result shows at once with no lock. Otherwise
				// the UI stays locked under the key gem_exchange_anim until ShowResult releases
				// it.
				if (effConf != null && !string.IsNullOrEmpty (effConf.exchange_effect_phase1))
				{
					Bean<UIMan>.Instance.SetUILocked (true, "gem_exchange_anim");
					Load1stPhaseEff (effConf, newGem);
				}
				else
				{
					ShowResult (newGem);
				}
			}
			else
			{
				LogMan.Crash("生成的宝石找不到,@李明");
			}

		}

		private void Load1stPhaseEff(ConfGemComposeEffect effConf, DataItemGem gem)
		{
			// Each failure path, whether the load or the clone fails, falls through to ShowResult,
			// so the lock is released even without an effect.
			ResourceManAsync.Instance.LoadMainAndDepend (effConf.exchange_effect_phase1, (Object o) =>
				{
					if (o != null)
					{
						exchangeEffPhase = ResourceManAsync.Instance.CloneLoadedWithReference (effConf.exchange_effect_phase1);
						if (exchangeEffPhase != null)
						{
							GameObjectUtil.SetParent(exchangeEffPhase, targetSlot.CacheTransform, false);
							// After exchangeTime1st seconds (1.6 by default), the second phase
							// replaces this one.
							Bean<TimeMan>.Instance.AddWaitTimeAction(exchangeTime1st, ()=>Load2ndPhaseEff(effConf, gem));
						}
						else
						{
							ShowResult (gem);
						}
					}
					else
					{
						ShowResult (gem);
					}
				});
		}

		private void Load2ndPhaseEff(ConfGemComposeEffect effConf, DataItemGem gem)
		{
			// Removes the phase-one effect before phase two loads.
			if (exchangeEffPhase != null)
			{
				GameObjectUtil.Destroy (exchangeEffPhase);
				exchangeEffPhase = null;
			}
			ResourceManAsync.Instance.LoadMainAndDepend (effConf.exchange_effect_phase2, (Object o) =>
				{
					if (o != null)
					{
						exchangeEffPhase = ResourceManAsync.Instance.CloneLoadedWithReference (effConf.exchange_effect_phase2);
						if (exchangeEffPhase != null)
						{
							GameObjectUtil.SetParent(exchangeEffPhase, targetSlot.CacheTransform, false);
							Bean<TimeMan>.Instance.AddWaitTimeAction(exchangeTime2nd, ()=>{
								ShowResult (gem);
							});
						}
						else
						{
							ShowResult (gem);
						}
					}
					else
					{
						ShowResult (gem);
					}
				});
		}

		private void ShowResult(DataItemGem gem)
		{
			// Clears the phase-two effect that is still playing when its timer ends.
			if (exchangeEffPhase)
			{
				GameObjectUtil.Destroy (exchangeEffPhase);
				exchangeEffPhase = null;
			}
			Bean<UIMan>.Instance.NavigateShow (new GUIGemLotteryResult.CmdAward () { gem = gem });

			// Uses the same key the lock was set with in OnGemExchangeSuccess.
			Bean<UIMan>.Instance.SetUILocked (false, "gem_exchange_anim");

			// Update the ui state
			long exchangeSrcGemId = Command.exchangeCandidate;
			for (int i = 0, count = provider.Count; i < count; ++i)
			{
				UIGemComposeListItem.ItemData itemData = provider [i] as UIGemComposeListItem.ItemData;
				if (itemData != null && exchangeSrcGemId == itemData.gem.uuid)
				{
					// 把背包里这个宝石替换成新的宝石
					itemData.gem = gem;

					candidateList.UpdateCurrentItems ();
					break;
				}
			}

			// Makes the new gem the candidate and refreshes the slot and the cost.
			this.SetCandidateSlot (gem);
		}

		// 获得所有宝石(宝石碎片除外)信息
		private void RefreshAllCandidate(bool resetScroll = false)
		{
			Dictionary<long, DataItem>.Enumerator enu = Bean<ItemGemMan>.Instance.GetGemEnumerator ();
			List <UIGemComposeListItem.ItemData> items = new List<UIGemComposeListItem.ItemData>();
			long exchangeSrcGemId = Command.exchangeCandidate;
			while (enu.MoveNext ())
			{
				DataItemGem gemItem = enu.Current.Value as DataItemGem;
				// Keeps only gems that are not exp providers and whose qualification allows
				// exchange; while showIdleOnly is set, equipped gems are dropped too.
				if (gemItem != null && !gemItem.IsExpProvider() && ItemGemMan.IsExchangeAble(gemItem.Qualification))
				{
					if (!showIdleOnly || !gemItem.IsEquiped ())
					{
						// choosen marks the entry matching the current candidate.
						items.Add(new UIGemComposeListItem.ItemData ()
							{
								choosen = (gemItem.uuid == exchangeSrcGemId),
								gem = gemItem,
								OnIconClick = OnGemIconClicked,
								OnSelect = OnCandidateItemClicked
							});
					}
				}
			}

			items.Sort (Sort);

			// The list control reads this provider, and OnShow searches the same sorted order for
			// the index passed to ScrollToIndex.
			provider.Set (items, null);
			this.candidateList.SetData (this.provider, resetScroll);
		}

		private int Sort(UIGemComposeListItem.ItemData left, UIGemComposeListItem.ItemData right)
		{
			return SortMan.SortGemPackage(left.gem, right.gem);
		}

		private void RefreshTargetSlot()
		{
			// A candidate of 0 or an unknown uuid gives null, which hides the slot.
			DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem (Command.exchangeCandidate);
			if (gem == null)
			{
				targetSlot.SetActiveEx(false);
				this.exchangeTips.SetTextEx(Locale.L ("gem.exchange.none.select"));
				this.keepShineEff.SetActiveEx(false);
			}
			else
			{
				int qualification = gem.Qualification;
				// The old shine is destroyed before the effect for the new qualification is
				// cloned.
				if (this.keepShineEff)
					GameObjectUtil.Destroy (this.keepShineEff);
				ConfGemComposeEffect conf = Config.itemgemconst.GetComposeEffect (qualification);
				if (conf != null)
				{
					this.keepShineEff = ResourceManAsync.Instance.CloneLoadedWithReference (conf.keep_shine_effect);
				}
	
				if (this.keepShineEff)
					GameObjectUtil.SetParent (this.keepShineEff, targetSlot.CacheTransform, false);
				
				targetSlot.SetActiveEx (true);
				targetSlot.Show (gem);
				targetSlot.SetName (gem.NameWithColor, UIUnifiedIcon.Kth._1);
				// Localization.
				this.exchangeTips.SetTextEx(
					Locale.L ("gem.exchange.tips",
						GemTool.GetComposeGemTypeNameFromQualification (gem.Qualification))
				);
			}
		}


		// 仅仅显示未装备的宝石checkbox事件
		private void OnIdleToggleClicked ()
		{
			showIdleOnly = !showIdleOnly;
			this.togShowIdleOnly.value = showIdleOnly;
			// This check runs on every toggle, in both directions, so an equipped candidate is
			// cleared even when the filter is being switched off.
			if (Command.exchangeCandidate > 0)
			{
				DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(Command.exchangeCandidate);
				if (gem != null && gem.IsEquiped ())
				{
					Command.exchangeCandidate = 0;
					this.SetCandidateSlot (null);
				}
			}
			this.RefreshAllCandidate (true);
		}

		private void OnCandidateItemClicked(UIGemComposeListItem item)
		{
			if (item != null)
			{
				UIGemComposeListItem.ItemData itemData = item.DataItem.data as UIGemComposeListItem.ItemData;
				if (itemData != null && itemData.gem != null)
				{
					// When the clicked item is marked choosen, it becomes the candidate and every
					// other entry is unmarked, so only one stays chosen; otherwise the candidate
					// is cleared.
					if (itemData.choosen)
					{
						this.SetCandidateSlot (itemData.gem);

						for (int i = 0, count = provider.Count; i < count; ++i)
						{
							UIGemComposeListItem.ItemData e = provider [i] as UIGemComposeListItem.ItemData;
							e.choosen = (e.gem.uuid == itemData.gem.uuid);
						}

						candidateList.UpdateCurrentItems ();
					}
					else
					{
						this.SetCandidateSlot (null);
					}
				}
			}
		}

		private void OnGemIconClicked(UIGemComposeListItem item)
		{
			if (item != null)
			{
				UIGemComposeListItem.ItemData itemData = item.DataItem.data as UIGemComposeListItem.ItemData;
				if (itemData != null && itemData.gem != null)
				{
					// Only opens the gem info view; the candidate stays as it was.
					GemTool.OpenGemInfoFromBag(itemData.gem.uuid);
				}
			}
		}

		private void SetCandidateSlot(DataItemGem gem)
		{
			// 0 stands for no candidate throughout the panel.
			if (gem != null)
				Command.exchangeCandidate = gem.uuid;
			else
				Command.exchangeCandidate = 0;
			
			this.RefreshTargetSlot ();
			this.RefreshCost ();
		}

		private void RefreshCost()
		{
			DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem (Command.exchangeCandidate);
			if (gem != null)
			{
				// The exchange cost comes from the qualification config of the candidate gem.
				ConfGemQualificationCfg conf = Config.Get<ConfGemQualificationCfg> (gem.Qualification);
				if (conf != null)
				{
					this.cost.ShowEx (conf.exchange_cost);
					return;
				}
			}

			this.cost.ShowEx(zero);
		}
	}
}
