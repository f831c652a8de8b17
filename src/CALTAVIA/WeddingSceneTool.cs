/*
 * Static helpers for the wedding scene. They read hair colours from config and the stage's spawn
 * position, show the host bonus dialog, and send room-expand and summon requests whose accepted
 * replies are passed on to the Lua-side FF.WeddingSceneMan.
 */
using System.Collections.Generic;
using Client;
using Client.StageUnits;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA
{
	public static class WeddingSceneTool
	{
		public static FFColor GetHostHairColor()
		{
			// Without host info, the hair and colour IDs stay 0.
			int hairId = 0;
			int colorId = 0;
			HostPlayerInfo hostInfo = PlayerInfoManager.Instance.GetHostPlayerInfo();
			if (hostInfo != null)
			{
				hairId = hostInfo.HairStyle;
				colorId = hostInfo.HairColorID;
			}

			return GetHairColor(hairId, colorId);
		}
	
		public static FFColor GetHairColor(int hairId, int colorId)
		{
			var conf = Config.Get<ConfRoleHair>(hairId, true);
			// White is returned when the hair config or its colour list is missing, or colorId is
			// not below the list length.
			if (conf != null &&  conf.diy_colors != null && conf.diy_colors.Length > colorId)
			{
				return conf.diy_colors[colorId];
			}

			return FFColor.white;
		}

		public static FFVector3 GetStageBirthPosition()
		{
			if (StageManager.Instance.CurrentStage != null)
			{
				return StageManager.Instance.CurrentStage.GetStageBirthPosition();
			}

			// Zero when no stage is loaded.
			return FFVector3.zero;
		}

		public static void ShowHostAwardDialog(int weddingCfgId, int index, bool canAward, bool hasAward)
		{
			var conf = Config.Get<ConfWeddingScene>(weddingCfgId, true);
			if (null == conf)
				return;

			// index selects a host bonus tier; a missing tier shows nothing.
			if (conf.host_bonuses == null || conf.host_bonuses.Length <= index)
			{
				return;
			}

			// The description is localised with the tier's contribution value as its argument.
			var cmd = new GUIDialogAward.Cmd
			{
				title = Locale.L("ui.wedding.scene.host.bonus.tip.title"),
				desc = Locale.L("ui.wedding.scene.host.bonus.tip.desc", 
				                conf.host_bonuses[index].contribution),
				bonus_list = new List<ConfBonus>(),
			};
			cmd.bonus_list.AddRange(conf.host_bonuses[index].bonuses);
			cmd.can_award = canAward;
			cmd.has_awarded = hasAward;

			Bean<UIMan>.Instance.NavigateShow(cmd);
		}

		public static void CommitRoomExpand(int weddingCfgId)
		{
			var t = new TaskWeddingExpandRoom(weddingCfgId);
			// OnRoomExpand runs when the task finishes.
			t.OnFinish(OnRoomExpand);
			Bean<NetworkMan>.Instance.SyncCommit(t);
		}

		public static void CommitSummon()
		{
			var t = new TaskWeddingSummon();
			t.OnFinish(OnSummon);
			Bean<NetworkMan>.Instance.SyncCommit(t);
		}

		private static void OnRoomExpand(NetworkTask t)
		{
			var tk = t as TaskWeddingExpandRoom;
			if (tk != null && tk.IsAccpeted)
			{
				var result = tk.GetResult() as TaskWeddingExpandRoom.Result;
				if (result != null)
				{
					// The award is applied to items before Lua is notified; the Lua call still
					// runs when the result is missing.
					Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.award);
				}

				Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingSceneMan", "OnHostExpand");
			}
		}

		private static void OnSummon(NetworkTask t)
		{
			var tk = t as TaskWeddingSummon;
			// Rejected tasks, or tasks of another type, are ignored.
			if (tk != null && tk.IsAccpeted)
			{
				Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingSceneMan", "OnHostSummon");
			}
		}
	}
}
