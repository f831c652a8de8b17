/*
 * Exchanges tower score for the reward of the mission at missionIndex through TowerScoreExchange.
 * It completes with the granted bonus and the server's updated list of obtained mission records.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
using CALTAVIA;

namespace CALTAVIA{
    public class TaskTowerPointExchange : NetworkCommitTask
    {
        public int missionIndex;
        
        public TaskTowerPointExchange(int index)
        {
             missionIndex = index;
        }

        protected override void RemoteTaskBegin()
        {
            TowerScoreExchange towerScoreExchange = new TowerScoreExchange();
            // The index is forwarded exactly as the caller gave it; the client does no conversion.
            towerScoreExchange.mission_index = missionIndex;
            Send(towerScoreExchange, true, false);

        }

        private void OnTowerScoreExchange_Re(TowerScoreExchange_Re p)
        {
            var result = new Result();
            result.item_bonus = p.item_bonus;//奖励
            result.towerMissionObtainedRecords = p.tower_obtained_records;//兑换后的信物任务记录

            SetFinishAccept(result);
        }


  
        public class Result
        {
            public LANRAREL.Realm.GCostOrBonusResult item_bonus;
            public   List<int> towerMissionObtainedRecords;
        }

    }

}
