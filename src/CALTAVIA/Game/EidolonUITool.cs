/*
 * Opens the eidolon unlock and advent screens, and answers whether the advent guide should appear
 * by reading flags from EidolonMan. The unlock screen is shown from a callback that runs after its
 * animation is preloaded. Both advent entry points build the default command for their screen id
 * and show it.
 */
#region Namespace

using CALTAVIA.Unity;

#endregion

namespace CALTAVIA.Game
{
	public static class EidolonUITool
	{
		#region Unlock

		public static void ShowEidolonUnlock(GUIEidolonUnlock.Cmd cmd, UINodeEventListener listener = null)
		{
			// A null cmd or a null Eidolon returns without doing anything.
			if (cmd == null || cmd.Eidolon == null)
			{
				return;
			}

			AnimPreloader.PreloadAndPlay(cmd.Eidolon.Conf.anim_id, null, () =>
			{
				Bean<UIMan>.Instance.NavigateShow(cmd, listener);
			});
		}

		#endregion

		#region Advent
		
		//是否在主界面显示绝灵特性icon引导
		public static bool ShouldShowEidolonAventIconInMainTown()
		{
			return Bean<EidolonMan>.Instance.IsAdventEidolonLocked
				&& Bean<EidolonMan>.Instance.IsAdventInProgress;
		}
		
		// 是否在主界面进入绝灵的引导界面
		public static bool ShouldShowEidolonAdventInMainTown()
		{
			return Bean<EidolonMan>.Instance.IsAdventEidolonLocked
				&& Bean<EidolonMan>.Instance.IsAdventFullProgress;
		}

		// 是否在战斗胜利环节进入绝灵的引导界面
		public static bool ShouldShowEidolonAdventInBattle()
		{
			// Unlike the main-town checks, this one also requires HasAdventProgressed.
			return Bean<EidolonMan>.Instance.HasAdventProgressed
				&& Bean<EidolonMan>.Instance.IsAdventEidolonLocked
				&& Bean<EidolonMan>.Instance.IsAdventInProgress;
		}

		public static void ShowEidolonAdventInMainTown(UINodeEventListener listener)
		{
			ShowEidolonAdvent(CmdID.CmdEidolonAdvent, listener);
		}

		public static void ShowEidolonAdventInBattle(UINodeEventListener listener)
		{
			ShowEidolonAdvent(CmdID.CmdEidolonAdventInBattle, listener);

			// 让解锁引导在这部分被消费
			Bean<EidolonMan>.Instance.ConsumeAdventProgressChange();
		}

		/// <summary>
		/// The two callers differ only in the CmdID; the command is the UI architecture's default
		/// for that id.
		/// </summary>
		private static void ShowEidolonAdvent(CmdID cmdId, UINodeEventListener listener)
		{
			UIArchitectureMan architectureMan = Bean<UIMan>.Instance.architectureMan;
			CmdBase cmd = architectureMan.CreateDefaultCmd(cmdId);
			Bean<UIMan>.Instance.NavigateShow(cmd, listener);
		}

		#endregion
	}
}
