/*
 * Lets the player pick a hero for either a troop slot or a potential slot, depending on which
 * command action opened the window. Each action switches the filter off, stores the slot index in
 * the model, sets SelectType_ and builds the matching list. The list builders create
 * HeroSelectData rows, sort them with a key-weighted comparator and hand them over through
 * SetHeroListData. When no rows remain, a recommendation panel with lottery, dungeon and shop
 * shortcuts is shown. Tutorial hooks find or press the commit button of the first eligible row.
 */
namespace CALTAVIA.Game
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIHeroSelectList : GUIWindow
	{
		#region SubTypes
		/// <summary>
		/// In potential mode, TroopIndex, AssistIndex and PotentialIndex are filled, and the
		/// comparator treats a non-negative value as membership. Troop mode leaves them at 0 and
		/// never reads them.
		/// </summary>
		public class HeroSelectData
		{
			public enum DataType
			{
				HeroTroop,
				HeroPotential
			}
			public DataHero Hero;
			public DataType Type;
			public int SelectedHeroIndex;
			public bool WillActiveDestiny;
			public int TroopIndex;	// GUIHeroSelectListItem中的重复逻辑收集到GUIHeroSelectList.FillHeroPotentialList
			public int AssistIndex;
			public int PotentialIndex;
		}
		#endregion

		#region Fields
		[Serializable]
		public class UINoHeroRecommend
		{
			public GameObject  panelSelf;
			public UILabel 	   labelNoHeroInfo;
			public UILabel 	   labelRecommendInfo;
			public UILabel     labelDungeon;
			public UILabel     labelShop;
			public UILabel     labelLottery;
			public Collider    buttonDungeon;
			public Collider    buttonShop;
			public Collider    buttonLottery;

			public void SetActive(bool state)
			{
				panelSelf.SetActiveEx(state);
			}

			public void Initialize()
			{
			
				InitLabel();
				AddEventHandler();
			}

			public void InitLabel()
			{

				// The lottery and dungeon captions use the localized name keys from their module
				// configs; the shop caption uses a fixed key.
				ConfAccess lotteryModuleCfg = Config.Get_E<ModuleName,ConfAccess>(ModuleName.MODULE_NAME_HERO_CALL_UP, false);

				ConfAccess dungeonModuleCfg = Config.Get_E<ModuleName,ConfAccess>(ModuleName.MODULE_NAME_DUNGEON, false);
		
				// 橙将自荐推荐抽卡
				labelNoHeroInfo.SetTextEx(	Locale.L("ui.hero.selectlist.nohero.info"));
				// 文本说明
				labelRecommendInfo.SetTextEx(	Locale.L("ui.hero.selectlist.recommend.info"));
				// 功能按钮字样
				
				labelLottery.SetTextEx(	    Locale.L(lotteryModuleCfg.name));
				labelDungeon.SetTextEx(	    Locale.L(dungeonModuleCfg.name));
				labelShop.SetTextEx(	    Locale.L("shopconst_3_desc"));
			}

			public void AddEventHandler()
			{
				UIEventUtils.OnAccessLimitedClick(buttonLottery,ModuleName.MODULE_NAME_HERO_CALL_UP , OnOpenHeroLottery);

				UIEventUtils.OnAccessLimitedClick(buttonDungeon,ModuleName.MODULE_NAME_DUNGEON, OnOpenDungeon);

				UIEventUtils.OnAccessLimitedClick(buttonShop, ModuleName.MODULE_SHOP_MYSTERIOUS ,OnOpenShop);
			}

			public void Dispose()
			{

				UIEventUtils.ResetOnClick(buttonLottery);
				UIEventUtils.ResetOnClick(buttonDungeon);
				UIEventUtils.ResetOnClick(buttonShop);
			}

			// 抽卡
			public void OnOpenHeroLottery()
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList, null, false);
				Bean<UIMan>.Instance.NavigateShow(new GUIHeroLotteryMain.Cmd() { }, null, true);
			}

			// 副本
			public void OnOpenDungeon()
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList, null, false);
				DungeonTool.OpenDungeonList(true);
			}

			// 商店
			public void OnOpenShop()
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList, null, false);
				ShopTool.OpenShop(ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS, 0);
			}
		}

		/// <summary>
		/// Reused by FillHeroList, which clears it and refills it with destiny hero config ids on
		/// every call.
		/// </summary>
		private List<int> DestinyHeroCfgIds_ = new List<int>(Config.heroconst.hero_count_per_troop);
		public UIList list;
		public UIToggle FilterButton;
		public UILabel FilterLabel;
		public Collider CloseButton;
		readonly HeroSelectListModel model = new HeroSelectListModel();
		readonly ListProvider provider = new ListProvider();

		public UINoHeroRecommend noHeroRecommend;
		#endregion

		#region window

		protected override void OnInit()
		{
			base.OnInit();
			
			InitEventHandler();
			
			noHeroRecommend.Initialize();
			FilterButton.value = true;
		
 
		}
		#endregion

		#region EventHandler
		private void InitEventHandler()
		{
			UIEventUtils.OnClick(CloseButton, OnClickClose);
			UIEventUtils.OnClick(FilterButton, OnClickFilter);
		}
		#endregion
		void OnClickClose()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroSelectList);
		}
		/// <summary>
		/// Rebuilds the list for the current mode so that the new FilterButton.value is applied.
		/// </summary>
		void OnClickFilter()
		{
			switch (SelectType_)
			{
				case HeroSelectData.DataType.HeroTroop:
					FillHeroList();
					break;
				case HeroSelectData.DataType.HeroPotential:
					FillHeroPotentialList();
					break;
			}
		}
		protected override void OnBeforeDestroy()
		{
			UIEventUtils.ResetOnClick(CloseButton);

			base.OnBeforeDestroy();
		}

		#region Methods
		/// <summary>
		/// Lists candidates for the potential slot at model.SelectedHeroIndex. With the filter on,
		/// heroes already in any potential slot are dropped, and the hero in the selected slot is
		/// never listed in either case. Each row records whether the hero's realCfgId is one of the
		/// slot's exclusive ids, and the hero's troop, assist and potential positions.
		/// </summary>
		public void FillHeroPotentialList()
		{
			var heroes = Bean<HeroMan>.Instance.GetSortedAll();
			int count = heroes.Count;
			
			List<HeroSelectData> candidates = new List<HeroSelectData>();

			int selectedIndex = model.SelectedHeroIndex;
			List<long> potentialUUIDs = Bean<HeroPotentialMan>.Instance.GetPotentialHeroUUIDs(true);
			List<int> destinyHeroCfgIds = Bean<HeroPotentialMan>.Instance.GetSlotExclusiveHeroIds(selectedIndex);
			bool filter = FilterButton.value;
			for (int i = 0; i < count; ++i)
			{
				DataHero h = heroes[i];
				int potentialIndex = potentialUUIDs.IndexOf(h.uuid);
				if (filter && potentialIndex >= 0)
					continue;
			
				bool isInSelectedSlot = h.uuid == potentialUUIDs[selectedIndex];
				if (!isInSelectedSlot)
				{
					candidates.Add(new HeroSelectData
					{
						Hero = h,
						Type = HeroSelectData.DataType.HeroPotential,
						SelectedHeroIndex = selectedIndex,
						WillActiveDestiny = destinyHeroCfgIds.Contains(h.realCfgId),
						TroopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(h),
						AssistIndex = Bean<HeroMan>.Instance.GetAssistHeroIndex(h),
						PotentialIndex = potentialIndex
					});
				}
			}
			
			candidates.Sort(SortHeroPotentialCandidates);
			SetHeroListData(candidates);
		}

		/// <summary>
		/// Lists candidates for troop slot model.SelectedHeroIndex. The main hero is never listed,
		/// and with the filter on no hero already in the troop is listed.
		/// </summary>
		public void FillHeroList()
		{
			var assists = Bean<HeroMan>.Instance.GetAssistsCache(true);
			var troops = Bean<HeroMan>.Instance.GetTroopCache(true);
			var heroes = Bean<HeroMan>.Instance.GetSortedAll();
			int count = heroes.Count;
			int assistCount = assists.Count;
			int troopCount = troops.Count;
			// cond gui
			List<HeroSelectData> candidates = new List<HeroSelectData>();

			bool filter = FilterButton.value;
			for (int i = 0; i < count; ++i)
			{
				DataHero h = heroes[i];

				// not show main hero
				// not show troop hero
				if (h.IsMainHero || filter && Bean<HeroMan>.Instance.IsInTroop(h))
					continue;

				// Matching is by cfgId, so several owned copies of one hero map to the same troop
				// or assist position.
				Predicate<DataHero> predicate = x => x != null && x.cfgId == h.cfgId;
				int assistIndex = assists.FindIndex(predicate);
				int troopIndex = troops.FindIndex(predicate);
				// If a copy is an assist, only that exact copy is listed. Otherwise, if a copy
				// fills the slot being replaced, only the other copies are listed. Otherwise the
				// hero is listed when no copy is in the troop, or when it is the copy there. For
				// example, with copies A and B, A in slot 1 and slot 1 selected, B is listed and A
				// is not.
				bool result = assistIndex >= 0 ? h.uuid == assists[assistIndex].uuid :
					   model.SelectedHeroIndex == troopIndex ? h.uuid != troops[troopIndex].uuid : // cond gui
					   troopIndex < 0 || h.uuid == troops[troopIndex].uuid;

				if (result)
				{
					candidates.Add(new HeroSelectData
					{
						Hero = h,
						Type = HeroSelectData.DataType.HeroTroop,
						SelectedHeroIndex = model.SelectedHeroIndex,
						WillActiveDestiny = false,
					});
				}
			}

			#region Destiny Hero Info
			DestinyHeroCfgIds_.Clear();
			// The selected slot is skipped, so the destiny link of the hero being replaced marks
			// no candidate; every assist's link still counts.
			for (int i = 0; i < troopCount; ++i)
			{
				if (i == model.SelectedHeroIndex)
					continue;

				DataHero troopHero = troops[i];
				if (troopHero != null && troopHero.HasDestiny)
					DestinyHeroCfgIds_.Add(troopHero.Conf.destiny_hero_id);
			}
			for (int i = 0; i < assistCount; ++i)
			{
				DataHero assistHero = assists[i];
				if (assistHero != null && assistHero.HasDestiny)
					DestinyHeroCfgIds_.Add(assistHero.Conf.destiny_hero_id);
			}
			if (DestinyHeroCfgIds_.Count > 0)
			{
				// add destiny heroes

				Predicate<HeroSelectData> predicate = x => DestinyHeroCfgIds_.Contains(x.Hero.cfgId);
				// Matching rows are flagged and moved to the front. The Sort that follows still
				// ranks troop membership above this flag.
				var candidates2 = candidates.FindAll(predicate);
				int count2 = candidates2.Count;
				if (count2 > 0)
				{
					for (int i = 0; i < count2; ++i)
					{
						HeroSelectData hero = candidates2[i];
						hero.WillActiveDestiny = true;
					}

					// (warning) remove destiny heroes then move them to head
					candidates.RemoveAll(predicate);
					candidates.InsertRange(0, candidates2);
				}

			}
			#endregion  Destiny Hero Info

			// Troop members come first, then destiny matches, then relation count, quality,
			// qualification, grade and level, all descending, then cfgId and uuid ascending.
			candidates.Sort(SortHeroTroopCandidates);
			SetHeroListData(candidates);
		}
		
		void SetHeroListData(List<HeroSelectData> heroes)
		{
			
			provider.Set(heroes, null);
			list.SetData(provider, true);

			bool showNoHeroInfo = heroes.Count <= 0;

			noHeroRecommend.SetActive(showNoHeroInfo);
		}

		protected override void OnRefresh()
		{
			// Without a Cmd nothing refreshes, not even the tutorial trigger; otherwise the Cmd's
			// action decides which list is built.
			Cmd command = GetCmd<Cmd>();
			if (command == null)
				return;

			var action = command.action;
			if (action != null)
				action.OnRefresh(this);

			Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroSelectListShow");
		}

		/// <summary>
		/// Each key's sign is shifted to its own bit and the terms are summed, so a higher key
		/// outweighs all lower ones combined: the lower terms total at most 5,594,112, below the
		/// troop term of 16,777,216. For example, lhs in the troop and rhs not gives -16,777,216
		/// plus at most 5,594,112. The result is negative, so lhs sorts first.
		/// </summary>
		int SortHeroTroopCandidates(HeroSelectData lhs, HeroSelectData rhs)
		{
			DataHero lho = lhs.Hero;
			DataHero rho = rhs.Hero;
			int lhIsInTroop = Bean<HeroMan>.Instance.IsInTroop(lhs.Hero) ? 1 : 0;   // cond gui
			int rhIsInTroop = Bean<HeroMan>.Instance.IsInTroop(rhs.Hero) ? 1 : 0;   // cond gui
			int lhIsDestiny = lhs.WillActiveDestiny ? 1 : 0;						// destiny hero info
			int rhIsDestiny = rhs.WillActiveDestiny ? 1 : 0;						// destiny hero info
			int lhRelationCount = Bean<HeroMan>.Instance.GetTroopRelationCountWillBeActive(lho);
			int rhRelationCount = Bean<HeroMan>.Instance.GetTroopRelationCountWillBeActive(rho);

			int result = 0;
			// 0. 出战 -- cond gui
			result += Math.Sign(rhIsInTroop - lhIsInTroop) << 24;
			// 0.5 预期激活缘分英雄 -- destiny hero info
			result += Math.Sign(rhIsDestiny - lhIsDestiny) << 22;
			// 1. 缘分数降序
			result += Math.Sign(rhRelationCount - lhRelationCount) << 20;
			// 2. 品质降序
			result += Math.Sign(rho.Quality - lho.Quality) << 18;
			// 3. 资质降序
			result += Math.Sign(rho.Qualification - lho.Qualification) << 16;
			// 4. 阶数降序
			result += Math.Sign(rho.grade - lho.grade) << 14;
			// 5. 等级降序
			result += Math.Sign(rho.level - lho.level) << 12;
			// 6. 英雄ID或者星级ID升序
			result += Math.Sign(lho.cfgId - rho.cfgId) << 11;
			// 7. UUID升序
			result += Math.Sign(lho.uuid - rho.uuid) << 10;
			
			return result;
		}

		/// <summary>
		/// Same weighting with potential-slot occupants first, then destiny matches, troop members
		/// and assists, then the shared stat keys. The two-bit gaps keep each key above all lower
		/// ones combined; an occupancy difference alone gives ±67,108,864.
		/// </summary>
		int SortHeroPotentialCandidates(HeroSelectData lhs, HeroSelectData rhs)
		{
			DataHero lho = lhs.Hero;
			DataHero rho = rhs.Hero;
			int lhIsDestiny = lhs.WillActiveDestiny ? 1 : 0;
			int rhIsDestiny = rhs.WillActiveDestiny ? 1 : 0;
			int lhIsPotential = lhs.PotentialIndex >= 0 ? 1 : 0;
			int rhIsPotential = rhs.PotentialIndex >= 0 ? 1 : 0;
			int lhIsInTroop = lhs.TroopIndex >= 0 ? 1 : 0;
			int rhIsInTroop = rhs.TroopIndex >= 0 ? 1 : 0;
			int lhIsAssist = lhs.AssistIndex >= 0 ? 1 : 0;
			int rhIsAssist = rhs.AssistIndex >= 0 ? 1 : 0;

			int result = 0;

			result += Math.Sign(rhIsPotential - lhIsPotential) << 26;
			result += Math.Sign(rhIsDestiny - lhIsDestiny) << 24;
			result += Math.Sign(rhIsInTroop - lhIsInTroop) << 22;
			result += Math.Sign(rhIsAssist - lhIsAssist) << 20;

			result += Math.Sign(rho.Quality - lho.Quality) << 18;
			result += Math.Sign(rho.Qualification - lho.Qualification) << 16;
			result += Math.Sign(rho.grade - lho.grade) << 14;
			result += Math.Sign(rho.level - lho.level) << 12;
			
			result += Math.Sign(lho.cfgId - rho.cfgId) << 11;

			result += Math.Sign(lho.uuid - rho.uuid) << 10;
			return result;
		}

		#endregion
	
		/// <summary>
		/// Returns the commit button of the first row that qualifies: any row in potential mode, or
		/// in troop mode a hero not yet in the troop. Rows without a live item are skipped, and
		/// null is returned when no row qualifies.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstTroopableButton")
			{
				ListProvider provider = list.GetData() as ListProvider;
				if (provider != null)
				{
					int count = provider.Count;
					for (int i=0; i<count; ++i)
					{
						HeroSelectData heroSelectData = provider[i] as HeroSelectData;
						if (heroSelectData != null)
						{
							if (SelectType_ == HeroSelectData.DataType.HeroTroop && !Bean<HeroMan>.Instance.IsInTroop(heroSelectData.Hero)
								|| SelectType_ == HeroSelectData.DataType.HeroPotential)
							{
								GUIHeroSelectListItem item = list.ItemAt(i) as GUIHeroSelectListItem;
								if (item != null)
								{
									return item.btnGetInTroop;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same search as GetButton but presses the first matching item's commit button,
		/// then stops.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstTroopableButton")
			{
				ListProvider provider = list.GetData() as ListProvider;
				if (provider != null)
				{
					int count = provider.Count;
					for (int i=0; i<count; ++i)
					{
						HeroSelectData heroSelectData = provider[i] as HeroSelectData;
						if (heroSelectData != null)
						{
							if (SelectType_ == HeroSelectData.DataType.HeroTroop && !Bean<HeroMan>.Instance.IsInTroop(heroSelectData.Hero)
								|| SelectType_ == HeroSelectData.DataType.HeroPotential)
							{
								GUIHeroSelectListItem item = list.ItemAt(i) as GUIHeroSelectListItem;
								if (item != null)
								{
									item.OnClickCommitButton();
									break;
								}
							}
						}
					}
				}
			}
		}

		private HeroSelectData.DataType SelectType_ = HeroSelectData.DataType.HeroTroop;
	
		#region CommandsAndActions

		public class Cmd : CmdBase
		{
			public ICmdAction<GUIHeroSelectList> action;
			
			public Cmd() : base(CmdID.CmdHeroSelectList)
			{
				
			}
		}

		public class CmdActionOpenSelect : ICmdAction<GUIHeroSelectList>
		{

			public int SelectedHeroIndex = 0;
			
			/// <summary>
			/// Switches the filter off, then prepares HeroMan's relation data for the hero in the
			/// selected slot. This happens before FillHeroList, whose comparator calls
			/// GetTroopRelationCountWillBeActive for every pair, and the list is then scrolled to
			/// the top.
			/// </summary>
			public void OnRefresh(GUIHeroSelectList win)
			{
				if (win.FilterButton != null)
					win.FilterButton.value = false;

				// compatible with 2015 Nov 17 GUIHeroSelectList.FillHeroList (cond gui)
				DataHero selectedHero = Bean<HeroMan>.Instance.GetTroopHero(SelectedHeroIndex);
				Bean<HeroMan>.Instance.CreateTroopRelationCountWillBeActiveDictionary(selectedHero);

				// 显示可出战
				win.FilterLabel.SetTextEx(Locale.L("ui.troop.list.show.available"));

				win.model.SelectedHeroIndex = SelectedHeroIndex;
				win.SelectType_ = GUIHeroSelectList.HeroSelectData.DataType.HeroTroop;
				win.FillHeroList();
				// 移动到顶部
				win.list.ScrollTo();
			}

		}

		public class CmdActionOpenPotentialSelect : ICmdAction<GUIHeroSelectList>
		{
			public int SelectedHeroIndex = 0;

			/// <summary>
			/// Like the troop action but without the relation step: the filter is switched off, and
			/// the potential list is built and scrolled to the top.
			/// </summary>
			public void OnRefresh(GUIHeroSelectList win)
			{
				if (win.FilterButton != null)
					win.FilterButton.value = false;

				win.model.SelectedHeroIndex = SelectedHeroIndex;
				// 显示潜力英雄
				win.FilterLabel.SetTextEx(Locale.L("ui.potential.list.show.available"));
				win.SelectType_ = GUIHeroSelectList.HeroSelectData.DataType.HeroPotential;
				win.FillHeroPotentialList();
				// 移动到顶部
				win.list.ScrollTo();
			}
		}

		#endregion
	}
}
