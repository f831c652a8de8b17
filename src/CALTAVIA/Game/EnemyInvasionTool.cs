/*
 * Starts a fight against an enemy invader, chosen by its index in EnemyInvasionMan.Invaders,
 * either directly or through faction reinforcement. Each entry point checks in order: cost of the
 * invasion dungeon, index range, a non-null invader, then package space, and stops at the first
 * failure. Only the direct fight also requires the invasion config.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public static class EnemyInvasionTool
	{
		public static void FightInvader(int index)
		{
			if (!DungeonTool.CheckDungeonCostIsEnough(Config.invasionconst.dungeon_id))
				return;
			if (Bean<EnemyInvasionMan>.Instance.Invaders == null || index < 0 || index >= Bean<EnemyInvasionMan>.Instance.Invaders.Count)
				return;
			var invaderData = Bean<EnemyInvasionMan>.Instance.Invaders[index];
			if (invaderData == null)
				return;
			var invasionConf = Config.Get<ConfEnemyInvasion>(invaderData.invasion_id);
			if (invasionConf == null)
				return;
			if (ItemTool.CheckPackageIsFull(false, new[] { CmdID.CmdDungeonMain }, 0))
				return;
			// All checks have passed; the fight is committed by index, not by invader id.
			Bean<EnemyInvasionMan>.Instance.CommitFightInvader(index);
		}

		public static void ShowFactionFeinforce(int index)
		{
			if (!DungeonTool.CheckDungeonCostIsEnough(Config.invasionconst.dungeon_id))
				return;
			if (Bean<EnemyInvasionMan>.Instance.Invaders == null || index < 0 || index >= Bean<EnemyInvasionMan>.Instance.Invaders.Count)
				return;
			var invaderData = Bean<EnemyInvasionMan>.Instance.Invaders[index];
			if (invaderData == null)
				return;
			if (ItemTool.CheckPackageIsFull(false, new[] { CmdID.CmdDungeonMain }, 0))
				return;
			// Hands the invasion dungeon id, the invader's opponent_id and the index to the
			// reinforcement screen.
			FactionReinforcementTools.OpenFactionReinforceDungeonEnter(DungeonPlayType.EnemyInvasion, Config.invasionconst.dungeon_id, invaderData.opponent_id, index);
		}
	}
}
