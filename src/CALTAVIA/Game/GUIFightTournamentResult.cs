/*
 * Plays the tournament result after a fight. The credit label counts from the pre-fight value to
 * the current one, while the star row moves one star at a time from the pre-fight rank and stars
 * toward the current ones. It switches rank when a rank's stars run out or are filled. OnInit
 * reads both states, OnShow draws the pre-fight state and arms the timers, and _OnLateUpdate
 * drives both animations each frame. Closing works only after both animations finish, and it calls
 * the command's OnClose before finishing.
 */
using System;
using CALTAVIA.Fight;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
	public class GUIFightTournamentResult : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Action OnClose;
			public Cmd(Action onClose) : base(CmdID.CmdFightTournamentResult)
			{
				OnClose = onClose;
			}
		}

		public Cmd Command
		{
			get
			{
				return GetCmd<Cmd>();
			}
		}

		public UnityEngine.Collider btnClose;

		public UITransformStatus starStatus;
		public UILabel lbCredit;
		public UISprite spRankIcon;
		public UILabel lbRankName;
		public UITransformStatus arrowStatus;

		public UnityEngine.GameObject[] goStar;
		public UnityEngine.GameObject[] goStarShow;
		public UnityEngine.GameObject[] goStarHide;
		public UnityEngine.GameObject goWin;
		public UnityEngine.GameObject goUp;
		public UnityEngine.GameObject goFall;
		public UITransformStatus status;

		/// <summary>
		/// starTimer paces each star step, creditTimer the credit count, rankWaitTimer the pause
		/// after a rank change, and rankTotalTimer how long the up or down arrow stays shown;
		/// OnShow redefines or exceeds each of them before use.
		/// </summary>
		private Unique.Counter starTimer = new Unique.Counter(0);
		private Unique.Counter creditTimer = new Unique.Counter(float.PositiveInfinity);
		private Unique.Counter rankWaitTimer = new Unique.Counter(1);
		private Unique.Counter rankTotalTimer = new Unique.Counter(2);
		private int newRank = 0;
		private int newCredit = 0;
		private int newStar = 0;
		private int preRank = 0;
		private int preStar = 0;
		private int preCredit = 0;

		/// <summary>
		/// Values the animation has reached so far; OnShow starts them at the pre-fight values.
		/// </summary>
		private int currentRank = 0;
		private int currentStar = 0;
		private int currentCredit = 0;
		private bool starAnimFinish = false;
		private bool creditAnimFinish = false;
		private string lastIconSprite;

		override protected void  OnInit()
		{
			var conf = Bean<TournamentMan>.Instance.GetCurrentRank();
			newRank = conf != null ? conf.id : 0;
			newStar = Bean<TournamentMan>.Instance.GetCurrentStar();
			newCredit = Bean<TournamentMan>.Instance.GetCurrentCredit();
			preRank = Bean<UnityFightMan>.Instance.Core.DataBeforeFight.TournamentRank;
			preStar = Bean<UnityFightMan>.Instance.Core.DataBeforeFight.TournamentStar;
			preCredit = Bean<UnityFightMan>.Instance.Core.DataBeforeFight.TournamentCredit;
			starAnimFinish = false;
			creditAnimFinish = false;
			InitEventHandler();
		}


		private void InitEventHandler()
		{
			btnClose.OnClick(OnClickExit);
		}

		override protected void OnShow()
		{
			currentRank = preRank;
			currentStar = preStar;
			currentCredit = preCredit;
			// Without a rank config for the pre-fight rank there is nothing to draw, so the window
			// finishes at once.
			var confCurr = Bean<TournamentMan>.Instance.GetConfTournamentRank(currentRank);
			if (confCurr == null)
			{
				Finish();
				return;
			}
			lastIconSprite = confCurr.icon;
			starStatus.SetStatus(confCurr.max_star.ToString());
			
			status.SetStatus(confCurr.icon);
			spRankIcon.SetSpriteEx(confCurr.icon);
			lbRankName.SetLocalTextEx(confCurr.name);
			if (arrowStatus != null) arrowStatus.SetStatus(confCurr.icon_level.ToString());
			for (int i = 0; i < goStar.Length; ++i)
			{
				goStar[i].SetActiveEx(currentStar > i);
				if (goStarShow.Length > i) goStarShow[i].SetActiveEx(false);
				if (goStarHide.Length > i) goStarHide[i].SetActiveEx(false);
			}
			lbCredit.SetTextEx(currentCredit);
			// Credit and star animations start after one timer unit, while both rank timers are
			// exceeded so the first star step is not held back by a rank pause.
			creditTimer.Redefine(1);
			starTimer.Redefine(1);
			rankWaitTimer.Exceed();
			rankTotalTimer.Exceed();
			// The win streak badge needs both a current win streak and a rank that grants a bonus
			// star for it.
			goWin.SetActiveEx(Bean<TournamentMan>.Instance.IsWinStreak() && confCurr.bonus_star_when_win_streak);
			goUp.SetActiveEx(false);
			goFall.SetActiveEx(false);
		}

		override protected void _OnLateUpdate()
		{
			base._OnLateUpdate();
			float deltaTime = UnityEngine.Time.deltaTime;
			TickCreditAnimation(deltaTime);
			TickStarAnimation(deltaTime);
		}

		private void TickCreditAnimation(float deltaTime)
		{
			// Once Increase returns true, the label jumps to the final value and the credit half
			// counts as done. Before that it interpolates: 100 to 150 at 0.5 shows 125. The int
			// cast truncates toward zero, so 100 to 90 at 0.55 shows 95.
			if (creditTimer.IsNotExceed())
			{
				if (creditTimer.Increase(deltaTime))
				{
					currentCredit = newCredit;
					lbCredit.SetTextEx(currentCredit);
					creditAnimFinish = true;
				}
				else
				{
					var temp = preCredit + (int)((newCredit - preCredit) * creditTimer.CurrentNormalized);
					if (currentCredit != temp)
					{
						currentCredit = temp;
						lbCredit.SetTextEx(currentCredit);
					}
				}
			}
		}

		private void TickStarAnimation(float deltaTime)
		{
			if (starAnimFinish)
				return;

			// Each call makes at most one step, and only after both the star timer and the
			// post-rank-change wait have run out; StarAppear, StarDisappear and RankChange restart
			// those timers, which spaces the steps apart.
			if (!starTimer.Increase(deltaTime) || !rankWaitTimer.Increase(deltaTime))
				return;

			// Hides the up and down arrows once the total rank timer, reset in RankChange, runs
			// out.
			if (rankTotalTimer.IsNotExceed() && rankTotalTimer.Increase(deltaTime))
			{
				goUp.SetActiveEx(false);
				goFall.SetActiveEx(false);
			}

			int compare = Bean<TournamentMan>.Instance.CompareRank(currentRank, newRank);
			if (compare == 1)//降阶段
			{
				// With no stars left, the rank id drops by one and shows full at that rank's
				// max_star, e.g. 0 stars at rank 5 becomes rank 4 with 3 stars if rank 4 has
				// max_star 3.
				if (currentStar == 0)
				{
					currentRank--;
					ConfTournamentRank confCurrent = Bean<TournamentMan>.Instance.GetConfTournamentRank(currentRank);
					currentStar = confCurrent.max_star;
					RankChange(currentRank, currentStar);
				}
				else
				{
					StarDisappear(currentStar - 1);
					currentStar = UnityEngine.Mathf.Max(0, currentStar - 1);
				}
			}
			else if (compare == -1)//升阶段
			{
				ConfTournamentRank confCurrent = Bean<TournamentMan>.Instance.GetConfTournamentRank(currentRank);
				// A full rank moves up one rank id and starts at 0 stars; otherwise one more star
				// lights.
				if (currentStar == confCurrent.max_star)
				{
					currentRank++;
					currentStar = 0;
					RankChange(currentRank, currentStar);
				}
				else
				{
					StarAppear(currentStar);
					currentStar = UnityEngine.Mathf.Min(confCurrent.max_star, currentStar + 1);
				}
			}
			else//同阶段比较星星的数量
			{
				// At the same rank, stars move one at a time toward newStar, e.g. 1 to 3 takes two
				// steps, and the third call sets starAnimFinish.
				if (currentStar > newStar)
				{
					StarDisappear(currentStar - 1);
					currentStar = UnityEngine.Mathf.Max(newStar, currentStar - 1);
				}
				else if (currentStar < newStar)
				{
					StarAppear(currentStar);
					currentStar = UnityEngine.Mathf.Min(newStar, currentStar + 1);
				}
				else
				{
					starAnimFinish = true;
				}
			}
		}
	
		/// <summary>
		/// An index past goStar changes nothing, not even the timer, so the next step follows
		/// without a delay.
		/// </summary>
		private void StarAppear(int index)
		{
			if (goStar.Length > index)
			{
				goStar[index].SetActiveEx(true);
				starTimer.Redefine(Config.fight.ui.fightTournamentResultStarAppear);
			}
		}

		private void StarDisappear(int index)
		{
			if (goStar.Length > index)
			{
				goStar[index].SetActiveEx(false);
				starTimer.Redefine(Config.fight.ui.fightTournamentResultStarDisappear);
			}
		}

		/// <summary>
		/// Redraws the rank's icon, name and star slots; the arrow direction comes from newRank
		/// against preRank, not from the step just taken.
		/// </summary>
		private void RankChange(int rank, int starCount)
		{
			rankWaitTimer.Reset();
			rankTotalTimer.Reset();
			if (newRank > preRank)
				goUp.SetActiveEx(true);
			else
				goFall.SetActiveEx(true);
			var conf = Bean<TournamentMan>.Instance.GetConfTournamentRank(rank);
			if (conf != null)
			{
				starStatus.SetStatus(conf.max_star.ToString());
				for (int i = 0; i < goStar.Length; ++i)
				{
					goStar[i].SetActiveEx(starCount > i);
					if (goStarShow.Length > i) goStarShow[i].SetActiveEx(false);
					if (goStarHide.Length > i) goStarHide[i].SetActiveEx(false);
				}
                spRankIcon.SetSpriteEx(conf.icon);
				// status is switched only when the icon differs from the one last shown.
				if (lastIconSprite == null || lastIconSprite != conf.icon)
				{
					status.SetStatus(conf.icon);
				}
				lastIconSprite = conf.icon;
				lbRankName.SetLocalTextEx(conf.name);
				if (arrowStatus != null) arrowStatus.SetStatus(conf.icon_level.ToString());
			}
			else
			{
				starStatus.SetStatus("0");
				if (arrowStatus != null) arrowStatus.SetStatus("0");
			}
		}

		/// <summary>
		/// Clicks made before both animations finish are ignored.
		/// </summary>
		private void OnClickExit()
		{
			if (starAnimFinish && creditAnimFinish)
			{
				if (Command != null && Command.OnClose != null)
				{
					Command.OnClose();
				}
				Finish();
			}
		}
	}
}
