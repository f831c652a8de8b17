/*
 * Fills one tab row with a reward qualification point threshold, given as an int. The same text
 * goes to both the normal and the highlighted label. A badge marks when that stage's point reward
 * can be claimed. The row index doubles as the stage index for querying the chapter held by the
 * rewards window's command.
 */
using System.Text;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIFactionRoutineDungeonRewardTabListItem : UIListItem
	{
#pragma warning disable 649
		[UnityEngine.SerializeField]
		private UILabel labelPoints;
		[UnityEngine.SerializeField]
		private UILabel labelHighlited;
		[UnityEngine.SerializeField]
		private UINewIndicator rewardIndicator;
#pragma warning restore 649
		/// <summary>
		/// 현재 항목의 순서.
		/// </summary>
		private int ordinal;

		public override bool IsRightItemForData(object d)
		{
			// Only boxed int data is accepted, and the unchecked cast in OnItemDataUpdated relies
			// on this.
			return base.IsRightItemForData(d) && d != null && d.GetType() == typeof(int);
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			// Stored before SetIndicator runs, because SetIndicator reads it as the stage index.
			ordinal = i;
			SetIndicator();
			//--------------
			int value = (int)d;
			string formattedString = FactionRoutineDungeonStrings.QualificationPoints;
			StringBuilder stringBuilder = ObjectPool<StringBuilder>.Alloc();
			stringBuilder.Length = 0;
			stringBuilder.AppendFormat(formattedString, value);
			//-----------------------------------------------
			labelPoints.SetTextEx(stringBuilder.ToString());
			labelHighlited.SetTextEx(stringBuilder.ToString());
			ObjectPool<StringBuilder>.Dealloc(stringBuilder);
		}

		private void SetIndicator()
		{
			// After a faction change today, the badge stays hidden whatever the chapter state is.
			if(Bean<LocalUserFactionMan>.Instance.IsChangedFactionToday)
			{
				rewardIndicator.SetNumEx(0);
				return;
			}
			//-------------------------------
			var cmd = Bean<UIMan>.Instance.GetCmd<GUIFactionRoutineDungeonRewards.Cmd>(CmdID.CmdFactionRoutineDungeonRewardListMain);
			if(cmd == null || cmd.Chapter == null)
			{
				rewardIndicator.SetNumEx(0);
				return;
			}
			//-------------------------------
			bool accumulatedRewardTaken = cmd.Chapter.IsPointRewardAvailable(ordinal) && !cmd.Chapter.IsPointRewardTaken(ordinal);
			rewardIndicator.SetNumEx(accumulatedRewardTaken ? 1 : 0);
		}
	}

}// end of namespace
