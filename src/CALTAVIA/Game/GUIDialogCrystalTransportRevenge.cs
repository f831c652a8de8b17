/*
 * Shows a revenge target from crystal transport, all read from the Cmd it was opened with: the
 * remote player's avatar, name, level, faction, eidolon portrait, troop and the reward icons for
 * the given quality. OnShow captures the player data and OnRefresh draws it; without data, the
 * text labels and troop slots are blanked instead. Fight stores the revenge id on
 * CrystalTransportMan and enters the revenge dungeon with the Cmd's revenge and server ids. Change
 * troop opens the attack lineup editor for the same dungeon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIDialogCrystalTransportRevenge : GUIWindow
	{
		public GameObject btnClose;
		public UIUnifiedIcon playerIcon;
		public UILabel labelName;
		public UILabel labelLevel;
		public UILabel labelFaction;
		public UILabel labelFightPower;
		public UILabel labelTitle;

		public UIUnifiedIcon[] incomeIcon;

		public UISprite spriteEidolon;
		public GameObject goEidolon;

		public GUIFriendTroopMemberThumbnail[] members;

		public GameObject btnFight;
		public GameObject btnChangeWarTroop;

		private UINodeEventListener dialogListener;

		private DataRemotePlayerTroop playerInfo;

		private Cmd Command
		{
			get { return GetCmd<Cmd>(); }
		}

		public GUIDialogCrystalTransportRevenge()
		{
			dialogListener = new UINodeEventListener();
		}
		
		protected override void OnInit()
		{
			base.OnInit();
			InitUIEvents();
		}
		
		private void InitUIEvents()
		{
			UIEventUtils.OnClick(btnClose, OnClickBtnClose);
			UIEventUtils.OnClick(btnChangeWarTroop, OnClickChangeWarTroop);
			UIEventUtils.OnClick(btnFight, OnClickBtnFight);
		}
		
		protected override void OnShow()
		{
			base.OnShow();
			// A missing Cmd leaves playerInfo null, so Setup goes to Clear.
			playerInfo = Command == null ? null : Command.CurrentRemotePlayerInfo;
		}

		protected override void OnHide()
		{
			base.OnHide();
		}
		
		protected override void OnRefresh()
		{
			Setup();
		}

		private void OnClickBtnClose()
		{
			Finish();
		}

		private void OnClickChangeWarTroop()
		{
			HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, Config.crystaltransportconst.revengeDungeonID, null);
		}

		private void OnClickBtnFight()
		{
			if (Command != null)
			{
				// Stored on the manager before the enter request is sent.
				Bean<CrystalTransportMan>.Instance.lastRevengedId = Command.RevengeId;
				Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.CrystalTransportRevenge,
					Config.crystaltransportconst.revengeDungeonID, Command.RevengeId, Command.ServerId);
			}
		}

		private void Setup()
		{
			if (playerInfo == null)
			{
				Clear();
			}
			else
			{
				// Built once and shared by the avatar and the main hero's troop slot.
				HeroIconViewData playerData = new HeroIconViewData(playerInfo);
				if (playerIcon != null)
				{
					playerIcon.Params.HasVipFrame = true;
					playerIcon.Params.VipLevel = playerData.vipLevel;
					playerIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(playerData);
				}

				// The Cmd's integer quality is cast to RaffleColorType. Without a Cmd, the default
				// color is used with no double reward.
				List<ConfBonus> bonusIncomes =
					NetDataUtil.GetRevengeIncome(Command == null ? default(RaffleColorType) : (RaffleColorType)Command.Quality,
						Bean<LocalUserFactionMan>.Instance.MyFaction.Level,
						Command != null && Command.DoubleReward);

				ConfCrystalTransportConst conf = Config.crystaltransportconst;
				// When teamMemberMinCount is above 1, a second call with the same arguments is
				// merged into the list.
				if (conf.teamMemberMinCount > 1)
				{
					bonusIncomes = NetDataUtil.MergeBonusList(bonusIncomes, NetDataUtil.GetRevengeIncome(Command == null ? default(RaffleColorType) : (RaffleColorType)Command.Quality,
						Bean<LocalUserFactionMan>.Instance.MyFaction.Level,
						Command != null && Command.DoubleReward));
				}

				int bonusCount = bonusIncomes.Count;
				// Icon slots past the end of the bonus list are hidden. Entries with a count of
				// zero or less are hidden too.
				for (int i = 0, l = incomeIcon.Length; i < l; i++)
				{
					var icon = incomeIcon[i];
					if (icon != null && i < bonusCount)
					{
						if (bonusIncomes[i] != null && bonusIncomes[i].bonus_count <= 0)
						{
							icon.SetActiveEx(false);
						}
						else
						{
							icon.SetActiveEx(true);
							icon.Params.SetShowTip(true);
							icon.ShowEx(bonusIncomes[i]);
						}
					}
					else
					{
						icon.SetActiveEx(false);
					}
				}

				string eidolonPortrait = GetEidolonPortrait();
				if (string.IsNullOrEmpty(eidolonPortrait))
				{
					goEidolon.SetActiveEx(false);
				}
				else
				{
					goEidolon.SetActiveEx(true);
					spriteEidolon.SetSpriteEx(eidolonPortrait);
				}

				string text = StringConstants.LevelText(playerInfo.Level);
				labelName.SetTextEx(playerInfo.PlayerName);
				labelFightPower.SetTextEx(playerInfo.FightPower);
				labelLevel.SetTextEx(text);
                labelTitle.SetTextEx(Locale.L("ui_crystal_transport_revenge_title"));
				labelFaction.SetTextEx(GetFactionName());
				SetupTroopInfo(playerInfo, playerData);
			}
		}

		/// <summary>
		/// A null deck or hero list clears every slot. Otherwise only the first min(slots, heroes)
		/// entries are copied and sorted, so heroes past that prefix are never shown. The main hero
		/// is drawn from the player's icon data, other heroes from their own info, and any
		/// remaining slots get a null hero.
		/// </summary>
		private void SetupTroopInfo(DataRemotePlayerTroop deckInfo, HeroIconViewData iconViewData)
		{
			if (members == null) return;

			int i = 0;

			if (deckInfo == null || deckInfo.Heroes == null)
			{
				for (i = 0; i < members.Length; i++)
				{
					members[i].Clear();
				}
			}
			else
			{
				DataSimpleHeroInfo[] heroes = deckInfo.Heroes;
				int heroesLength = heroes.Length;
				int memberLength = members.Length;
				int min = Math.Min(memberLength, heroesLength);

				var tempHeroes = new DataSimpleHeroInfo[min];
				int serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
				Array.Copy(heroes, tempHeroes, min);
				GenericUtils.NullSedimentingSort<DataSimpleHeroInfo>(tempHeroes, Singleton<TroopHeroComparer>.Instance);

				for (i = 0; i < min; i++)
				{

					GUIFriendTroopMemberThumbnail member = members[i];
					if (member == null)
					{
						continue;
					}

					var curHero = tempHeroes[i];
					if (curHero == null)
					{
						member.Clear();
						continue;
					}

					if (!curHero.isMainHero)
					{
						member.Setup(deckInfo.PlayerId, tempHeroes[i], i);
					}
					else
						member.Setup(deckInfo.PlayerId, iconViewData, curHero.heroLevel, i, curHero.uuid);
				}

				for (; i < memberLength; i++)
				{
					members[i].Setup(deckInfo.PlayerId, null, i);
				}
			}
		}

		private void Clear()
		{
			labelName.SetTextEx(string.Empty);
			labelLevel.SetTextEx(string.Empty);
			labelFightPower.SetTextEx(string.Empty);
            labelTitle.SetTextEx(string.Empty);
			labelFaction.SetTextEx(string.Empty);
			SetupTroopInfo(null, null);
		}

		/// <summary>
		/// Returns empty when the player has no eidolon id or its config is missing. Setup then
		/// hides the eidolon group.
		/// </summary>
		private string GetEidolonPortrait()
		{
			if (playerInfo == null || playerInfo.EidolonId <= 0) return string.Empty;
			ConfEidolon conf = Config.Get<ConfEidolon>(playerInfo.EidolonId, false);
			if (conf == null) return string.Empty;
			return conf.icon_path;
		}

		private string GetFactionName()
		{
			// A player without a faction name shows the localized no-faction text.
			if (playerInfo == null) return string.Empty;
			if (string.IsNullOrEmpty(playerInfo.FactionName))
			{
				return Strings.NoFaction;
			}
			return playerInfo.FactionName;
		}

		/// <summary>
		/// Filled in by the caller before the dialog is shown. Quality is cast to RaffleColorType
		/// for the rewards, and RevengeId and ServerId go to the dungeon request.
		/// </summary>
		public new class Cmd : CmdBase
		{
			public Cmd()
				: base(CmdID.CmdCrystalTransportRevenge)
			{
			}

			public DataRemotePlayerTroop CurrentRemotePlayerInfo { get; set; }

			public long RevengeId { get; set; }

			public int ServerId { get; set; }

			public int Quality { get; set; }

			public bool DoubleReward { get; set; }
		}

		private class TroopHeroComparer : Singleton<TroopHeroComparer>, IComparer<DataSimpleHeroInfo>
		{
			/// <summary>
			/// The main hero sorts as -1, ahead of every fightIndex. For example, the main hero
			/// against fightIndex 2 gives -3, so the main hero comes first.
			/// </summary>
			public int Compare(DataSimpleHeroInfo x, DataSimpleHeroInfo y)
			{
				int xSort = x.isMainHero ? -1 : x.fightIndex;
				int ySort = y.isMainHero ? -1 : y.fightIndex;
				return xSort - ySort;
			}
		}

		/// <summary>
		/// Each property calls Locale.L every time it is read.
		/// </summary>
		private static class Strings
		{
			public static string DialogButtonYes
			{
				get { return Locale.L("ui.common.button.sure"); }
			}

			public static string DialogButtonNo
			{
				get { return Locale.L("ui.common.button.cancel"); }
			}

			public static string NoFaction
			{
				get { return Locale.L("ui_simple_player_info_no_faction"); }
			}
		}
	}
}
