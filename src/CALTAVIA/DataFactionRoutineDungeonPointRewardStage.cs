/*
 * Models one point reward stage shared by a faction. It has a fixed number of reward slots, each
 * taken at most once, with per-variation totals from a distribution array and per-variation taken
 * counts. Init sizes the slots from the sum of the distribution and numbers them by 1-based
 * ordinal. Update applies a reported collected slot, while Take records the local player's own
 * pick. TookMyShare marks that the local role holds one of the slots.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Faction Routine Dungeon Point Reward Stage
    /// 
    /// Taking a reward is on a per-faction reward per-stage basis.
    /// 
    /// The term 'variation' refers to the bonus/item type here. Index of
    /// distribution array should also match the index of the content array.
    /// </summary>
    public class DataFactionRoutineDungeonPointRewardStage
    {
        /// <summary>
        /// contents and distribution are indexed by variation in parallel, and takenCount counts
        /// takes per variation. rewards holds one entry per distributed slot, with entry i carrying
        /// Ordinal i + 1.
        /// </summary>
        ConfBonus[] contents;
        int[] distribution;
        int[] takenCount;
        DataFactionRoutineDungeonPointReward[] rewards;

        /// <summary>
        /// Whether reward mapped with index has been taken. Only used when
        /// response to get faction progress.
        /// </summary>
        public bool TookMyShare { get; set; }

        /// <summary>
        /// Count
        /// </summary>
        public int Count
        {
            get
            {
                if (null == rewards)
                {
                    return 0;
                }

                return rewards.Length;
            }
        }

        /// <summary>
        /// All
        /// </summary>
        public TempList<DataFactionRoutineDungeonPointReward> All
        {
            get
            {
                // Returns a pooled list filled from the slots, which is empty before Init.
                var all = TempList<DataFactionRoutineDungeonPointReward>.Alloc();

                if (null != rewards)
                {
                    all.AddRange(rewards);
                }

                return all;
            }
        }

        /// <summary>
        /// Init()
        /// </summary>
        public void Init(ConfBonus[] contents, int[] dist)
        {
            if (null == contents)
            {
                throw new ArgumentNullException("contents");
            }

            if (null == dist)
            {
                throw new ArgumentNullException("dist");
            }

            // contents[v] and dist[v] describe the same variation v, so the two lengths must
            // match.
            if (contents.Length != dist.Length)
            {
                throw new ArgumentException("Inconsistent lengths of arrays.");
            }

            this.contents = contents;
            this.distribution = dist;

            int numberOfContentTypes = dist.Length;
            takenCount = new int[numberOfContentTypes];

            int distributedCount = 0;
            for (int i = 0; i < numberOfContentTypes; ++i)
            {
                distributedCount += dist[i];
            }

            DataFactionRoutineDungeonPointReward reward = null;
            // For example, dist [2, 1] gives three slots with ordinals 1, 2 and 3; a RewardIndex
            // of -1 marks a slot with no variation assigned yet.
            rewards = new DataFactionRoutineDungeonPointReward[distributedCount];
            for (int i = 0; i < distributedCount; ++i)
            {
                reward = new DataFactionRoutineDungeonPointReward();
                reward.Ordinal = i + 1;
                reward.RewardIndex = -1;
                rewards[i] = reward;
            }
        }

        /// <summary>
        /// GetTotalCount
        /// </summary>
        public int GetTotalCount(int variation)
        {
            return CollectionUtils.GetItemEx(distribution, variation);
        }

        /// <summary>
        /// GetTakenCount
        /// </summary>
        public int GetTakenCount(int variation)
        {
            return CollectionUtils.GetItemEx(takenCount, variation);
        }

        /// <summary>
        /// GetRemainingCount
        /// </summary>
        public int GetRemainingCount(int variation)
        {
            int totalCount = GetTotalCount(variation);
            int takenCount = GetTakenCount(variation);
            int remainingCount = totalCount - takenCount;

            // Clamps at 0, so more takes than the configured total never show a negative
            // remainder.
            if (remainingCount < 0)
            {
                remainingCount = 0;
            }

            return remainingCount;
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update(DataFactionRoutineDungeonPointReward update)
        {
            if (null == update)
            {
                return;
            }

            // Only collected slots are applied, ordinals run from 1 to Count, and a slot already
            // collected is left alone so takenCount isn't raised twice for it.
            if (!update.Collected)
            {
                return;
            }

            if (update.Ordinal <= 0)
            {
                return;
            }

            if (update.Ordinal > Count)
            {
                LogMan.Error("Ordinal out of range.");
                return;
            }

            var reward = rewards[update.Ordinal - 1];
            if (reward.Collected)
            {
                return;
            }

            reward.Collected = update.Collected;
            reward.Collector = update.Collector;
            reward.CollectorId = update.CollectorId;
            reward.RewardIndex = update.RewardIndex;

            // TookMyShare is set before the RewardIndex check, so a take by the local role is
            // recorded even when its variation is out of range and no content or count is applied.
            if (reward.CollectorId == Bean<RoleMan>.Instance.RoleId)
            {
                TookMyShare = true;
            }

            if (reward.RewardIndex < 0 || reward.RewardIndex >= contents.Length)
            {
                LogMan.Error("RewardIndex out of range.");
                return;
            }

            reward.Content = contents[reward.RewardIndex];
            ++takenCount[reward.RewardIndex];
        }

        /// <summary>
        /// Take
        /// </summary>
        public void Take(int ordinal, int variation, long myId, string myName)
        {
            DataFactionRoutineDungeonPointReward reward = null;
            // Ordinal is 1-based, so ordinal 1 reads rewards[0]. Unlike Update, this doesn't check
            // whether the slot was already collected.
            reward = CollectionUtils.GetItemEx(rewards, ordinal - 1);
            if (null == reward)
            {
                return;
            }

            // CollectorId is recorded here; the caller sets TookMyShare.
            reward.Collected = true;
            reward.Collector = myName;
            reward.CollectorId = myId;
            reward.RewardIndex = variation;
            reward.Content = CollectionUtils.GetItemEx(contents, reward.RewardIndex);
            // takenCount is indexed by the chosen variation, the same index that picked the
            // content.
            ++takenCount[reward.RewardIndex];
        }
    }
}
