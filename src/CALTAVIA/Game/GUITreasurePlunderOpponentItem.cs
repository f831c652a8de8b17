/*
 * Renders one opponent row in the plunder opponent list and starts attacks against that opponent.
 * OnItemDataUpdated chooses between a single-plunder button and a cleanout button, fills in the
 * name and hero icons, and shows the plunder probability for the fragment stored in
 * DataRun.plunders.PlunderFragmentId. The click handlers read that same fragment id, so the list
 * window has to set it before any row is clicked.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUITreasurePlunderOpponentItem : UIListItem
	{
		public UILabel probabilityLabel;
		public UILabel plunderLabel;
		public UILabel plunderXLabel;
		public UILabel nameLabel;
		public Collider plunderCollider;
		public Collider plunderXCollider;
		public UIUnifiedIcon[] heroIcons;

		/// <summary>
		/// Row data from the last OnItemDataUpdated. It is null until then, which the click
		/// handlers check.
		/// </summary>
		private DataPlunderOpponentItem cachedData;

		protected override void OnStart()
		{
			base.OnStart();
			UIEventUtils.OnClick(plunderCollider.gameObject, OnClickPlunder);
			UIEventUtils.OnClick(plunderXCollider.gameObject, OnClickPlunderX);
		}

		public override bool IsRightItemForData(object d)
		{
			return d is DataPlunderOpponentItem;
		}

		/// <summary>
		/// IsRightItemForData limits this row to DataPlunderOpponentItem, so the cast is expected
		/// to succeed. Player opponents get the cleanout button when cleanout against that player
		/// is permitted, robot opponents get it when multiple cleanout is permitted, and all others
		/// get the single plunder button.
		/// </summary>
		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			cachedData = d as DataPlunderOpponentItem;
			if (cachedData.isRole)
			{
				if (Bean<TreasurePlunderMan>.Instance.IsCleanoutPlayerPermitted(cachedData))
				{
					plunderXLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout"));
					plunderCollider.SetActiveEx(false);
					plunderXCollider.SetActiveEx(true);
				}
				else
				{
					plunderLabel.SetTextEx(Locale.L("ui.treasure.grab"));
					plunderCollider.SetActiveEx(true);
					plunderXCollider.SetActiveEx(false);
				}
			}
			else
			{
				if (Bean<TreasurePlunderMan>.Instance.IsCleanoutMultiplePermitted())
				{
					plunderXLabel.SetTextEx(Locale.L("ui.treasure.grab.five"));
					plunderCollider.SetActiveEx(false);
					plunderXCollider.SetActiveEx(true);
				}
				else
				{
					plunderLabel.SetTextEx(Locale.L("ui.treasure.grab"));
					plunderCollider.SetActiveEx(true);
					plunderXCollider.SetActiveEx(false);
				}
			}

			DataArenaEnemyItem dataEnemyItem = cachedData.info;
			nameLabel.SetTextEx(string.Format("{0}{1} {2}", StringConstants.Level, dataEnemyItem.level, dataEnemyItem.playerName));

			// Filled icons stay contiguous because null hero entries are skipped without advancing
			// heroIndex. For example, heroes [A, null, B] with four icons show A and B in the
			// first two icons and hide the last two.
			int maxHeroCount = UnityEngine.Mathf.Min(dataEnemyItem.heroDatas.Count, heroIcons.Length);
			int heroIndex = 0;
			for (int i = 0; i < maxHeroCount; ++i)
			{
				DataSimpleHeroInfo heroData = dataEnemyItem.heroDatas[i];
				if (heroData == null)
				{
					continue;
				}

				HeroIconViewData heroViewData = new HeroIconViewData() { isMain = heroData.isMainHero };
				// Only the main hero uses the opponent's face and hair settings.
				if (heroViewData.isMain)
				{
					heroViewData.faceId = dataEnemyItem.faceId;
					heroViewData.hairColorId = dataEnemyItem.hairColor;
					heroViewData.hairId = dataEnemyItem.hairId;
				}
				heroViewData.heroId = heroData.heroId;
				heroViewData.augiteId = heroData.augiteId;
				heroViewData.upStar = heroData.heroUpStars;
				heroIcons[heroIndex].SetActiveEx(true);
				heroIcons[heroIndex].Show(heroViewData);
				heroIndex++;
			}

			while (heroIndex < heroIcons.Length)
			{
				heroIcons[heroIndex++].SetActiveEx(false);
			}

			// The probability depends on the current fragment, the opponent's fight power and
			// whether the opponent is a player or a robot.
			ConfItemTreasureFragment confFragment = Config.Get<ConfItemTreasureFragment>(Singleton<DataRun>.Instance.plunders.PlunderFragmentId);
			int probability = Bean<TreasurePlunderMan>.Instance.GetPlunderProbability(confFragment, cachedData.info.fightPower, cachedData.isRole ? PlunderType.Role : PlunderType.Robot);
			probabilityLabel.SetTextEx(Bean<TreasurePlunderMan>.Instance.GetProbabilityLocale(probability));
		}

		public void OnClickPlunder()
		{
			if (cachedData == null)
			{
				LogMan.Warning("cachedData is null");
				return;
			}

			// 进攻挑战次数是否足够
			if (!DungeonTool.CheckDungeonCostIsEnough(Config.treasureplunderconst.dungeon_id))
			{
				return;
			}

			// Enters the plunder dungeon against this opponent's guid, passing the current
			// fragment id as the extra argument.
			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.TreasurePlunder, Config.treasureplunderconst.dungeon_id, cachedData.info.playerGuid, 0, new object[]
			{
				Singleton<DataRun>.Instance.plunders.PlunderFragmentId
			});
		}

		public void OnClickPlunderX()
		{
			if (cachedData == null)
			{
				LogMan.Warning("cachedData is null");
				return;
			}

			// 进攻挑战次数是否足够
			if (!DungeonTool.CheckDungeonCostIsEnough(Config.treasureplunderconst.dungeon_id))
			{
				return;
			}

			List<int> fragmentIds = new List<int>();
			fragmentIds.Add(Singleton<DataRun>.Instance.plunders.PlunderFragmentId);

			if (GUIHeroFightPowerIndicator.Instance != null)
			{
				GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
			}

			// A player opponent is cleaned out once, using its guid. A robot passes guid 0 and the
			// configured cleanout_times.
			TreasurePlunderCleanoutController cleanoutController = new TreasurePlunderCleanoutController(fragmentIds,
				cachedData.isRole?cachedData.info.playerGuid:0, cachedData.isRole?1:Config.treasureplunderconst.cleanout_times);
			cleanoutController.FetchData(1, () =>
			{
				Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdTreasurePlunderCleanoutResult, cleanoutController), new UINodeEventListener()
				{
					onNodeFinish = (UINodeEvent evt) => OnCleanoutResultClose(evt)
				});
			});
		}

		/// <summary>
		/// When the opponent list window's command exists, calls UpdateCmd on it with a delegate
		/// that leaves the command unchanged.
		/// </summary>
		private void OnCleanoutResultClose(UINodeEvent node)
		{
			GUITreasurePlunderOpponentList.Cmd cmd = Bean<UIMan>.Instance.GetCmd<GUITreasurePlunderOpponentList.Cmd>(CmdID.CmdTreasurePlunderOpponentList);
			if (cmd != null)
			{
				Bean<UIMan>.Instance.UpdateCmd<GUITreasurePlunderOpponentList.Cmd>(delegate(GUITreasurePlunderOpponentList.Cmd updatedCmd)
				{
				});
			}
		}
	}
}
