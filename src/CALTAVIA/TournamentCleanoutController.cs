/*
 * Sweeps one tournament match for the current season type. The tracked gains go to TournamentMan's
 * OnCleanoutFinished callback instead of being built into CleanoutData. The constructor sets the
 * target to one run. DungeonId and FetchData both pick the normal or best-of-three dungeon from
 * config.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TournamentCleanoutController : CleanoutController
    {
        public TournamentCleanoutController()
        {
            
            Init(1);
        }

        public override int DungeonId
        {
            get {
                // Season types other than NORMAL and BO3 give 0.
                switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
                {
                    case SeasonType.NORMAL:
                        return Config.tournamentconst.dungeon_id;
                    case SeasonType.BO3:
                        return Config.tournamentconst.bo3_dungeon_id;
                    default:
                        return 0;
                }
            }
        }

        protected override void FetchData(int count)
        {
            // For any other season type no request is sent and the callback never runs.
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.Tournament, Config.tournamentconst.dungeon_id, 0, 1, CreateData);
                    break;
                case SeasonType.BO3:
                    Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.PeakTournament, Config.tournamentconst.bo3_dungeon_id, 0, 1, CreateData);
                    break;
            }
        }

        private void CreateData(TaskDungeonWipe.Result result)
        {
            // Only the first cost and the first award list are read. The cost is synced before
            // StartTrack, keeping it outside the tracked span.
            GCostOrBonusResult cost = result.costList[0];
            List<GCostOrBonusResult> list = result.dungeonOverAwardLists[0];
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost);
            Bean<TrackerMan>.Instance.StartTrack();

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null)
                {
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(list[i]);
                }
            }

            // The changes are read before tracking stops, and the stop-show event goes out before
            // StopTrack.
            List<ConfBonus> obtain = Bean<TrackerMan>.Instance.GetChangedBonuses();
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
            Bean<TrackerMan>.Instance.StopTrack();
            if (Bean<TournamentMan>.Instance.OnCleanoutFinished != null)
            {
                Bean<TournamentMan>.Instance.OnCleanoutFinished(obtain);
            }
        }
    }
}
