/*
 * Runs tournament matches on the base dungeon flow, so no peak arena result packing is involved.
 * Entry handling is replaced. On acceptance, item changes are synced, the opponent's dan, star,
 * credit and server id are taken from the response, and the dungeon starts. On rejection, an
 * Action passed in param[0] is run. Over and sweep results create a tournament record and update
 * stats and data, with a sweep always counted as a win.
 */
using LANRAREL;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class TournamentDungeonProxy : DungeonProxy
    {
        public TournamentDungeonProxy():base(DungeonPlayType.Tournament)
        {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOURNAMENT_DUNGEON_NUM);
        }

        protected override void OnRecvEnter(NetworkTask t)
        {
            TaskDungeonEnter task = t as TaskDungeonEnter;
            if (task != null && task.IsAccpeted)
            {
                TaskDungeonEnter.Result r = task.GetResult() as TaskDungeonEnter.Result;
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(r.dataChanged);
                OnBeforeEnter(r);
                // The dungeon starts only after OnBeforeEnter has written the response values onto
                // the opponent.
                Bean<DungeonMan>.Instance.DoCommonDungeonEnter(r.dungeon);
            }
            else
            {
                System.Action act = param[0] as System.Action;
                if (act != null) act();
            }
            // Cleared on every call, so a stored failure callback runs at most once.
            param[0] = null;
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            GTournamentDungeonResponse res = r.response as GTournamentDungeonResponse;
            if (res != null)
            {
                r.opponent.tournamentRank   = res.dan;
                r.opponent.tournamentStar   = res.star;
                r.opponent.tournamentCredit = res.credit;
                r.opponent.playerId.serverId = res.serverId;
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            GTournamentDungeonResponse res = r.response as GTournamentDungeonResponse;
            if (res != null)
            {
                // The record, stats and data all use the same dan, star and credit from one
                // response, and are skipped together when the response has another type.
                Bean<TournamentMan>.Instance.CreateRecord(res.dan, res.star, res.credit, r.Win);
                Bean<TournamentMan>.Instance.UpdateStats(r.Win);
                Bean<TournamentMan>.Instance.UpdateData(res.dan, res.star, res.credit);
            }
        }


        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
        {
            GTournamentDungeonResponse res = r.response as GTournamentDungeonResponse;
            if (res != null)
            {
                // Sweep results carry no win flag here, so they are always recorded as wins.
                Bean<TournamentMan>.Instance.CreateRecord(res.dan, res.star, res.credit, true);
                Bean<TournamentMan>.Instance.UpdateStats(true);
                Bean<TournamentMan>.Instance.UpdateData(res.dan, res.star, res.credit);
            }
        }
    }
}
