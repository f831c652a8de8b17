/*
 * Static helpers for faction reinforcement, where members of the player's faction can be hired
 * into dungeons. They build the list of hireable members sorted by fight power, open the
 * reinforcement screens, read and set the local player's hire-ready flag, count the indicator
 * badge, and forward some calls to the Lua module CALTAVIA.FactionReinforceMan. The static
 * dungeonParams is shared state: OpenFactionReinforceDungeonEnter stores it and CommitDungeonEnter
 * passes it on. The open call must therefore come first, and each later open replaces the stored
 * value.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public static class FactionReinforcementTools
	{
		private const string OnDungeonOverFuncName = "OnDungeonOverWinWithFactionReinforce";
		private const string GetReinforceEventIndicatorCount = "GetEventNotGained";

		/// <summary>
		/// Holds the extra parameters from the most recent OpenFactionReinforceDungeonEnter call
		/// that got past the membership check.
		/// </summary>
		private static object[] dungeonParams;

		#region API
		public static FactionReinforceInfos[] GetFactionReinforceInfoes()
		{
			// The temporary list is released when the using block ends. ToArray copies its
			// contents out first.
			using (TempList<FactionReinforceInfos> list = TempList<FactionReinforceInfos>.Alloc())
			{
				DataFaction data = Bean<LocalUserFactionMan>.Instance.MyFaction;
				if (data != null)
				{
					FactionMemberCollection members = data.Members;
					foreach (var each in members)
					{
						// Members without a leader hero are skipped because the
						// FactionReinforceInfos constructor reads the hero's cfgId.
						if (each != null && each.LeaderHero != null)
						{
							list.Add(new FactionReinforceInfos(each));
						}
					}
					// Sorts by descending fight power, so a member with 5000 comes before one with
					// 3000.
					list.Sort((left, right) =>
					{
						return right.fightPower.CompareTo(left.fightPower);
					});
				}
				// If the player has no faction, this returns an empty array.
				return list.ToArray();
			}
		}

		public static void OpenFactionReinforceList()
		{
			Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdFactionReinforceGroup), null);
			// Records when the list was last opened. GetNumOfNewIndicator compares the current
			// time against this value.
			Bean<SettingsMan>.Instance.dataSaveLocal.checkFactionReinforceTime = Bean<TimeMan>.Instance.Now;
			Bean<SettingsMan>.Instance.SaveLocal();
		}

		public static void OpenFactionReinforceDungeonEnter(DungeonPlayType type, int dungeonId, long opponentId, params object[] param)
		{
			// A player who fails the membership check gets a yes/no dialog instead. Answering yes
			// closes the dungeon info and obtain-way windows and opens the faction module. The
			// hire screen is not shown either way.
			if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
			{
				string title = Locale.L("ui.path.find.error.faction.confirm.title");
				string message = Locale.L("ui.path.find.error.faction.confirm.info");
				string yes = Locale.L("ui.path.find.error.faction.confirm.yes");
				string no = Locale.L("ui.path.find.error.faction.confirm.no");

				UINodeEventListener listener = new UINodeEventListener();
				listener.onNodeFinish = (UINodeEvent o) =>
				{
					if (o.BoolenParam)
					{
						Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDungeonInfo, null);
						GUIObtainWay.CloseWindows();
						JumpTool.OpenModule(ModuleName.MODULE_NAME_FACTION);
					}
				};
				DialogCreator.ShowYesNoMessage(title, message, yes, no, listener);
				return;
			}

			ConfDungeon dungeonConfig = Config.Get<ConfDungeon>(dungeonId);
			if (dungeonConfig == null)
			{
				LogMan.Crash("dungeon 找不到{0}", dungeonId);
			}
			CmdUniversal cmd = new CmdUniversal(CmdID.CmdFactionReinforceHire);
			cmd.Set("recommandFightPower", dungeonConfig.req_fight_power);
			cmd.Set("dungeonType", (int)type);
			cmd.Set("dungeonId", dungeonId);
			cmd.Set("opponentId", opponentId);
			// Stored here so that CommitDungeonEnter can pass the parameters on when the player
			// confirms entry.
			dungeonParams = param;
			Bean<UIMan>.Instance.NavigateShow(cmd, null);
		}

		/// <summary>
		/// Looks up the local player's member entry by role id. The getter returns false when there
		/// is no faction or no matching entry, and the setter then does nothing.
		/// </summary>
		public static bool IsSelfBeHired
		{
			get
			{
				DataFaction data = Bean<LocalUserFactionMan>.Instance.MyFaction;
				if (data != null)
				{
					DataFactionMember member = data.Members.Find(Bean<RoleMan>.Instance.RoleId);
					if (member != null)
						return member.ReadyBeHired;
				}
				return false;
			}

			set
			{
				DataFaction data = Bean<LocalUserFactionMan>.Instance.MyFaction;
				if (data != null)
				{
					DataFactionMember member = data.Members.Find(Bean<RoleMan>.Instance.RoleId);
					if (member != null)
						member.ReadyBeHired = value;
				}
			}
		}

		public static void OnDungeonOverWinWithFactionReinforce(long playerId, DungeonPlayType playType, int dungeonId)
		{
			Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FactionReinforceMan", OnDungeonOverFuncName, playerId, (int)playType, dungeonId);
		}

		public static int GetNumOfNewIndicator()
		{
			// The count adds 1 when the player is not ready to be hired, 1 more when the list was
			// never opened or IsMoreThanOneDay reports true for the last check, plus the Lua
			// count. For example, not hired, a check long ago and a Lua result of 3.0 give 1 + 1 +
			// 3 = 5.
			int result = IsSelfBeHired ? 0 : 1;
			if (Bean<SettingsMan>.Instance.dataSaveLocal.checkFactionReinforceTime > 0)
				result += Bean<TimeMan>.Instance.IsMoreThanOneDay(Bean<TimeMan>.Instance.Now, Bean<SettingsMan>.Instance.dataSaveLocal.checkFactionReinforceTime) ? 1 : 0;
			else
				result += 1;

			// The Lua result counts only when exactly one value is returned. It is unboxed as a
			// double and then truncated to an int.
			object[] objs = Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.FactionReinforceMan", GetReinforceEventIndicatorCount);
			if (objs != null)
			{
				if (objs.Length == 1)
				{
					result += (int)((double)objs[0]);
				}
			}

			return result;
		}
		/// <summary>
		/// Closes the obtain-way windows, then enters the dungeon with the hire id and the
		/// parameters saved by the last OpenFactionReinforceDungeonEnter call.
		/// </summary>
		public static void CommitDungeonEnter(DungeonPlayType type, int dungeonId, long opponentId, long hireId)
		{
			GUIObtainWay.CloseWindows();
			Bean<DungeonMan>.Instance.CommitDungeonEnter(type, dungeonId, opponentId, hireId, dungeonParams);
		}
		#endregion
	}
}
