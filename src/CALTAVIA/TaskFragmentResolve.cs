/*
 * Decomposes hero fragments: the caller supplies a map from fragment id to count, RemoteTaskBegin
 * hands that map to a HeroFragmentDecompose request, and the HeroFragmentDecompose_Re reply
 * finishes the task with the resulting cost-or-bonus bag.
 */
using CALTAVIA;
using LANRAREL.Realm;
using System.Collections.Generic;
namespace CALTAVIA
{
    /// <summary>
    /// 碎片分解
    /// </summary>
    public class TaskFragmentResolve : NetworkCommitTask
    {
        //<hero_fragment_uuid,count>
        private Dictionary<long, int> fragments_uuid;
        public TaskFragmentResolve(Dictionary<long, int> uuids)
        {
            this.fragments_uuid = uuids;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new HeroFragmentDecompose();
            // The caller's dictionary is assigned to the request as is, so each entry's count is
            // the amount sent for that fragment.
            req.herofragments = fragments_uuid;
            this.Send(req);
        }
        public class Result
        {
            public GCostOrBonusResult bonusBag;
        }
        void OnHeroFragmentDecompose_Re(HeroFragmentDecompose_Re r)
        {
            Result result = new Result();
            result.bonusBag = r.costOrBonusResult;
            this.SetFinishAccept(result);
        }
    }
}
