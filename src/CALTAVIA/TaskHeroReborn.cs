/*
 * Requests a hero rebirth: the hero id goes into a HeroReborn request, and the task finishes with
 * that id echoed from itself and the reply's cost-or-bonus result.
 */
using CALTAVIA;
using LANRAREL.Realm;
namespace CALTAVIA
{
    /// <summary>
    /// 英雄重生
    /// </summary>
    public class TaskHeroReborn : NetworkCommitTask
    {
        private long _hero_uuid;
        public TaskHeroReborn(long uuid)
        {
            _hero_uuid = uuid;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new HeroReborn(){hero_uuid = _hero_uuid};
            this.Send(req);
        }
        public class Result
        {
            public long hero_uuid;
            public GCostOrBonusResult bonusBag;
        }
        void OnHeroReborn_Re(HeroReborn_Re p)
        {
            Result r = new Result();
            r.hero_uuid = _hero_uuid;
            r.bonusBag = p.costOrBonusResult;
            this.SetFinishAccept(r);
        }
    }
}
