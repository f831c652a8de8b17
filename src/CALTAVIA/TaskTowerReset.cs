/*
 * Requests a tower reset and completes with the server's resulting tower state. That state covers
 * difficulty, floor history, last reset time, score, historical reset level, converted attribute
 * fix data and today's reset count. The isAcrossDay flag never reaches the request; it is only
 * stored for callers to read back.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;
using CALTAVIA;

namespace CALTAVIA{
    public class TaskTowerReset : NetworkCommitTask
    {
        bool isAcrossDay;
                    
        
        /// <summary>
        /// Callers can read back why the reset was started; the flag does not affect what is sent.
        /// </summary>
        public bool IsAcrossDay
        {
            get
            {
                return isAcrossDay;
            }
        }
        public TaskTowerReset(bool isAcrossDay)
        {
            this.isAcrossDay = isAcrossDay;
        }

        protected override void RemoteTaskBegin()
        {
            TowerReset towerReset = new TowerReset();
            towerReset.reset = false;//客户端不发
            Send(towerReset, true, false);

        }

        private void OnTowerReset_Re(TowerReset_Re p)
        {
            var result = new Result();

            result.difficulty = p.difficulty;
            // The reply's floor list replaces the empty default list in Result.
            result.towerhistories = p.towerfloors;

            result.last_reset_time = p.last_tower_reset_time;
            result.tower_score = p.tower_score;
            result.last_reset_level = p.tower_reset_historical_level;
            // The remaining data is converted into TowerAttrFixData here, so Result holds
            // client-side data instead of the raw protocol form.
            result.fixData = NetDataUtil.ToTowerAttrFixData(p.remained_data);
            result.towerResetCountCurDay = p.tower_reset_count;
            SetFinishAccept(result);
        }

        public class Result
        {
            public  int difficulty = 0;
            public  List<LANRAREL.Realm.GTowerFloor> towerhistories =  new List<GTowerFloor>();
   
            public long last_reset_time;
            public long tower_score;
            public int last_reset_level;
            public TowerAttrFixData fixData;
            public int towerResetCountCurDay;
        }
    }

}
