/*
 * Debug console page that draws IMGUI controls and turns each click into a TaskDebugCommand which
 * is queued and sent with NetworkMan.SyncCommit. Some actions also update local manager state
 * first, such as the endless floor or the tournament rank. The dungeon button grid is rebuilt from
 * the chapter configs on every OnGUI pass, so its "[o]" finished marks follow the current state.
 * The text fields are read only when their Go button is pressed, and int.Parse throws on text that
 * is not a number.
 */
using UnityEngine;
using CALTAVIA.Unity;
using LitJson;
using System.Collections.Generic;
using System;

namespace CALTAVIA.Game
{
	public class ConsolePageDungeon: ConsolePage
	{
		/// <summary>
		/// When true, a grid click finishes only that dungeon; when false, a click finishes or
		/// clears a whole range (see OnClickDungeon).
		/// </summary>
		bool singleMode = false;
		/// <summary>
		/// Expected as "chapter-index", e.g. "3-5"; without a '-' the read of texts[1] throws.
		/// </summary>
		string chapLevel;
		/// <summary>
		/// Only the number before the first '-' is used.
		/// </summary>
		string floorSection;

		public ConsolePageDungeon() : base("dungeon") {
		}

		public override void OnGUI()
		{
			GUILayout.BeginVertical ("box");
			AppendFinishAll ();
			singleMode = GUILayout.Toggle (singleMode, "singleMode");
			Button ("SkipAllChapterAnims", SkipAllChapterAnims, 1);
			AppendFinishTo ();
			GUILayout.EndVertical ();
		}

		void AppendFinishTo() {
			GUILayout.BeginHorizontal ();
			DrawBtnGrids (GetToSwitchDungeons ());
			GUILayout.EndHorizontal ();
		}

		void AppendFinishAll() {
			GUILayout.BeginHorizontal ();
			// Star counts go through ClampStar, so 1 gives one star and 7 gives the maximum.
			Button ("FinishAll*", ()=>FinishAll(1), 1);
			Button ("FinishAll***", ()=>FinishAll(7), 1);
			Button ("FshHeroTri", ()=>FinishHeroTrialAll(7), 1);
			Button ("FshHTri0_3", ()=>FinishHeroTrialChapter0To3(7), 1);
			Button ("DanUp", TournamentDanUp, 1);
			Button ("DanDown", TournamentDanDown, 1);
			GUILayout.EndHorizontal ();

			using (new GUILayout.HorizontalScope ())
			{
				GUILayout.Label ("HeroTrialFinishTo");
				chapLevel = TextField (chapLevel);
				Button ("Go", HeroTrialFinishTo, 1);
			}
			GUILayout.Label ("英雄试炼轮数:" + Bean<HeroTrialMan>.Instance.HeroTrialRoundCount.ToString ());

			using (new GUILayout.HorizontalScope ())
			{
				GUILayout.Label ("EndChanllengeFinishTo");
				floorSection = TextField (floorSection);
				Button ("Go", EndlessChallengeFinishTo, 1);
			}


			using (new GUILayout.HorizontalScope ())
			{
				GUILayout.Label ("TournamentCredit");
				credit = IntField (credit);
				Button ("Set", TournamentCredit, 1);
			}
		}

		void EndlessChallengeFinishTo() {
			string[] texts = floorSection.Split ('-');
			int floletId = int.Parse (texts [0]);
			var cmd = new TaskDebugCommand();
			cmd.QueueSendSkipEndlessMessage (floletId);
			// The local floor id is set before the command is committed.
			Bean<EndlessChallengeMan>.Instance.CurrFloorId = floletId;
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}

		private int credit;
		void TournamentDanUp() {
			var confTournamet = Bean<TournamentMan>.Instance.GetCurrentRank ();
			var rankList = Singleton<DataRun>.Instance.tournament.rankList;
			// If the current rank is not in the list, IndexOf gives -1 and the step up selects the
			// rank at index 0.
			int index = rankList.IndexOf (confTournamet);
			if (index+1 < rankList.Count) {
				var nextRank = rankList [index + 1];
				var cmd = new TaskDebugCommand ();
				cmd.QueueSendTournamentDan (nextRank.id);
				Bean<TournamentMan>.Instance.UpdateData (nextRank.id, 0, 0);
				LogMan.Warning ("段位变为:{0}", Locale.L (nextRank.name));
				Bean<NetworkMan>.Instance.SyncCommit (cmd);
			}
		}

		void TournamentDanDown() {
			var confTournamet = Bean<TournamentMan>.Instance.GetCurrentRank ();
			var rankList = Singleton<DataRun>.Instance.tournament.rankList;
			int index = rankList.IndexOf (confTournamet);
			// The step is taken only when index is 2 or more; for example, from index 2 it moves
			// to index 1.
			if (index-1 > 0) {
				var nextRank = rankList [index - 1];
				var cmd = new TaskDebugCommand ();
				cmd.QueueSendTournamentDan (nextRank.id);
				Bean<TournamentMan>.Instance.UpdateData (nextRank.id, 0, 0);
				LogMan.Warning ("段位变为:{0}", Locale.L (nextRank.name));
				Bean<NetworkMan>.Instance.SyncCommit (cmd);
			}
		}

		void TournamentCredit() {
			var confTournamet = Bean<TournamentMan>.Instance.GetCurrentRank ();
			// Credit is sent only for ranks whose max_star is 0 and only when the entered value is
			// non-negative; otherwise the click does nothing.
			if (confTournamet.max_star == 0) {
				if (credit >= 0) {
					var cmd = new TaskDebugCommand ();
					cmd.QueueSendTournamentCredit (credit);
					Bean<TournamentMan>.Instance.UpdateData (confTournamet.id, 0, credit);
					LogMan.Warning ("积分变为:{0}", credit);
					Bean<NetworkMan>.Instance.SyncCommit (cmd);
				}
			}
		}

		void HeroTrialFinishTo() {
			string[] texts = chapLevel.Split ('-');
			var dungeonIds = new List<int>();

			int chapter = int.Parse (texts [0]);
			int dungeonInChapterIndex = int.Parse (texts [1]);
			//前面的章节完全打通
			for (int i = 1; i < chapter; ++i) {
				var tempDungeonIds = Bean<HeroTrialMan>.Instance.GetDungeonIdsByChapterId (i);
				if (tempDungeonIds != null) {
					dungeonIds.AddRange (tempDungeonIds);
				}
			}
			//当前章节打通
			var dungeonIdsInChapter = Bean<HeroTrialMan>.Instance.GetDungeonIdsByChapterId (chapter);
			// Adds the first index-1 dungeons of the target chapter. So "3-5" finishes chapters 1
			// and 2 and dungeons 1 to 4 of chapter 3, which leaves the fifth as the next one. An
			// index past the chapter's length throws.
			for (int i = 0; i < (dungeonInChapterIndex - 1); ++i) {
				dungeonIds.Add (dungeonIdsInChapter [i]);
			}

			var cmd = new TaskDebugCommand ();
			// The star count is fixed at 7 here, whatever was typed.
			cmd.QueueUpdateDungeons (dungeonIds.ToArray (), ClampStar(7));
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}

		void FinishHeroTrialChapter0To3(int star)
		{
			var dungeonIds = Bean<HeroTrialMan>.Instance.GetDungeonIdsByChapterId(Bean<HeroTrialMan>.Instance.CurrentChapterId);
			var newDungeonIds = new List<int>(dungeonIds);
			// Drops the last dungeon of the current chapter, so all the others are finished. An
			// empty chapter makes RemoveAt(-1) throw.
			newDungeonIds.RemoveAt(dungeonIds.Count - 1);
			var cmd = new TaskDebugCommand();
			cmd.QueueUpdateDungeons(newDungeonIds.ToArray(), ClampStar(star));
			Bean<NetworkMan>.Instance.SyncCommit(cmd);

		}
		void FinishHeroTrialAll(int star)
		{
			int[] ids = Bean<HeroTrialMan>.Instance.GetAllDungeonIds().ToArray();
			var cmd = new TaskDebugCommand();
			cmd.QueueUpdateDungeons(ids, ClampStar(star));
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}

		void FinishAll(int star)
		{
			FinishAllChapters (star);
		}

		void OnClickDungeon(int dungeonId) {
			if (singleMode) {
				FinishDungeon(dungeonId, 7);
			} else {
				// An unfinished dungeon finishes the range before it; a finished one clears itself
				// and every dungeon after it.
				bool is_finish_to = !Bean<DungeonMan>.Instance.IsFinished(dungeonId);
				FinishDungeonTo(dungeonId, 7, is_finish_to);
			}
		}

		/// <summary>
		/// Walks all dungeons in chapter order and flips the adding flag at dungeonId. For the
		/// order [a,b,c,d] with target c, true gives [a,b] and false gives [c,d]. If the target is
		/// absent, true gives every id and false gives none.
		/// </summary>
		static List<int> GetList(int dungeonId, bool is_finish_to) {
			List<int> dungeonIds = new List<int> ();
			int[] chapterIds = Bean<DungeonMan>.Instance.GetDungeonChapterIds ();
			var adding = is_finish_to;
			for (int i = 0; i < chapterIds.Length; ++i) {
				int chapterId = chapterIds [i];
				var conf = Config.Get<ConfDungeonChapter> (chapterId, true);
				for (int j = 0; j < conf.dungeons.Length; ++j) {
					var id = conf.dungeons [j];
					if(id == dungeonId) adding = !adding;
					if (adding) {
						dungeonIds.Add (id);
					}
				}
			}
			return dungeonIds;
		}

		Cmd[] GetToSwitchDungeons() {
			var cmds = new List<Cmd> ();
			var chapterIds = Bean<DungeonMan>.Instance.GetDungeonChapterIds ();
			foreach (var chapId in chapterIds) {
				var conf = Config.Get<ConfDungeonChapter> (chapId, true);
				foreach (var id in conf.dungeons) {
					var key = id + (Bean<DungeonMan>.Instance.IsFinished (id) ? "[o]" : string.Empty);
					// A per-iteration local is captured so each button's closure keeps its own
					// dungeon id.
					int dun = id;
					cmds.Add (new Cmd (key, ()=> OnClickDungeon (dun), 1));
				}
			}
			return cmds.ToArray ();
		}

		void SkipAllChapterAnims() {
			SkipChapterAnimations ();
		}

		public static void FinishDungeon(int id, int star) {
			// Ids unknown to DungeonMan are ignored and nothing is sent.
			if(Bean<DungeonMan>.Instance.Contains(id)) {
				var cmd = new TaskDebugCommand();
				cmd.QueueUpdateDungeon(id, star);
				Bean<NetworkMan>.Instance.SyncCommit(cmd);
			}
		}

		public static void FinishDungeonTo(int id, int star, bool is_finish_to) {
			// Clearing sends 0 stars; the ClampStar call below leaves 0 unchanged.
			star = is_finish_to ? ClampStar (star) : 0;
			var ids = GetList (id, is_finish_to);
			var cmd = new TaskDebugCommand();
			cmd.QueueUpdateDungeons(ids.ToArray(), ClampStar(star));
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}

		public static void FinishAllChapters(int star)
		{
			// Normal and hard chapters are sent as two separate commits.
			FinishChapters (0, star);
			FinishChapters (1, star);
		}

		public static void FinishChapters(int difficulty, int star)
		{
			switch (difficulty) {
			case 0:
				difficulty = (int)DungeonChaptersType.DUNGEONCHAPTERS_NORMAL;
				break;
			case 1:
				difficulty = (int)DungeonChaptersType.DUNGEONCHAPTERS_HARD;
				break;
			// Any other value becomes -1, and GetChapters then gathers only chapters whose type
			// equals that value.
			default:
				difficulty = -1;
				break;
			}
			var cmd = new TaskDebugCommand();
			cmd.QueueUpdateDungeons(GetChapters((DungeonChaptersType)difficulty), ClampStar(star));
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}

		static int ClampStar(int star) {
			// Keeps star within 0 to 7, for example 9 gives 7 and -2 gives 0.
			return Mathf.Max (0, Mathf.Min (star, 7));
		}

		static int[] GetChapters(DungeonChaptersType difficulty)
		{
			List<int> dungeonIds = new List<int> ();
			int[] chapterIds = Bean<DungeonMan>.Instance.GetDungeonChapterIds ();
			foreach (var chapId in chapterIds) {
				var conf = Config.Get<ConfDungeonChapter> (chapId, true);
				// Dungeon ids are collected in chapter order, only from chapters of the requested
				// type.
				if (conf.type == difficulty) {
					dungeonIds.AddRange (conf.dungeons);
				}
			}
			return dungeonIds.ToArray ();
		}

		public static void SkipChapterAnimations()
		{
			foreach (var chapterId in Bean<DungeonMan>.Instance.GetDungeonChapterIds()) {
				// Marks each chapter's animation as played through DungeonMan; no network command
				// is sent.
				Bean<DungeonMan>.Instance.OnChapterAnimPlayed (chapterId);
			}
		}

		/// <summary>
		/// 重置副本每日次数
		/// </summary>
		/// <param name="id">副本Id</param>
		public static void ResetDailyPlayTimes(int id)
		{
			var cmd = new TaskDebugCommand();
			// Sets the stage's enter count to 0 and commits the change at once.
			cmd.QueueSetStageEnterTimes(id, 0);
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}
	}
}
