/*
 * Draws one team dungeon row from its ConfTeamDungeon and the ConfDungeon it refers to.
 * OnItemDataUpdated looks up the dungeon config and sets up the first-pass award button. It then
 * picks one of three looks: unlocked, level reached but still locked, or level not reached. The
 * award button's click handler is rebound on every update from DataRun's passed and
 * first-pass-claimed sets.
 */
using UnityEngine;
using System.Linq;
using System;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUITeamDungeonListItem : UIListItem
	{
		public UILabel nameLabel;
		public UILabel unlockLevelLabel;
		public UIButtonScale itemColliderScale;

		public GameObject dungeonLockArea;
		public GameObject dungeonLockLabel;

		public GameObject artUnlockLevel;
		public UILabel artUnlockLevelLabel;
		public UISprite bossSprite;
		public GameObject lockFlag;
		public UIWidget root;
		public GameObject indicator;
		public GameObject selectedFlag;
		public GameObject starStatus;

		public GameObject btnAward;
		public GameObject awardEffect;
		public TweenRotation awardTween;

		public UISprite bgSprite;
		public UISprite colorSprite;

		private ConfTeamDungeon confTeamDungeon;
		private ConfDungeon confDungeon;

		public override bool IsRightItemForData(object d)
		{
			return d is ConfTeamDungeon;
		}

		public override void OnItemDataUpdated(int index, object d)
		{
			// Reset first so null data cannot leave the previous row's dungeon in place.
			confDungeon = null;
			base.OnItemDataUpdated(index, d);
			// The direct cast throws for non-null data of another type; null goes through to the
			// placeholder branch.
			confTeamDungeon = (ConfTeamDungeon)d;
			if (confTeamDungeon!=null)
			{
				confDungeon = Config.Get<ConfDungeon>(confTeamDungeon.dungeon_id, false);
			}
			// Runs before the null check so the award button is hidden whenever either config is
			// missing.
			RefreshSelectedDungeonAward(confTeamDungeon, confDungeon);
			if (confDungeon != null)
			{
				bgSprite.SetSpriteEx(confTeamDungeon.bgSprite);
				TeamDungeonUITool.SetTeamDungeonBgColor(colorSprite, confTeamDungeon.element);

				bossSprite.SetSpriteEx(confDungeon.boss_portrait);
				nameLabel.SetTextEx(confTeamDungeon.Name);
				// Unlocked rows respond to presses, show the module unlock level in the art label,
				// and show the indicator when the first-pass award can be claimed.
				if (Bean<TeamDungeonMan>.Instance.IsTeamDungeonUnlocked(confTeamDungeon))
				{
					itemColliderScale.enabled = true;
					unlockLevelLabel.SetTextEx("");
					artUnlockLevel.SetActiveEx(true);
					artUnlockLevelLabel.SetTextEx(Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(confTeamDungeon.module, 1).ToStringEx());
					lockFlag.SetActiveEx(false);
					dungeonLockArea.SetActiveEx(false);
					CommonTools.SetGray(root, false);
					indicator.SetActiveEx(Bean<TeamDungeonMan>.Instance.TeamDungeonCanGotFirstPassAward(confTeamDungeon.id));
				}
				else
				{
					itemColliderScale.enabled = false;
					// Level reached but still locked: the hint naming the unlocking dungeon shows
					// only if the module has an unlock dungeon id above 0, that dungeon's team
					// dungeon is unlocked, and its config exists. In every other case the row is
					// grayed with no hint. For example, role level 30 with unlock level 25 and
					// unlock dungeon 12, whose team dungeon is unlocked, gives an ungrayed row
					// naming dungeon 12.
					if (Bean<RoleMan>.Instance.GetLevel() >= Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(confTeamDungeon.module, 1))
					{
						unlockLevelLabel.SetTextEx("");
						artUnlockLevel.SetActiveEx(true);
						artUnlockLevelLabel.SetTextEx(Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(confTeamDungeon.module, 1).ToStringEx());
						int unlockDungeonId = Bean<ModuleMan>.Instance.GetModuleUnlockedDungeonId(confTeamDungeon.module);
						if (unlockDungeonId > 0)
						{
							var unlockTeamDungeon = Bean<TeamDungeonMan>.Instance.GetDungeonRelatedTeamDungeon(unlockDungeonId);
							if (Bean<TeamDungeonMan>.Instance.IsTeamDungeonUnlocked(unlockTeamDungeon))
							{
								var unlockDungeonConf = Config.Get<ConfDungeon>(unlockDungeonId, false);
								if (unlockDungeonConf != null)
								{
									dungeonLockArea.SetActiveEx(true);
									dungeonLockLabel.SetTextEx(Locale.L("ui.team.dungeon.unlock.dungeon", unlockDungeonConf.Name));
									CommonTools.SetGray(root, false);
								}
								else
								{
									CommonTools.SetGray(root, true);
									dungeonLockArea.SetActiveEx(false);
								}
								
							}
							else
							{
								CommonTools.SetGray(root, true);
								dungeonLockArea.SetActiveEx(false);
							}
						}
						else
						{
							CommonTools.SetGray(root, true);
							dungeonLockArea.SetActiveEx(false);
						}
						lockFlag.SetActiveEx(false);
					}
					else
					{
						// Below the unlock level, the row is grayed and shows the required level
						// with the lock flag.
						CommonTools.SetGray(root, true);
						unlockLevelLabel.SetTextEx(Locale.L("ui.team.dungeon.unlock.level", Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(confTeamDungeon.module, 1)));
						artUnlockLevel.SetActiveEx(false);
						lockFlag.SetActiveEx(true);
						dungeonLockArea.SetActiveEx(false);
					}
					indicator.SetActiveEx(false);
				}
				// Marked selected when DataRun's selected team dungeon has the same id.
				selectedFlag.SetActiveEx(Singleton<DataRun>.Instance.teamDungeon.selectedTeamDungeon != null && Singleton<DataRun>.Instance.teamDungeon.selectedTeamDungeon.id == confTeamDungeon.id);

				starStatus.SetActiveEx(true);
				// The star status name is the difficulty's integer value as a string, so
				// difficulty value 2 sets status "2".
				UIStatus.SetStatus(starStatus, ((int)confTeamDungeon.difficulty).ToString());
			}
			else
			{
				bossSprite.SetSpriteEx(null);
				nameLabel.SetTextEx("???");
				lockFlag.SetActiveEx(false);
				selectedFlag.SetActiveEx(false);
				starStatus.SetActiveEx(false);
				indicator.SetActiveEx(false);
			}
		}

		private void RefreshSelectedDungeonAward(ConfTeamDungeon confTeamDungeon, ConfDungeon confDungeon)
		{
			// Clears any earlier handler so the rebinding below does not stack, and so rows
			// missing a config keep no handler.
			UIEventUtils.ResetOnClick(btnAward);
			if (confDungeon == null || confTeamDungeon == null)
			{
				btnAward.SetActiveEx(false);
				awardEffect.SetActiveEx(false);
			}
			else
			{
				var teamDungeon = Singleton<DataRun>.Instance.teamDungeon;
				// Passed and not yet claimed: the button, effect and tween are on, and a click
				// offers the claim. Passed and claimed: the button is hidden. Not passed: the
				// button shows without the effect, the tween is off, and a click only previews.
				if (teamDungeon.teamDungeonHasPass.Contains(confTeamDungeon.id))
				{
					if (teamDungeon.teamDungeonHasObatinFirstPassReward.Contains(confTeamDungeon.id))
					{
						btnAward.SetActiveEx(false);
						awardEffect.SetActiveEx(false);
					}
					else
					{
						btnAward.SetActiveEx(true);
						awardEffect.SetActiveEx(true);
						if(awardTween!=null)
							awardTween.enabled = true;
						UIEventUtils.OnClick(btnAward, OnFirstPassAwardCanGet);
					}
				}
				else
				{
					btnAward.SetActiveEx(true);
					awardEffect.SetActiveEx(false);
					if (awardTween != null)
						awardTween.enabled = false;
					UIEventUtils.OnClick(btnAward, OnFirstPassAwardCanNotGet);
				}
			}
		}

		private void OnFirstPassAwardCanNotGet()
		{
			if (confTeamDungeon != null)
			{
				// The config lookup only gates the dialog; the award items come from the team
				// dungeon config.
				var confDungeon = Config.Get<ConfDungeon>(confTeamDungeon.dungeon_id, true);
				if (confDungeon != null)
				{
					DialogCreator.ShowAwardDialog(Locale.L("ui.team.dungeon.first.pass.award.title"), "", confTeamDungeon.first_pass_drop_items, false,false, null);
				}
			}
		}

		private void OnFirstPassAwardCanGet()
		{
			if (confTeamDungeon != null)
			{
				var confDungeon = Config.Get<ConfDungeon>(confTeamDungeon.dungeon_id, true);
				if (confDungeon != null)
				{
					// The callback commits the first-pass award claim, reading the confTeamDungeon
					// field at the moment the callback runs.
					DialogCreator.ShowAwardDialog(Locale.L("ui.team.dungeon.first.pass.award.title"), "", confTeamDungeon.first_pass_drop_items, false, true,() =>
					{
						Bean<DungeonMan>.Instance.CommitGetTeamDungeonFirstPassAward(confTeamDungeon.id);
					});
				}
			}
		}
	}
}
