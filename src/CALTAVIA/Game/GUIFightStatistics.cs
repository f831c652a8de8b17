/*
 * Shows a per-hero fight statistics window with damage, heal and hurt tabs, in either a PVE or a
 * PVP layout. OnRefresh walks every player's hero slots, records the highest value of the selected
 * statistic and each side's main hero, and sorts the heroes by that value. ShowStatistics then
 * fills the host's rows and the opposing rows of the active GUIFightStatisticsDetail. The selected
 * tab and the set of tabs already drawn live on the Cmd, so they last across refreshes of the same
 * command. A tab button changes Cmd.Type and refreshes again.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Client.Character;


namespace CALTAVIA.Game
{
	public class GUIFightStatistics : GUIWindow
	{
		/// <summary>
		/// Window command: Type is the selected tab, and HasShowMap gathers each statistic type
		/// that ShowStatistics has already drawn once.
		/// </summary>
		public class Cmd : CmdBase
		{
			public readonly DungeonPlayType DungeonType;
			public FightStatisticsType Type;
			public Dictionary<FightStatisticsType, bool> HasShowMap = new Dictionary<FightStatisticsType, bool>();
			public bool HasShow;

			public Cmd(DungeonPlayType type, FightStatisticsType statisticsType = FightStatisticsType.Damage, bool hasShow = false)
				: base(CmdID.CmdFightStatistics)
			{
				DungeonType = type;
				Type = statisticsType;
				HasShow = hasShow;
			}

			/// <summary>
			/// Empties HasShowMap so that every tab again counts as not yet drawn; HasShow is left
			/// unchanged.
			/// </summary>
			public void Clear()
			{
				HasShowMap.Clear();
			}
		}

		public GUIFightStatisticsDetail normal;
		public GUIFightStatisticsDetail pvp;

		public UnityEngine.GameObject[] closeBtns;

		public UnityEngine.Collider btnPVEDamage;
		public UnityEngine.GameObject goPVEDamage;

		public UnityEngine.Collider btnPVEHeal;
		public UnityEngine.GameObject goPVEHeal;

		public UnityEngine.Collider btnPVEHit;
		public UnityEngine.GameObject goPVEHit;

		public UnityEngine.Collider btnPVPDamage;
		public UnityEngine.GameObject goPVPDamage;

		public UnityEngine.Collider btnPVPHeal;
		public UnityEngine.GameObject goPVPHeal;

		public UnityEngine.Collider btnPVPHit;
		public UnityEngine.GameObject goPVPHit;

		public UILabel lbAttackerName;
		public UILabel lbDefenderName;

		/// <summary>
		/// Heroes of all players in the order their rows are filled; it is rebuilt on each refresh.
		/// </summary>
		private List<Hero> _HeroSortList = new List<Hero>();

		/// <summary>
		/// The PVE and the PVP button for a given type both select the same FightStatisticsType;
		/// only the layout they sit in differs.
		/// </summary>
		override protected void  OnInit()
		{
			for (int i = 0; i < closeBtns.Length; i++)
			{
				closeBtns[i].OnClick(OnClickClose);
			}

			btnPVEDamage.OnClick(delegate ()
			{
				_ClickTab(FightStatisticsType.Damage);
			});

			btnPVEHeal.OnClick(delegate ()
			{
				_ClickTab(FightStatisticsType.Heal);
			});

			btnPVEHit.OnClick(delegate ()
			{
				_ClickTab(FightStatisticsType.Hurt);
			});

			btnPVPDamage.OnClick(delegate ()
			{
				_ClickTab(FightStatisticsType.Damage);
			});

			btnPVPHeal.OnClick(delegate ()
			{
				_ClickTab(FightStatisticsType.Heal);
			});

			btnPVPHit.OnClick(delegate ()
			{
				_ClickTab(FightStatisticsType.Hurt);
			});
		}

		override protected void  OnRefresh()
		{
			var cmd = GetCmd<Cmd>();
			if (cmd == null)
			{
				return;
			}
			// Largest value of the selected statistic among all heroes, which each row uses as its
			// scale; e.g. values 120, 300 and 80 give 300, and it stays 0 when no hero has a
			// positive value.
			double maxDamage = 0;
			var enumrator = PlayerManager.Instance.GetEnumerator();
			_HeroSortList.Clear();
			Hero meHero = null;
			Hero emeHero = null;
			while (enumrator.MoveNext())
			{
				for (int i = 0; i < Player.HeroNum; i++)
				{
					var currentHero = enumrator.Current.Value.GetHero(i);
					if (currentHero != null)
					{
						if (Bean<FightStatisticMan>.Instance.GetStatistic(currentHero.GetOwnerPlayerRoleID(), currentHero.Data.uuid, cmd.Type) > maxDamage)
						{
							maxDamage = Bean<FightStatisticMan>.Instance.GetStatistic(currentHero.GetOwnerPlayerRoleID(), currentHero.Data.uuid, cmd.Type);
						}

						// Only main heroes name the sides: the host's main hero feeds the attacker
						// label and another player's main hero the defender label; when several
						// other players have one, the last one enumerated wins.
						if (currentHero.IsMainHero)
						{
							if (enumrator.Current.Value == PlayerManager.Instance.GetHostPlayer())
							{
								meHero = currentHero;
							}
							else
							{
								emeHero = currentHero;
							}
						}
						_HeroSortList.Add(currentHero);
					}
				}
			}

			// _SortHero compares b against a, so the list ends in descending order of the
			// statistic, e.g. 300, 120, 80.
			_HeroSortList.Sort(_SortHero);
			_UpdateTab();
			if (DungeonPlayTypeUtility.IsPVP(cmd.DungeonType))
			{
				if (meHero != null)
				{
                    lbAttackerName.SetTextEx(meHero.GetOwnerPlayer().Name);
				}
				if (emeHero != null)
				{
                    lbDefenderName.SetTextEx(emeHero.GetOwnerPlayer().Name);
				}
				pvp.SetActiveEx(true);
				normal.SetActiveEx(false);
				ShowStatistics(pvp, maxDamage);
			}
			else
			{
				pvp.SetActiveEx(false);
				normal.SetActiveEx(true);
				ShowStatistics(normal, maxDamage);
			}
		}

		/// <summary>
		/// Puts the host's heroes (or every hero in a triple room fight) into the self rows and the
		/// rest into the emeny rows, each group in sorted order, then hides the leftover rows.
		/// </summary>
		private void ShowStatistics(GUIFightStatisticsDetail ui, double maxDamage)
		{
			var cmd = GetCmd<Cmd>();
			int index1 = 0;
			int index2 = 0;
			for (int i = 0; i < _HeroSortList.Count; i++)
			{
				var hero = _HeroSortList[i];
				// Heroes without an owner player are skipped and take no row.
				if (hero.GetOwnerPlayer() == null)
				{
					continue;
				}
				if (hero.GetOwnerPlayer() == PlayerManager.Instance.GetHostPlayer() || StageManager.Instance.IsTripleRoomFight())
				{
					if (ui.self != null)
					{
						var item1 = ui.self.GetItemEx(index1);
						if (item1 != null)
						{
							item1.SetActiveEx(true);
							// The flag passed on is true when this statistic type was already
							// drawn for this command, or when the command was created with
							// hasShow.
							item1.ShowStatistics(hero, maxDamage, cmd.HasShowMap.ContainsKey(cmd.Type) || cmd.HasShow, cmd.Type);
						}
						index1++;
					}
				}
				else
				{
					if (ui.emeny != null)
					{
						var item2 = ui.emeny.GetItemEx(index2);
						if (item2 != null)
						{
							item2.SetActiveEx(true);
							item2.ShowStatistics(hero, maxDamage, cmd.HasShowMap.ContainsKey(cmd.Type) || cmd.HasShow, cmd.Type);
						}
						index2++;
					}
				}
			}

			// Rows from the count of placed heroes onward are hidden, e.g. 3 heroes in 5 rows
			// hides rows 3 and 4, so rows left over from a longer earlier list do not stay
			// visible.
			if (ui.self != null && ui.self.Length > index1)
			{
				for (int i = index1; i < ui.self.Length; i++)
				{
					ui.self[i].SetActiveEx(false);
				}
			}

			if (ui.emeny != null && ui.emeny.Length > index2)
			{
				for (int i = index2; i < ui.emeny.Length; i++)
				{
					ui.emeny[i].SetActiveEx(false);
				}
			}

			// The type is marked as drawn only after its rows are filled, so the first drawing of
			// each tab still passes false unless HasShow is set.
			if (!cmd.HasShowMap.ContainsKey(cmd.Type))
			{
				cmd.HasShowMap.Add(cmd.Type, true);
			}
		}

		/// <summary>
		/// Refreshes only when the tab actually changes; clicking the current tab does nothing.
		/// </summary>
		private void _ClickTab(FightStatisticsType type)
		{
			var cmd = GetCmd<Cmd>();
			if (cmd != null)
			{
				if (type != cmd.Type)
				{
					cmd.Type = type;
					OnRefresh();
				}
			}
		}

		private void OnClickClose()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFightStatistics);
		}

		/// <summary>
		/// Descending comparison: a hero with the larger statistic sorts before the one with the
		/// smaller.
		/// </summary>
		private int _SortHero(Hero a, Hero b)
		{
			var cmd = GetCmd<Cmd>();
			return Bean<FightStatisticMan>.Instance
				.GetStatistic(b.GetOwnerPlayerRoleID(), b.Data.uuid, cmd.Type)
				.CompareTo(Bean<FightStatisticMan>.Instance
				.GetStatistic(a.GetOwnerPlayerRoleID(), a.Data.uuid, cmd.Type));
		}

		/// <summary>
		/// Hides all three tab highlights of the active layout, then shows the one for Cmd.Type; a
		/// type other than Damage, Heal or Hurt leaves none shown.
		/// </summary>
		private void _UpdateTab()
		{
			var cmd = GetCmd<Cmd>();
			if (DungeonPlayTypeUtility.IsPVP(cmd.DungeonType))
			{
				goPVPDamage.SetActiveEx(false);
				goPVPHeal.SetActiveEx(false);
				goPVPHit.SetActiveEx(false);
				switch (cmd.Type)
				{
					case FightStatisticsType.Damage:
						goPVPDamage.SetActiveEx(true);
						break;
					case FightStatisticsType.Heal:
						goPVPHeal.SetActiveEx(true);
						break;
					case FightStatisticsType.Hurt:
						goPVPHit.SetActiveEx(true);
						break;
				}
			}
			else
			{
				goPVEDamage.SetActiveEx(false);
				goPVEHeal.SetActiveEx(false);
				goPVEHit.SetActiveEx(false);
				switch (cmd.Type)
				{
					case FightStatisticsType.Damage:
						goPVEDamage.SetActiveEx(true);
						break;
					case FightStatisticsType.Heal:
						goPVEHeal.SetActiveEx(true);
						break;
					case FightStatisticsType.Hurt:
						goPVEHit.SetActiveEx(true);
						break;
				}
			}
		}
	}
}
