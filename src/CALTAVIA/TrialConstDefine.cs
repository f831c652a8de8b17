/*
 * Shared constants for the trial screens: bounty mission star, reward and click-interval limits,
 * arena list sizes and empty-page text, and tower reward layout sizes.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class TrialConstDefine
    {
        public const int BountyMissionMaxStarValue = 5;
        public const int BountyMissionMaxRewardCount = 3;
        public const float BountyMissionGoToButtonClickInterval = 1;
        public const float BountyMissionRefreshenButtonClickInterval = 1;
        public const int ArenaMaxFightHistoryItem = 10;
        /// <summary>
        /// TrialTowerModule.CreateTestData also uses this as the number of hero entries it builds
        /// for each chapter enemy.
        /// </summary>
        public const int ArenaShowEnemyCount = 4;
        public const int ArenaEveryDayRewardMaxCount = 4;
        public const string ArenaRewardShowPageEmptyStrShow = "......";
       
        public const int ArenaItemHeight = 50;
        public const int TowerRewardItemHeight = 50;
        public const int TowerRewardShowPageMaxShowCount = 6;
        public const int TowerEveryDayRewardMaxCount = 4;
    }
}
