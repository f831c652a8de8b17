/*
 * Scores the gems worn by one troop slot. For each gem slot it shows the gem icon with its own
 * score, or an empty marker. It then shows the total score and the sprite for the grade that total
 * falls into, all computed by WearablesGradingMan.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 宝石评分弹窗: the gem score of one troop slot — each worn gem with its own score, the total
	/// and its grade sprite (WearablesGradingMan).
	/// </summary>
	public class GUIGemGrading : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdGemGrading) { }

			public TroopDataProvider TroopData;
			public int TroopIndex;
		}

		public UIUnifiedIcon[] gem_icons;
		public UILabel[] gem_scores;
		public GameObject[] gem_empties;
		public UILabel total_score_label;
		public UISprite grade_sprite;
		public Collider close_btn;

		protected override void OnInit()
		{
			close_btn.OnClick(OnCloseWindow);
		}

		protected override void OnRefresh()
		{
			var cmd = GetCmd<Cmd>();
			if (cmd == null || cmd.TroopData == null) return;

			WearablesGradingMan grading = Bean<WearablesGradingMan>.Instance;
			for (int slot = 0; slot < gem_icons.Length; slot++)
			{
				// gem_icons sets the loop length, and slots at or past GemSlotCount count as
				// empty. The length checks below keep shorter empty-marker or score arrays from
				// being indexed out of range.
				DataItemGem gem = slot < grading.GemSlotCount ? cmd.TroopData.FindGemAt(cmd.TroopIndex, slot) : null;
				gem_icons[slot].SetActiveEx(gem != null);
				if (slot < gem_empties.Length)
					gem_empties[slot].SetActiveEx(gem == null);
				if (slot < gem_scores.Length)
					gem_scores[slot].SetActiveEx(gem != null);
				if (gem == null) continue;

				gem_icons[slot].Params.HasInfoDialog = false;
				gem_icons[slot].Show(gem).SetName(gem.NameWithColor);
				if (slot < gem_scores.Length)
					gem_scores[slot].SetTextEx(grading.CalcGemScore(cmd.TroopData, cmd.TroopIndex, slot));
			}

			// The total comes from CalcGemsScore, not from adding up the per-slot labels.
			int score = grading.CalcGemsScore(cmd.TroopData, cmd.TroopIndex);
			total_score_label.SetTextEx(score);
			grade_sprite.SetSpriteEx(grading.GetGemGradeSprite(grading.GradeGems(score)));
		}

		private void OnCloseWindow()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemGrading);
		}
	}
}
