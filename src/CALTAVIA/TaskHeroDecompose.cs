/*
 * Decomposes a batch of heroes: the ids given to the constructor are appended to a HeroDecompose
 * request when the task begins, and the reply's cost-or-bonus result finishes the task.
 */
using CALTAVIA;
using LANRAREL.Realm;
using System.Collections.Generic;
namespace CALTAVIA
{
    /// <summary>
    /// 英雄分解
    /// </summary>
    public class TaskHeroDecompose : NetworkCommitTask
    {
        private long[] hero_uuids;
        /// <summary>
        /// Returns the constructor's array itself, so later changes the caller makes to that array
        /// show here too.
        /// </summary>
        public long[] HeroDecomposed { get { return hero_uuids; } } // 记录了请求分解的英雄ids

        public TaskHeroDecompose(long[] uuids)
        {
            this.hero_uuids = uuids;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new HeroDecompose();
            req.hero_uuids.AddRange(hero_uuids);
            this.Send(req);
        }
        public class Result
        {
            public GCostOrBonusResult bonusBag;
        }
        void OnHeroDecompose_Re(HeroDecompose_Re p)
        {
            Result r = new Result();
            r.bonusBag = p.costOrBonusResult;
            this.SetFinishAccept(r);
        }
    }
}
