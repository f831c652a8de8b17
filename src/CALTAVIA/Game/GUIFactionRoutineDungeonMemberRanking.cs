/*
 * Shows today's member ranking for the faction routine dungeon: the viewer's own rank, name and
 * points in one row, and every ranked member in a list. On show, the window subscribes to
 * FetchedMemberRankings, clears both parts and asks FactionRoutineDungeonMan for rankings. The
 * reply reaches OnFetchedMemberRankings, which passes it to Setup. On hide, the handler is
 * removed, so a hidden window does not react to later replies. The two nested command classes
 * carry nothing but their command IDs.
 */
using CALTAVIA.Unity;
using LitJson;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace CALTAVIA.Game
{

	/// <summary>
	/// 인 업무->오늘 활약 랭킹.
	/// </summary>
	public class GUIFactionRoutineDungeonMemberRanking : GUIWindow
	{
#pragma warning disable 649
		[SerializeField]
		private UnityEngine.Collider buttonClose;
		[SerializeField]
		private UIList memberList;
		[SerializeField]
		private UILabel labelMyRanking;
		[SerializeField]
		private UILabel labelMyName;
		[SerializeField]
		private UILabel labelMyPoints;
		[SerializeField]
		private GameObject goMyRanking;
#pragma warning restore 649

		/// <summary>
		/// 랭킹 순으로 정렬된 들어오는 순위(DataRank) 목록.
		/// </summary>
		private List<DataRank> data;

		/// <summary>
		/// 인 멤버(직원, 인원) 목록 UI를 설정하기 위한 UI 데이터 목록.
		/// </summary>
		private ListProvider listProvider;

		public GUIFactionRoutineDungeonMemberRanking()
		{
			data = new List<DataRank>();
			listProvider = new ListProvider();
		}

		protected override void OnInit()
		{
			base.OnInit();
			buttonClose.OnClick(OnClickButtonClose);
		}

		protected override void OnShow()
		{
			base.OnShow();
			// The handler is attached before UpdateData sends the request, so a reply is caught
			// even if it is raised during the request itself.
			Bean<FactionRoutineDungeonMan>.Instance.FetchedMemberRankings += OnFetchedMemberRankings;
			// Wipes results from an earlier showing, so stale rows are not displayed while the new
			// request is pending.
			Clear();
			//--------------------------------------------------------------------
			// 목록 가져온다. (서버를 통해서 가져옴.)
			//		성공했으면, OnFetchedMemberRankings()가 호출된다.
			//--------------------------------------------------------------------
			UpdateData();
			//--------------------------------------------------------------------
		}

		protected override void OnHide()
		{
			base.OnHide();
			Bean<FactionRoutineDungeonMan>.Instance.FetchedMemberRankings -= OnFetchedMemberRankings;
		}

		private void OnFetchedMemberRankings(object sender, FactionRoutineDungeonRankingEventArgs e)
		{
			// With null arguments the window keeps the cleared state set in OnShow.
			if(e == null)
			{
				// 출력할 내용 없음.
				return;
			}
			//--------------------------------------------
			Setup(e.MyRanking, e.Rankings);
			//--------------------------------------------
		}

		private void OnClickButtonClose()
		{
			Finish();
		}

		private void Setup(DataRank myRanking, IList<DataRank> rankings)
		{
			// A null or empty ranking list clears the own-ranking row as well, even when myRanking
			// is present.
			if(rankings == null || (rankings.Count <= 0))
			{
				Clear();
				return;
			}
			//----------------------------
			SetupMine(myRanking);
			SetupList(rankings);
		}

		private void SetupMine(DataRank myRanking)
		{
			if(myRanking == null)
			{
				ClearMine();
				return;
			}
			//-------------------------------------
			string rankingString = string.Empty;
			// Only a positive rank is shown as a number, so rank 5 reads "5". Zero or a negative
			// rank shows the OutOfRanking text instead.
			if(myRanking.rank > 0)
			{
				rankingString = myRanking.rank.ToString();
			}
			else
			{
				rankingString = FactionRoutineDungeonStrings.OutOfRanking;
			}
			//-------------------------------------
			goMyRanking.SetActiveEx(true);
			labelMyRanking.SetTextEx(rankingString);
			labelMyName.SetTextEx(myRanking.name);
			//-------------------------------------
			string formattedString = string.Empty;
			// The pooled builder may still hold text from an earlier use, so Length is reset
			// before formatting. The builder is returned to the pool once the label text has been
			// taken.
			StringBuilder stringBuilder = ObjectPool<StringBuilder>.Alloc();
			stringBuilder.Length = 0;
			formattedString = FactionRoutineDungeonStrings.MemberPoints;
			// MemberPoints is a format string, and the point value fills its first placeholder.
			stringBuilder.AppendFormat(formattedString, myRanking.value);
			labelMyPoints.SetTextEx(stringBuilder.ToString());
			ObjectPool<StringBuilder>.Dealloc(stringBuilder);
		}

		private void SetupList(IList<DataRank> rankings)
		{
			if(rankings == null)
			{
				ClearList();
				return;
			}
			//------------------------------
			data.Clear();
			data.AddRange(rankings);
			listProvider.Set(data, null);
			memberList.SetData(listProvider, true);
		}

		private void Clear()
		{
			ClearMine();
			ClearList();
		}

		private void ClearMine()
		{
			goMyRanking.SetActiveEx(false);
			labelMyRanking.SetTextEx(string.Empty);
			labelMyName.SetTextEx(string.Empty);
			labelMyPoints.SetTextEx(string.Empty);
		}

		private void ClearList()
		{
			// Handing the emptied list to memberList leaves it with zero rows.
			data.Clear();
			listProvider.Set(data, null);
			memberList.SetData(listProvider, true);
		}

		private void UpdateData()
		{
			Bean<FactionRoutineDungeonMan>.Instance.FetchMemberRankings();
		}
		#region 명령어 구현

		/// <summary>
		/// 인 기업 -> 인 던전 ->  인 멤버(직원, 인원) 순위
		/// </summary>
		public class Cmd : CmdBase
		{
			/// <summary>
			/// Bound to CmdFactionRoutineDungeonMemberRankings and carries no data beyond that ID.
			/// </summary>
			public Cmd() : base(CmdID.CmdFactionRoutineDungeonMemberRankings)
			{
			}
		}

		/// <summary>
		/// 인 기업 -> 인 던전 ->  인 챕터 상세 -> 인 멤버(직원, 인원) 순위
		/// </summary>
		public class CmdInChapter : CmdBase
		{
			/// <summary>
			/// Same as Cmd, but bound to the in-chapter ranking command ID.
			/// </summary>
			public CmdInChapter() : base(CmdID.CmdFactionRoutineDungeonMemberRankingsInChapters)
			{
			}
		}
		#endregion

	}

}// end of namespace
