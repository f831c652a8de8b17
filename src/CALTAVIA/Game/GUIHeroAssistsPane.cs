/*
 * Shows a troop's assist slots and its assist candidates, using the TroopDataProvider carried by
 * the window's Cmd. OnRefresh fills the slot icons and the level and fight-power totals, then
 * loads the candidate list, then turns the controls on or off by HeroMan.IsHostHeroData. Clicking
 * a slot opens that hero's info view. The resonance button opens GUIHeroAssistResonance only when
 * assists exist, and quick assist commits the troop and assist arrays that HeroUtils computes.
 * Tutorial steps reach the two buttons through GetButton and DoTutorialStep.
 */
namespace CALTAVIA.Game
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIHeroAssistsPane : GUIWindow
	{
		#region EditorFields
		public GameObject btnResonance;
		public UIIconHeroAssistMember[] assist_icons;
		public GUIHeroTroopRelationDesc[] relation_descs;
		public UIList list;
		public GameObject btnQuickAssist;
		public GameObject candidatesTitleLabel;
		public GameObject candidatesTitleLabelBg;
		public UILabel LevelSumLabel;
		public UILabel FightPowerSumLabel;
		#endregion

		#region Properties
		protected Cmd Command
		{
			get { return GetCmd<Cmd>(); }
		}
		#endregion

		#region Methods
		protected override void OnInit()
		{
			InitEventHandler();
		}
		#endregion

		#region EventHandler
		void InitEventHandler()
		{
			UIEventUtils.OnClick(btnResonance, OnClickResonance);
			UIEventUtils.OnClick(btnQuickAssist, OnClickQuickAssist);

			int count = assist_icons.Length;
			for (int i=0; i<count; ++i)
			{
				// The index is copied on each pass because the lambda would otherwise capture the
				// shared loop variable, and every icon would then report assist_icons.Length.
				int index = i;

				// Each slot is gated by its own module: slot i checks the enum value i steps after
				// MODULE_NAME_HERO_ASSIST_START_GRADE, so slot 2 uses START_GRADE + 2.
				ModuleName start_module = ModuleName.MODULE_NAME_HERO_ASSIST_START_GRADE + i;

				UIEventUtils.OnAccessLimitedClick(assist_icons[index], start_module,
					() => OnClickAssistIcon(index));
			}
		}
		#endregion

		#region General
		/// <summary>
		/// OnRefresh passes false for non-host hero data, which makes the pane read-only: both
		/// buttons and every slot icon lose their colliders, and the quick-assist button and
		/// candidate titles are hidden.
		/// </summary>
		void EnableOperatables(bool enabled)
		{
			UIEventUtils.SetColliderEnabled(btnResonance, enabled);
			UIEventUtils.SetColliderEnabled(btnQuickAssist, enabled);
			btnQuickAssist.SetActiveEx(enabled);
			candidatesTitleLabel.SetActiveEx(enabled);
			candidatesTitleLabelBg.SetActiveEx(enabled);

			int count = assist_icons.Length;
			for (int i=0; i<count; ++i)
			{
				UIEventUtils.SetColliderEnabled(assist_icons[i], enabled);
			}
		}
		#endregion
		#region Events
		void OnClickAssistIcon(int index)
		{
			DataHero hero = Bean<HeroMan>.Instance.GetAssistHero(index);
			// A null hero means the slot has no assist, so the click does nothing.
			if (hero == null)
				return;

			GUIHeroTroop.SaveAllAttributes();
			HeroTool.OpenHeroInfo(hero, GUIHeroInfo.HeroInfoTab.Info, GUIHeroInfo.HeroSequence.Assist, index, 0, true, GUIHeroDetailInfoPane.SubInfoFlag.Attribute);
		}
		public void OnClickResonance()
		{
			if (Bean<HeroMan>.Instance.IsAssistsEmpty())
			{
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.assist.resonance.nohero"));
				return;
			}
			Bean<UIMan>.Instance.NavigateShow(new GUIHeroAssistResonance.Cmd { action = new GUIHeroAssistResonance.CmdActionOpen() }, null, false);
		}

		public void OnClickQuickAssist()
		{
			long[] result_troops;
			long[] result_assists;
			// The troop is committed only when GetQuickAssist reports success; otherwise nothing
			// changes.
			if (HeroUtils.GetQuickAssist(out result_troops, out result_assists))
			{
				Bean<HeroMan>.Instance.CommitTroops(result_troops, result_assists);
			}
		}
		#endregion

		#region Window
		protected override void OnRefresh()
		{
			TroopDataProvider troopDataProvider = Command.troopDataProvider;
			RefreshAssistHeroes(troopDataProvider);
			RefreshAssistCandidates(troopDataProvider);
			// This runs after both refreshes, so the icons set up there get their colliders
			// switched.
			EnableOperatables(Bean<HeroMan>.Instance.IsHostHeroData);

			// The tutorial event fires 0.2 seconds later rather than during the refresh.
			Bean<TimeMan>.Instance.AddWaitTimeAction(
				0.2f,
				() => { Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroAssistsPaneShow"); },
				true);
		}
		#endregion

		#region Update List
		void RefreshAssistHeroes(TroopDataProvider troopDataProvider)
		{
			int assistsCacheCount = Bean<HeroMan>.Instance.GetAssistsCache(true).Count;
			// Totals appear only when the assist cache has at least one entry and the provider
			// holds host data; otherwise both labels are hidden and their text is not updated.
			bool showSumLabel = assistsCacheCount > 0 && troopDataProvider.IsHostData;
			LevelSumLabel.SetActiveEx(showSumLabel);
			FightPowerSumLabel.SetActiveEx(showSumLabel);

			if (showSumLabel)
			{
				int levelSum = Bean<HeroMan>.Instance.GetAssistHeroLevelSum();
				long fightPowerSum = Bean<HeroMan>.Instance.GetAssistHeroFightPowerSum();
				LevelSumLabel.SetTextEx(Locale.L("ui.hero.assist.level.sum", levelSum));
				FightPowerSumLabel.SetTextEx(Locale.L("ui.hero.assist.fightpower.sum", fightPowerSum));
			}

			using (var heroes = troopDataProvider.GetAssists())
			{
				int count = assist_icons.Length;
				for (int i=0; i<count; ++i)
				{
					UIIconHeroAssistMember iconAssist = assist_icons[i];

					// Icons past the provider's count are hidden. For example, with five icons and
					// three assists, icons 3 and 4 are hidden. A shown slot displays its hero when
					// unlocked, otherwise the level HeroMan reports for unlocking it.
					bool isShowMember = i < heroes.Count;
					if (isShowMember)
					{
						if (troopDataProvider.IsAssistPositionUnlocked(i))
						{
							iconAssist.ShowPortrait(heroes[i]);
						}
						else
						{
							int unlockLevel = Bean<HeroMan>.Instance.GetAssistSlotUnlockLevel(i);
							iconAssist.ShowUnlockDescription(unlockLevel);
						}
					}
					iconAssist.SetActiveEx(isShowMember);
				}
			}
		}

		void RefreshAssistCandidates(TroopDataProvider troopDataProvider)
		{
			// will be active relation count
			Bean<HeroMan>.Instance.CreateAssistRelationCountWillBeActiveDictionary();

			using (var candidates = troopDataProvider.GetAssistCandidates())
			{
				// ToArray copies the candidates, so the provider keeps its own array after the
				// using block disposes the source list.
				provider.Set(candidates.ToArray(), null);
				list.SetData(provider, false);
			}
		}
		#endregion Update List


		#region Additional Interfaces for Tutorial
		/// <summary>
		/// Maps the tutorial aliases to the two buttons; any other alias gives null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			switch (buttonAlias)
			{
			case "ClickBtnAssistResonance":
				return btnResonance;
			case "ClickQuickAssist":
				return btnQuickAssist;
			}
			return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
			switch (buttonAlias)
			{
			// Only quick assist can be driven by the tutorial; other aliases are ignored.
			case "ClickQuickAssist":
				OnClickQuickAssist();
				break;
			}
		}
		#endregion

		#region data
		readonly ListProvider provider = new ListProvider();
		#endregion
		public class Cmd : CmdBase
		{
			public TroopDataProvider troopDataProvider;

			public Cmd(TroopDataProvider troopDataProvider) : base(CmdID.CmdHeroTroopAssists)
			{
				this.troopDataProvider = troopDataProvider;
			}
		}

	}
}
