/*
 * Plain data holder for bounty mission, rank, fight history and tower fields; it contains no
 * logic.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class DataTrialLogin
	{
		public TrialBountyMissionItem[] bountyMissionArray;

		public int canPlayCount = 0;
		public int freeRefreshBountyMissionCount = 0;
		/// <summary>
		/// The difficulty grade starts at 1 while the counters start at 0; the list and array
		/// fields stay null until assigned.
		/// </summary>
		public int curDifficultyGrade = 1;

		public long lastGetRewardTime = 0;
		public int curRank = 0;
		public int highRankReward = 0;
		public List<DataArenaFightHistoryItemData> fightHistoryList;
		public int bountyMissionPurchaseCount = 0;
		public long lastBountyMissionPlayCountRefreshTime = 0;
		public long bountyMissionTimeCountDownCompensateTime = 0;
		public int totalBountyMissionStarCount = 0;
		public List<int> towerPointObtainedRecords;
		public TowerAttrFixData towerAttrFixData;
		public int towerResetCount = 0;
		public long towerPointMaxHistoricalRecord = 0;
		public List<int> arenaHighRankAwardGetIdList;
	}
}
