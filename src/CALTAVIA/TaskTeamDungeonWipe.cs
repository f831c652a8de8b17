/*
 * Requests a wipe of one run of a team dungeon. It sends a DungeonWipe with the dungeon id, count
 * 1, play type 9, the current fight power and spirit, and the team dungeon id in the extra data.
 * The reply's cost list and nested bonus lists are handed back with the team dungeon id and a
 * count of 1.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{

    public class TaskTeamDungeonWipe : NetworkCommitTask
    {
        public class Result
        {
            public int teamDungeonId;
            public int count;
            public List<GCostOrBonusResult> costList;
            public List<List<GCostOrBonusResult>> dungeonOverAwardLists;
        }

        /// <summary>
        /// teamDungeonId goes into the extra data and the Result, while dungeonId is the id sent as
        /// the wiped dungeon.
        /// </summary>
        public readonly int teamDungeonId;
        public readonly int dungeonId;

        public TaskTeamDungeonWipe(int _teamDungeonId, int _dungeonId)
        {
            this.teamDungeonId = _teamDungeonId;
            this.dungeonId = _dungeonId;
        }

        protected override void RemoteTaskBegin()
        {
            LogMan.DebugLog("Start TeamDungeon Wipe :{0} * {1}", teamDungeonId, 1);
            // Fight power and spirit are read when the request is sent. The count is fixed at 1
            // here, and OnDungeonWipe_Re reports 1 to match.
            LANRAREL.Realm.DungeonWipe dungeonWipe = new LANRAREL.Realm.DungeonWipe() { dungeonId = this.dungeonId, count = 1, playType = 9, fightPower = Bean<FightPowerMan>.Instance.FightPower, spirit = Bean<RoleMan>.Instance.GetSpirit(), extraData = new GRoomExtraTeamDungeonData() { dungeonId = this.teamDungeonId } };
            Send(dungeonWipe, true, false);
        }

        private void OnDungeonWipe_Re(LANRAREL.Realm.DungeonWipe_Re p)
        {
            Result res = new Result();
            res.teamDungeonId = teamDungeonId;
            res.count = 1;

            res.costList = p.costs;
            res.dungeonOverAwardLists = p.bonuses;

            SetFinishAccept(res);
        }
    }
}
