/*
 * Fills one row of the point reward list. The row has two exclusive states chosen by Collected. A
 * collected reward shows who collected it, its prize rank text, the reward icon and effects chosen
 * by RewardIndex. An uncollected reward shows only its ordinal number, with both effects off.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 인던-> 인보상목록-> 인보상아이템.
	/// </summary>
	public class GUIFactionRoutineDungeonRewardsListItem : UIListItem
	{
#pragma warning disable 649
		[SerializeField]
		private GameObject goTaken;
		[SerializeField]
		private GameObject goAvailable;
		[SerializeField]
		private GameObject goEffectMajor;
		[SerializeField]
		private GameObject goEffectMinor;
		[SerializeField]
		private UILabel labelOrdinal;
		[SerializeField]
		private UILabel labelName;
		[SerializeField]
		private UILabel labelPrize;
		[SerializeField]
		private UIUnifiedIcon iconReward;
#pragma warning restore 649
		/// <summary>
		/// 현재 설정된 보상 자료.
		/// </summary>
		private DataFactionRoutineDungeonPointReward datum;

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			datum = d as DataFactionRoutineDungeonPointReward;
			if(datum == null)
			{
				Clear();
				return;
			}
			// The available and taken objects are always set opposite, so exactly one of them is
			// visible.
			goAvailable.SetActiveEx(!datum.Collected);
			goTaken.SetActiveEx(datum.Collected);
			if(datum.Collected)
			{
				labelName.SetTextEx(datum.Collector);
				// RewardIndex 0 to 3 maps to a prize text; any other index leaves the label empty.
				labelPrize.SetTextEx(GetPrizeText(datum.RewardIndex));
				iconReward.ShowEx(datum.Content);
				// RewardIndex 0 turns on both effects, and 1 turns on only the minor one. For
				// example, index 2 shows neither effect.
				goEffectMajor.SetActiveEx(datum.RewardIndex == 0);
				goEffectMinor.SetActiveEx(datum.RewardIndex <= 1);
			}
			else
			{
				StringBuilder stringBuilder = ObjectPool<StringBuilder>.Alloc();
				stringBuilder.Length = 0;
				// RewardOrdinal is a format string, and the ordinal fills its first placeholder.
				stringBuilder.AppendFormat(FactionRoutineDungeonStrings.RewardOrdinal, datum.Ordinal);
				labelOrdinal.SetTextEx(stringBuilder.ToString());
				ObjectPool<StringBuilder>.Dealloc(stringBuilder);
				goEffectMajor.SetActiveEx(false);
				goEffectMinor.SetActiveEx(false);
			}
		}

		/// <summary>
		/// Hides both state objects only; labels, icon and effect objects keep whatever they last
		/// showed.
		/// </summary>
		private void Clear()
		{
			goAvailable.SetActiveEx(false);
			goTaken.SetActiveEx(false);
		}

		/// <summary>
		/// Index 0 gives the first-prize text and index 3 the fourth-prize text. Any other value,
		/// such as 4 or -1, returns an empty string.
		/// </summary>
		private string GetPrizeText(int index)
		{
			switch(index)
			{
				case 0:
					return FactionRoutineDungeonStrings.PointRewardFirstPrize;
				case 1:
					return FactionRoutineDungeonStrings.PointRewardSecondPrize;
				case 2:
					return FactionRoutineDungeonStrings.PointRewardThirdPrize;
				case 3:
					return FactionRoutineDungeonStrings.PointRewardFourthPrize;
			}
			//-----------------------------
			return string.Empty;
		}
	}

}// end of namespace
