/*
 * Lets the player start farming on several areas at once. OnRefresh builds one item per configured
 * area, pre-filled with the hero and time saved locally; items call back RefreshCosts when their
 * time changes and GetAllFarmingHeroIds to read every chosen hero. RefreshCosts sums the stamina
 * cost of items that have a hero on an FS_READY area into staminaCost, which OnStartClick checks
 * before saving choices and committing starts.
 */
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Unity;
using LANRAREL;

namespace CALTAVIA.Game
{
	public class GUIFarmOneKeyFarm : GUIWindow
	{
		public UIUnifiedIcon cost;
		public UIListView listView;
		public UnityEngine.GameObject btnClose;
		public UnityEngine.GameObject btnStart;
		private UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);
		/// <summary>
		/// Reused stamina cost whose count RefreshCosts overwrites with the current total.
		/// </summary>
		private ConfCost staminaCost = new ConfCost()
		{
			cost_type = EGoodsType.GOODS_STAMINA,
			cost_count = 0,
			cost_id = 0,
		};

		protected override void OnInit()
		{
			base.OnInit();
			UIEventUtils.OnClick(btnClose, OnCloseClick);
			UIEventUtils.OnClick(btnStart, OnStartClick);
		}

		void OnStartClick()
		{
            // A zero total, with no hero on any ready area, refuses to start.
            if (staminaCost.cost_count == 0)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.no.hero.select"));
                return;
            }
			if (!CostOrConditionCheckTool.CheckCostAndCondition(staminaCost, true))
			{
				return;
			}


			// Saved choices are cleared first, so only current items with both a hero and a
			// positive time persist; these are saved even for areas that are not ready, so the
			// next open pre-fills them.
			Bean<SettingsMan>.Instance.dataSaveLocal.ClearFarmStartSave();
			for (var i = 0; i < provider.Count; ++i)
			{
				var itemData = provider[i] as GUIFarmOneKeyFarmItem.ItemData;
				if (itemData != null)
				{
					if (itemData.heroId > 0 && itemData.time > 0)
					{
						Bean<SettingsMan>.Instance.dataSaveLocal.SetFarmStartSave(itemData.areaId, itemData.heroId, itemData.time);
					}
					FarmAreaData areaData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
					if (areaData != null && areaData.State == DataFarmRun.FarmState.FS_READY)
					{
						// A start is committed only for a ready area whose hero is owned and whose
						// time is positive.
						if (Bean<HeroMan>.Instance.GetHeroByCfgId(itemData.heroId) != null && itemData.time > 0)
						{
							Bean<FarmMan>.Instance.CommitStartFarming(itemData.areaId, itemData.heroId, itemData.time);
						}
					}
				}
			}

			// All saved choices are written once, after the loop.
			Bean<SettingsMan>.Instance.SaveLocal();
			Finish();
		}

		void OnCloseClick()
		{
			Finish();
		}

		protected override void OnShow()
		{
			base.OnShow();
			Bean<FarmMan>.Instance.OnFarmSkillBuySuccess += RefreshSkills;
			Bean<FarmMan>.Instance.OnFarmStateChanges += RefreshAllItems;
			Bean<RoleMan>.Instance.OnRoleStatusChange += RefreshCosts;
		}

		protected override void OnHide()
		{
			base.OnHide();
			Bean<FarmMan>.Instance.OnFarmSkillBuySuccess -= RefreshSkills;
			Bean<FarmMan>.Instance.OnFarmStateChanges -= RefreshAllItems;
			Bean<RoleMan>.Instance.OnRoleStatusChange -= RefreshCosts;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			var enumerator = Config.ReadFullDict<ConfFarmArea>().Values.GetEnumerator();
			using (var _list = TempList<GUIFarmOneKeyFarmItem.ItemData>.Alloc())
			{
				while (enumerator.MoveNext())
				{
					var itemData = new GUIFarmOneKeyFarmItem.ItemData();
					int hero, time;
					Bean<SettingsMan>.Instance.dataSaveLocal.GetFarmStartSave(enumerator.Current.id, out hero, out time);
					itemData.areaId = enumerator.Current.id;
					itemData.heroId = hero;
					itemData.time = time;
					itemData.onChangeTime = RefreshCosts;
					itemData.getFarmingHeroIds = GetAllFarmingHeroIds;
					_list.Add(itemData);
				}

				provider.Set(_list.ToList());
				listView.SetData(provider, true);

				RefreshCosts();
			}
		}

		/// <summary>
		/// Adapts the skill-bought event signature; both arguments are ignored.
		/// </summary>
		void RefreshSkills(int a, int b)
		{
			RefreshAllItems();
		}

		void RefreshAllItems()
		{
			listView.LayoutView.RefreshAll();
			RefreshCosts();
		}

		void RefreshCosts()
		{
			var costTotalCount = 0;
			for (var i = 0; i < provider.Count; ++i)
			{
				var itemData = provider[i] as GUIFarmOneKeyFarmItem.ItemData;
				if (itemData != null && itemData.heroId > 0)
				{
					FarmAreaData areaData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
					if (areaData != null && areaData.State == DataFarmRun.FarmState.FS_READY)
					{
						costTotalCount += itemData.GetCostCount();
					}
				}
			}

			staminaCost.cost_count = costTotalCount;
			cost.ShowEx(staminaCost);
		}

		/// <summary>
		/// Collects the hero ids of every item that has a hero, whatever the area state; duplicates
		/// are kept.
		/// </summary>
		List<int> GetAllFarmingHeroIds()
		{
			using (var resultList = TempList<int>.Alloc())
			{
				for (var i = 0; i < provider.Count; ++i)
				{
					var itemData = provider[i] as GUIFarmOneKeyFarmItem.ItemData;
					if (itemData != null && itemData.heroId > 0)
					{
						resultList.Add(itemData.heroId);
					}
				}

				return resultList.ToList();
			}
		}
	}
}
