/*
 * Keeps the set of reward ids the player has acquired and answers membership checks.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA {
	public class DataModuleUnlockRewardRun {
		HashSet<int> acquiredRewards;

		public DataModuleUnlockRewardRun() {
			acquiredRewards = new HashSet<int>(Singleton<Int32EqualityComparer>.Instance);
		}

		/// <summary>
		/// Adds to the existing set without clearing it; a null list adds nothing and duplicate ids
		/// are ignored.
		/// </summary>
		public void SetData(List<int> rewards) {
			var count = rewards == null ? 0 : rewards.Count;
			for (int i = 0; i < count; i++) {
				acquiredRewards.Add(rewards[i]);
			}
		}

		public void SetData(DataModuleUnlockRewardRun other) {
			if (other == null || other.acquiredRewards == null)
				return;

			// Takes the other instance's set by reference, so both then share one set and a Clear
			// through either empties it for both.
			this.acquiredRewards = other.acquiredRewards;
		}

		public void Clear() {
			acquiredRewards.Clear();
		}

		public bool HasAcquiredReward(int rewardId) {
			return acquiredRewards.Contains(rewardId);
		}
	}
}
