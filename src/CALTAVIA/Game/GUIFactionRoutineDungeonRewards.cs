using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace CALTAVIA.Game
{

	/// <summary>
	/// 인 던전 ->  인 보상 창.
	/// </summary>
	public class GUIFactionRoutineDungeonRewards : GUIWindow
	{
		#region 명령어 구현

		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdFactionRoutineDungeonRewardListMain)
			{
			}

			/// <summary>
			/// 대상 챕터..
			/// </summary>
			public DataFactionRoutineDungeonChapter Chapter
			{
				get;
				set;
			}

			/// <summary>
			/// Replaces Chapter with the manager's current version so a window opened from another
			/// faction's detail screen shows that faction's rewards.
			/// </summary>
			public void UpdateChapterVersion()
			{
				if(Chapter == null)
				{
					return;
				}
				//--------------------------------------------------------------------------
				// GUIFactionRoutineDungeonChapterLockedDetail은 하나의 기업에 구분없이 사용될 수 있다.
				// 그래서 GUIFactionRoutineDungeonChapterLockedDetail에서 사용하는 Chapter는
				// 최초 접속 했던 기업의 챕터 정보만 포함한 상황이어서, 다른 기업의 
				// GUIFactionRoutineDungeonChapterLockedDetail를 통해 GUIFactionRoutineDungeonRewards에
				// 진입하면, 빈 보상이 나오는 상황이 발생.
				//--------------------------------------------------------------------------
				Chapter = Bean<FactionRoutineDungeonMan>.Instance.GetNewVersionOfChapter(Chapter);
			}
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdFactionRoutineDungeonRewardListCommonCurrency)
			{
			}
		}
		#endregion

#pragma warning disable 649
		[SerializeField]
		private UIList tabList;
		[SerializeField]
		private UIUnifiedIcon[] rewardPreviewIcons;
		[SerializeField]
		private UIList rewardList;
#pragma warning restore 649
		/// <summary>
		/// 대상 챕터.
		/// </summary>
		private DataFactionRoutineDungeonChapter chapter;

		/// <summary>
		/// 현재 선택되어 있는 보상 단계(등급).
		/// </summary>
		private int selectedStageIndex;

		/// <summary>
		/// 탭 목록(획득 점수->획득, 좌.우 버튼 위에 사용).
		/// </summary>
		private List<int> rewardStages;

		/// <summary>
		/// 탭 목록 UI(획득 획득 점수 출력->획득, 좌.우 버튼 위에 사용)를 설정하기 위한 자료 목록.
		/// </summary>
		private ListProvider tabListProvider;

		/// <summary>
		/// 탭 목록 UI(획득 획득 점수 출력->획득, 좌.우 버튼 위에 사용) 이벤트 리스너.
		/// </summary>
		private ListEventListener tabListEventListener;

		/// <summary>
		/// 보상 목록.
		/// </summary>
		private List<DataFactionRoutineDungeonPointReward> rewards;

		/// <summary>
		/// 보상 목록 UI를 설정하기 위한 자료 목록.
		/// </summary>
		private ListProvider rewardListProvider;
		
		/// <summary>
		/// 보상 목록 UI의 이벤트 리스너.
		/// </summary>
		private ListEventListener rewardListEventListener;

		public GUIFactionRoutineDungeonRewards()
		{
			rewardStages = new List<int>();
			tabListProvider = new ListProvider();
			tabListEventListener = new ListEventListener {onClickItem = OnClickTabListItem};
			rewards = new List<DataFactionRoutineDungeonPointReward>();
			rewardListProvider = new ListProvider();
			rewardListEventListener = new ListEventListener {onClickItem = OnClickRewardListItem};
		}

		protected override void OnInit()
		{
			base.OnInit();
			tabList.AddEventListener(tabListEventListener);
			rewardList.AddEventListener(rewardListEventListener);
		}

		protected override void OnShow()
		{
			base.OnShow();
			Bean<LocalUserFactionMan>.Instance.LostMembership += OnLostMembership;
			Bean<FactionRoutineDungeonMan>.Instance.DateChange += OnDateChange;
			Bean<FactionRoutineDungeonMan>.Instance.UpdateRewards += OnUpdateRewards;
			Bean<FactionRoutineDungeonMan>.Instance.JoinedUpdateFinish += OnJoinedUpdateFinish;
			Bean<FactionRoutineDungeonMan>.Instance.AcquiredPointReward += OnAcquiredPointReward;
			// Turned on while shown and off in OnHide under the same key; the two calls must stay
			// paired.
			Bean<VersionSyncMan>.Instance.SetSyncPolicy("FactionRoutineDungeonRewards", true);
			Setup();
		}

		protected override void OnHide()
		{
			base.OnHide();
			Bean<LocalUserFactionMan>.Instance.LostMembership -= OnLostMembership;
			Bean<FactionRoutineDungeonMan>.Instance.DateChange -= OnDateChange;
			Bean<FactionRoutineDungeonMan>.Instance.UpdateRewards -= OnUpdateRewards;
			Bean<FactionRoutineDungeonMan>.Instance.JoinedUpdateFinish -= OnJoinedUpdateFinish;
			Bean<FactionRoutineDungeonMan>.Instance.AcquiredPointReward -= OnAcquiredPointReward;
			Bean<VersionSyncMan>.Instance.SetSyncPolicy("FactionRoutineDungeonRewards", false);
		}

		private void OnLostMembership()
		{
			// Closes the parent as well, since these rewards only apply to a member.
			FinishParent();
		}

		private void OnDateChange(object sender, EventArgs e)
		{
			// Both a date change and a finished join refresh the chapter through the command
			// before rebuilding the view.
			SetupNewVersionOfData();
		}

		private void OnUpdateRewards(object sender, EventArgs e)
		{
			// Refreshes counts and items in place without resetting the selected stage.
			SetupPreviews(selectedStageIndex);
			if(tabList != null)
			{
				tabList.UpdateCurrentItems();
			}
			if(rewardList != null)
			{
				rewardList.UpdateCurrentItems();
			}
		}

		private void OnJoinedUpdateFinish(object sender, EventArgs e)
		{
			SetupNewVersionOfData();
		}

		private void OnAcquiredPointReward(object sender, FactionRoutineDungeonAcquiredRewardEventArgs e)
		{
			if(e == null || chapter == null)
			{
				// 정보 없음.
				// 일어나서는 안된다.
				return;
			}
			//-------------------------------------
			if(tabList != null)
			{
				tabList.UpdateCurrentItems();
			}
			if(rewardList != null)
			{
				rewardList.UpdateCurrentItems();
			}
			//-------------------------------------
			if(e.ChapterId != chapter.ID || e.StageIndex != selectedStageIndex)
			{
				// 현재 보상 정보와 같은 챕터, 같은 등급이어야만 보상을 알려준다.
				return;
			}
			//-------------------------------------
			DataFactionRoutineDungeonPointReward reward = rewards.GetItemEx(e.Ordinal - 1);
			if(reward == null)
			{
				// 당일 보상 정보가 없으면, 보상 정보를 표시할 수 없다.
				// 그러나 일어나서는 안된다.
				return;
			}
			//-------------------------------------
			var conf = new List<ConfBonus>();
			conf.Add(reward.Content);
			DialogCreator.ShowGetItemDialog(conf);
		}

		/// <summary>
		/// 구간(획득 획득 점수 출력) 선택을 위한 UI 목록의 아이템을 클릭한 경우.
		/// </summary>
		private void OnClickTabListItem(ListEvent e)
		{
			if(e == null)
			{
				// 들어와서는 안 된다.
				return;
			}
			//------------------------------------
			SetupStage(/*tabIndex*/e.index);
		}

		/// <summary>
		/// 보상 UI의 목록 아이템을 클릭한 경우.
		/// </summary>
		private void OnClickRewardListItem(ListEvent e)
		{
			if(e == null || chapter == null)
			{
				// 들어와서는 안 된다.
				return;
			}
			//------------------------------------
			DataFactionRoutineDungeonPointReward datum = rewards.GetItemEx(e.index);
			// Collected slots are ignored without a message.
			if(datum == null || datum.Collected)
			{
				// 이미 수령한 보상이면.. 들어와서는 안 된다.
				return;
			}
			// The stage point threshold is read for the selected tab to fill the message, as in
			// "reach {0} points".
			if(!chapter.IsPointRewardAvailable(selectedStageIndex))
			{
				// 현재는 보상을 수령할 수 있는 상황이 아닙니다.
				int point = rewardStages.GetItemEx(selectedStageIndex);
				string formattedString = FactionRoutineDungeonStrings.PointNotReached;
				StringBuilder stringBuilder = ObjectPool<StringBuilder>.Alloc();
				stringBuilder.Length = 0;
				stringBuilder.AppendFormat(formattedString, point);
				UIUtils.ShowSystemErrorMessage(stringBuilder.ToString());
				ObjectPool<StringBuilder>.Dealloc(stringBuilder);
			}
			else if(chapter.HasAcquiredPointReward(selectedStageIndex))
			{
				// 이미 보상을 수령했습니다.
				UIUtils.ShowSystemErrorMessage(FactionRoutineDungeonStrings.RewardAlreadyAcquired);
			}
			else
			{
				// Only sends the request; the view refreshes when AcquiredPointReward arrives.
				Bean<FactionRoutineDungeonMan>.Instance.AcquireShareOfPointReward(chapter.ID,
					selectedStageIndex, datum.Ordinal);
			}
		}

		private void SetupNewVersionOfData()
		{
			var cmd = GetCmd<Cmd>();
			if(cmd == null)
			{
				return;
			}
			//-------------------------------------
			cmd.UpdateChapterVersion();
			Setup();
		}

		private void Setup()
		{
			var cmd = GetCmd<Cmd>();
			if(cmd != null)
			{
				// The command's chapter wins; CurrentChapter is only used when the command holds
				// none.
				chapter = cmd.Chapter;
			}
			if(chapter == null)
			{
				// 명령에 설정된 챕터 정보가 없으면 현재 챕터 정보 사용.
				// 현재 챕터 정보는 기업에 가입해야만 존재하는 정보..
				chapter = Bean<FactionRoutineDungeonMan>.Instance.CurrentChapter;
			}
			// With no chapter the screen is cleared and no tab is selected.
			if(chapter == null)
			{
				// 잠겨 있는 챕터라면.. UI 상태 초기화..
				Clear();
			}
			else
			{
				SetupTabs();
				// Every fresh setup goes back to the first stage, dropping the previous selection.
				SetupStage(0);
				//----------------
				UIListItem item = tabList.ItemAt(0);
				if(item != null)
				{
					item.SetToggleChecked(true);
				}
			}
		}

		private void SetupTabs()
		{
			// Each entry is one stage's point threshold; the tab index doubles as the stage index
			// everywhere else.
			int[] stages = Config.factionroutinedungeonconst.reward_quilification_points;
			if(stages == null || stages.Length == 0)
			{
				// 중단하지 않고.. 초기화된 상태로 둔다.
				Clear();
			}
			else
			{
				rewardStages.Clear();
				rewardStages.AddRange(stages);
				tabListProvider.Set(rewardStages, null);
				tabList.SetData(tabListProvider, true);
			}
		}

		/// <summary>
		/// 현재 보상 획득 자격(등급, 획득 점수) 상태.
		/// </summary>
		/// <param name="stageIndex">현재 보상 획득 자격(등급, 획득 점수) 상태.</param>
		private void SetupStage(int stageIndex)
		{
			selectedStageIndex = stageIndex;
			//----------------------------
			SetupPreviews(stageIndex);
			SetupRewards(stageIndex);
		}

		/// <summary>
		/// 현재 획득 보상 미리보기 목록.
		/// </summary>
		private void SetupPreviews(int stageIndex)
		{
			if(chapter == null)
			{
				ClearPreviews();
				return;
			}
			//--------------------------------------------------
			ConfBonus[] previews = chapter.GetConfPointRewards(stageIndex);
			ConfBonus preview = null;
			UIUnifiedIcon icon = null;
			int previewCount = previews == null ? 0 : previews.Length;
			int iconCount = rewardPreviewIcons == null ? 0 : rewardPreviewIcons.Length;
			// Only the shorter of icons and previews is filled; with 5 icons and 3 previews, icons
			// 3 and 4 are cleared below.
			int count = iconCount < previewCount ? iconCount : previewCount;
			StringBuilder stringBuilder = ObjectPool<StringBuilder>.Alloc();
			string formattedString = FactionRoutineDungeonStrings.RewardCount;
			int total;
			int remaining;
			//---------------------
			int i;
			for(i = 0; i < count; ++i)
			{
				icon = rewardPreviewIcons[i];
				if(icon == null)
				{
					continue;
				}
				//-------------
				preview = previews[i];
				if(preview == null)
				{
					icon.Clear();
					continue;
				}
				//-------------
				total = chapter.GetRewardTotalCount(stageIndex, i);
				remaining = chapter.GetRewardRemainingCount(stageIndex, i);
				stringBuilder.Length = 0;
				// Arguments are remaining then total, so the format string expects remaining
				// first.
				stringBuilder.AppendFormat(formattedString, remaining, total);
				icon.Show(preview).SetCount(preview.bonus_count, UIUnifiedIcon.Kth._1).
					SetDescription(stringBuilder.ToString(), UIUnifiedIcon.Kth._1);
			}
			//---------------------
			ObjectPool<StringBuilder>.Dealloc(stringBuilder);
			//-----------------------
			// 설정할 아이콘이 더 존재하면 비운다.
			for(; i < iconCount; ++i)
			{
				icon = rewardPreviewIcons[i];
				if(icon == null)
				{
					continue;
				}
				icon.Clear();
			}
		}

		/// <summary>
		/// 획득 가능한 보상 목록 UI를 새로 설정한다.
		/// </summary>
		private void SetupRewards(int stageIndex)
		{
			if(chapter == null)
			{
				ClearRewards();
				return;
			}
			//------------------------
			TempList<DataFactionRoutineDungeonPointReward> temp = chapter.GetPointRewards(stageIndex);
			rewards.Clear();
			// The pooled temp list is copied before Dispose, since the UI keeps the rewards field
			// and not temp.
			rewards.AddRange(temp);
			rewardListProvider.Set(rewards, null);
			rewardList.SetData(rewardListProvider, true);
			temp.Dispose();
		}

		private void Clear()
		{
			ClearTabs();
			ClearPreviews();
			ClearRewards();
		}

		private void ClearTabs()
		{
			rewardStages.Clear();
			tabListProvider.Set(rewardStages, null);
			tabList.SetData(tabListProvider, true);
		}

		private void ClearPreviews()
		{
			foreach(UIUnifiedIcon v in rewardPreviewIcons)
			{
				if(v == null)
				{
					continue;
				}
				//-------------------
				v.Clear();
			}
		}

		private void ClearRewards()
		{
			rewards.Clear();
			rewardListProvider.Set(rewards, null);
			rewardList.SetData(rewardListProvider, true);
		}

	}

}// end of namespace
