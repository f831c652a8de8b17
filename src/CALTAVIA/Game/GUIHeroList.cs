/*
 * Shows one shared list that holds either the player's heroes or the hero-fragment bag slots, and
 * two tab toggles switch between the two views. OnRefresh reads the Cmd. Its action, or
 * CmdActionOpen when that is null, picks the first view, and 0.1 s later a tutorial event is
 * raised. While the window is shown it listens to HeroMan's OnHeroExchange and rebuilds the
 * fragment view on each exchange. GetButton and DoTutorialStep scan the current list data for the
 * first fragment that can be composed, so tutorials can point at its compose button or press it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroList : CALTAVIA.Unity.GUIWindow
	{
		public class Cmd : CALTAVIA.Unity.CmdBase
		{
			public Cmd() : base(CmdID.CmdHeroList) { }
			/// <summary>
			/// Chooses which view OnRefresh opens; when it is null, OnRefresh falls back to
			/// CmdActionOpen, which shows the hero tab.
			/// </summary>
			public CALTAVIA.Unity.ICmdAction<GUIHeroList> action;
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdHeroListCommonCurrency)
			{
			}
		}

		/// <summary>
		/// 动作：打开
		/// </summary>
		public class CmdActionOpen : CALTAVIA.Unity.ICmdAction<GUIHeroList>
		{
			public void OnRefresh(GUIHeroList win)
			{
				win.RefreshHeroList();
			}
		}

		public UILabel warning_count;

		public CALTAVIA.Unity.UIList list;
		public UIToggle pag_hero_tab;
		public UIToggle pag_hero_fragment_tab;
		public UISprite hero_fragment_hit;

		/// <summary>
		/// Reused by every hero-list refresh, while the fragment view builds a new provider each
		/// time.
		/// </summary>
		readonly CALTAVIA.Unity.ListProvider provider = new CALTAVIA.Unity.ListProvider();

		protected override void OnInit()
		{
			InitEventHandler();
		}

		protected override void OnShow()
		{
			MessengerOperator(true);
		}

		protected override void OnHide()
		{
			MessengerOperator(false);
			UIFunctionButton.Clear();
		}

		protected override void OnBeforeDestroy()
		{
			base.OnBeforeDestroy();
			// Unsubscribes again here as well, so a window destroyed without being hidden leaves
			// no handler on the HeroMan instance; removing a delegate that was never added does
			// nothing.
			MessengerOperator(false);
		}

		void InitEventHandler()
		{
			list.AddEventListener(new CALTAVIA.Unity.ListEventListener { onClickItem = OnClickListItem });
			pag_hero_tab.OnClick(RefreshHeroList);
			pag_hero_fragment_tab.OnClick(RefreshHeroFragmentList);
		}

		void MessengerOperator(bool add)
		{
			if (add)
			{
				Bean<HeroMan>.Instance.OnHeroExchange += OnHeroExchange;
			}
			else
			{
				Bean<HeroMan>.Instance.OnHeroExchange -= OnHeroExchange;
			}
		}

		void OnHeroExchange(TaskHeroExchange.Result r)
		{
			// Any exchange switches the window to the fragment tab, even if the hero tab was
			// showing.
			RefreshHeroFragmentList();
		}

		void OnClickListItem(CALTAVIA.Unity.ListEvent e)
		{
			// Fragment rows are not DataHero, so clicks on them are ignored here.
			DataHero d = e.ObjectParam as DataHero;
			if (d != null)
			{
				HeroTool.OpenHeroInfo(d, GUIHeroInfo.HeroInfoTab.Info, GUIHeroInfo.HeroSequence.All, e.index, 0, true);
			}
		}

		void RefreshHeroList()
		{
			// Both toggles are set explicitly so the tabs match the view even when this runs from
			// a command rather than a tab click.
			pag_hero_tab.value = true;
			pag_hero_fragment_tab.value = false;

			List<DataHero> rows = Bean<HeroMan>.Instance.GetSortedAll();

			provider.Set(rows);

			ScrollToTop();

			list.SetData(provider);

			RefreshHeroFragmentHit();

			warning_count.SetActiveEx(true);
			// With 45 heroes and a warn count of 50 this shows "45/50" in white; at 50 or more the
			// text turns red because the check is >=.
			warning_count.SetTextEx(string.Format("{0}/{1}", rows.Count, Config.heroconst.client_warn_count));
			if (rows.Count >= Config.heroconst.client_warn_count)
			{
				warning_count.SetColorEx(Color.red);
			}
			else
			{
				warning_count.SetColorEx(Color.white);
			}
		}

		void RefreshHeroFragmentHit()
		{
			hero_fragment_hit.SetActiveEx(Bean<ItemMan>.Instance.GetCanHeroFragmentCompose());
		}

		void RefreshHeroFragmentList()
		{
			pag_hero_tab.value = false;
			pag_hero_fragment_tab.value = true;

			List<DataBagSlot> rows = Bean<ItemMan>.Instance.GetPageCells(BagType.MAIN_PACK, ConfItem.Type.ITEM_TYPE_HERO_MATERIAL);
			// The comparer orders the slots; the ToList below hands the list a copy of the sorted
			// rows.
			rows.Sort(Bean<SortMan>.Instance.HeroFragmentsCanComposeComp);
			list.SetData(new CALTAVIA.Unity.ListProvider(rows.ToList()));

			ScrollToTop();

			RefreshHeroFragmentHit();

			// The hero count applies only to the hero view, so it is hidden here.
			warning_count.SetActiveEx(false);
		}

		void ScrollToTop()
		{
			list.ResetPosition();
		}

		protected override void OnRefresh()
		{
			Cmd cmd = GetCmd<Cmd>();
			// With no command, nothing refreshes and no tutorial event is raised.
			if (cmd == null) { return; }
			(cmd.action ?? new CmdActionOpen()).OnRefresh(this);

			Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
			{
				Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroListShow");
			}, allowDuplicate: true);
		}

		/// <summary>
		/// Returns null for an unknown alias, or when no row holds a composable fragment whose list
		/// item is a GUIHeroFragmentBagItem.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFragmentTab")
			{
				return pag_hero_fragment_tab != null ? pag_hero_fragment_tab.gameObject : null;
			}
			else if (buttonAlias == "ClickFirstComposeBtn")
			{
				CALTAVIA.Unity.ListProvider l = list.GetData() as CALTAVIA.Unity.ListProvider;
				if (l != null)
				{
					for (int j = 0, jmax = l.Count; j < jmax; ++j)
					{
						DataBagSlot s = l[j] as DataBagSlot;
						if (s != null)
						{
							DataItemHeroFragment m = s.dataItem as DataItemHeroFragment;
							if (m != null && HeroUtils.CanHeroFragmentCompose(m))
							{
								// If the list item at this row is of another type, the scan moves
								// on to the next row.
								GUIHeroFragmentBagItem g = list.ItemAt(j) as GUIHeroFragmentBagItem;
								if (g != null)
								{
									return g.btnCompose;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same search as GetButton, but acts on the match instead of returning it; the
		/// break stops after the first compose.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFragmentTab")
			{
				if (pag_hero_fragment_tab != null)
				{
					pag_hero_fragment_tab.value = true;
					RefreshHeroFragmentList();
				}
			}
			else if (buttonAlias == "ClickFirstComposeBtn")
			{
				CALTAVIA.Unity.ListProvider l = list.GetData() as CALTAVIA.Unity.ListProvider;
				if (l != null)
				{
					for (int j = 0, jmax = l.Count; j < jmax; ++j)
					{
						DataBagSlot s = l[j] as DataBagSlot;
						if (s != null)
						{
							DataItemHeroFragment m = s.dataItem as DataItemHeroFragment;
							if (m != null && HeroUtils.CanHeroFragmentCompose(m))
							{
								GUIHeroFragmentBagItem g = list.ItemAt(j) as GUIHeroFragmentBagItem;
								if (g != null)
								{
									g.OnClickCompose();
									break;
								}
							}
						}
					}
				}
			}
		}
	}
}
