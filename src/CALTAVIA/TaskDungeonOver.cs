/*
 * Reports the end of a dungeon run to the server and returns its verdict and awards. The
 * constructor stores the outcome, star count, elapsed time and the ids of spawned enemies.
 * RemoteTaskBegin packs these into a DungeonOver, together with battle figures from
 * DungeonValidateManager and that manager's current token. The reply becomes a Result through
 * SetFinishAccept, and an error reply rejects the task with the server's retcode and message.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskDungeonOver : NetworkCommitTask
    {
        public class Result
        {
            public int dungeonId;
            public int star_status;
            public byte status;
            public List<GCostOrBonusResult> dungeonOverAwardList;

            // 服务器返回的额外数据，用于将该data告诉客户端其它系统，可以忽略
            public MarshalData response;

            // 客户端发送的额外数据
            public MarshalData request;

            /// <summary>
            /// Both properties derive from the server's status byte. Status 0 gives Win true and
            /// Finished true, status 1 gives Win false and Finished true, and status 2 gives both
            /// false.
            /// </summary>
            public bool Win
            {
                get { return status == 0; }
            }

            public bool Finished
            {
                get { return status != 2; }
            }
        }

        public TaskDungeonOver()
        {
        }

        /// <summary>
        /// The spawn id array is copied into a new list, so later changes to the caller's array are
        /// not sent. A null array becomes an empty list.
        /// </summary>
        public TaskDungeonOver(byte status, bool skipped, int id, int star, long time, long[] spwanIds_,
                               MarshalData extradata = null)
        {
            this.dungeonId = id;
            this.status = status;
            this.star_status = star;
            this.time = time;
            this.spawnIds = new List<long>();
            if (spwanIds_ != null)
            {
                for (int i = 0; i < spwanIds_.Length; i++)
                {
                    this.spawnIds.Add(spwanIds_[i]);
                }
            }
            this.skipped = skipped;
            this.request = extradata;
        }

        protected override void RemoteTaskBegin()
        {
            DungeonOver o = new DungeonOver {
                                              elapse = time,
                                              dungeonId = dungeonId,
                                              status = status,
                                              star = star_status,
                                              enemyIdList = spawnIds,
                                              skip = skipped,
                                              extraData = request,
                                          };

            // A missing config gives null, so the non-peak branch below is taken.
            ConfDungeon conf = Config.Get<ConfDungeon>(dungeonId, true);
            if (conf != null && DungeonPlayTypeUtility.IsPeakFight(conf.playType))
            {
                // Each entry in PeakDatas adds five parameters in the fixed order roleDamage,
                // roleHurt, roleHeal, enemyHurt, roleHP. For example, three entries give 15
                // parameters, and an empty list gives none.
                List<DungeonValidateData> result = Singleton<DungeonValidateManager>.Instance.PeakDatas;
                for (int i = 0; i < result.Count; ++i)
                {
                    DungeonValidateData data = result[i];
                    o.battleValidateData.parameters.Add(data.roleDamage);
                    o.battleValidateData.parameters.Add(data.roleHurt);
                    o.battleValidateData.parameters.Add(data.roleHeal);
                    o.battleValidateData.parameters.Add(data.enemyHurt);
                    o.battleValidateData.parameters.Add(data.roleHP);
                }
            }
            else
            {
                // In the non-peak branch exactly five parameters come from the single shared Data,
                // in the same order as the peak branch.
                DungeonValidateData data = Singleton<DungeonValidateManager>.Instance.Data;
                o.battleValidateData.parameters.Add(data.roleDamage);
                o.battleValidateData.parameters.Add(data.roleHurt);
                o.battleValidateData.parameters.Add(data.roleHeal);
                o.battleValidateData.parameters.Add(data.enemyHurt);
                o.battleValidateData.parameters.Add(data.roleHP);
            }

            // The token comes from the same manager whose Data.serverKey TaskDungeonEnter set on
            // entry.
            o.secretToken = Singleton<DungeonValidateManager>.Instance.GetCurrentDiffieHellmanToken();
            Send(o, true, true);
        }

        private void OnDungeonOver_Re(DungeonOver_Re p)
        {
            var result = new Result {
                                        dungeonId = p.dungeonId,
                                        status = p.status,
                                        star_status = p.star,
                                        dungeonOverAwardList = p.bonuses,
                                        response = p.extraData,
                                        request = request
                                    };

            SetFinishAccept(result);
        }

        /// <summary>
        /// The failure keeps the server's retcode and message in the RejectReason so callers can
        /// tell error codes apart.
        /// </summary>
        protected override void OnErrorInfo(ErrorInfo error)
        {
            SetFinishReject(new RejectReason(FFResult.RejectByRetcode, error.retcode, error.msg));
        }

        private readonly int dungeonId;
        private readonly byte status;
        private readonly int star_status;
        private readonly long time;
        private readonly List<long> spawnIds;
        private readonly bool skipped;
        public readonly MarshalData request;
    }
}
