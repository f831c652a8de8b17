using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// The friend data of this session (DataRun.friends): friends, applicants, blacklist, the
    /// friends with a gift ready, and the recommendations shown a page at a time.
    /// </summary>
    public class DataFriendRun
    {
        public readonly RemotePlayerCollection<DataFriend> Friends = new RemotePlayerCollection<DataFriend>();
        public readonly RemotePlayerCollection<DataFriendApp> Applicants = new RemotePlayerCollection<DataFriendApp>();
        public readonly RemotePlayerCollection<DataRemotePlayer> Blacklist = new RemotePlayerCollection<DataRemotePlayer>();
        public readonly RemotePlayerCollection<DataFriend> WithGifts = new RemotePlayerCollection<DataFriend>();
        public readonly RemotePlayerCollection<DataRemotePlayer> CurrentRecs = new RemotePlayerCollection<DataRemotePlayer>();
        public readonly HashSet<PlayerId> HasRecommendedInDungeon = new HashSet<PlayerId>();

        public readonly RemotePlayerCollection<DataRemotePlayer> Recommends = new RemotePlayerCollection<DataRemotePlayer>();
        private int recommendationPageStart;

        public int GainedGiftCountToday { get; set; }
        public bool HasRequestRecommendations { get; set; }
        public long LastRequestRecommendationsTime { get; set; }

        /// <summary>
        /// Keeps the server's recommendations; pages start again from the first.
        /// </summary>
        public void SynRecommendations(List<DataRemotePlayer> recommends, long now)
        {
            Recommends.SetData(recommends);
            recommendationPageStart = 0;
            LastRequestRecommendationsTime = now;
        }

        /// <summary>
        /// Shows the next recommendFriendShowCountPrePage recommendations, from the first again
        /// after the last page.
        /// </summary>
        public void RecommendNextPage()
        {
            using (TempList<DataRemotePlayer> recommendations = Recommends.All)
            {
                if (recommendationPageStart >= recommendations.Count)
                    recommendationPageStart = 0;
                int count = System.Math.Min(Config.friendconst.recommendFriendShowCountPrePage, recommendations.Count - recommendationPageStart);
                CurrentRecs.SetData(recommendations.GetRange(recommendationPageStart, System.Math.Max(count, 0)));
                recommendationPageStart += System.Math.Max(count, 0);
            }
        }

        public void Clear()
        {
            Friends.Clear();
            Applicants.Clear();
            Blacklist.Clear();
            WithGifts.Clear();
            CurrentRecs.Clear();
            HasRecommendedInDungeon.Clear();
            Recommends.Clear();
            recommendationPageStart = 0;
            GainedGiftCountToday = 0;
            HasRequestRecommendations = false;
            LastRequestRecommendationsTime = 0;
        }
    }
}
