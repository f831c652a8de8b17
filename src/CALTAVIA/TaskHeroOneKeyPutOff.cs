/*
 * Removes all of a hero's equipment in one request: the hero id and operation type are sent in a
 * PutOffPatch request, and the task finishes with the hero id and type taken from the reply.
 */
namespace CALTAVIA
{
    ///<summary>
    ///一键卸下英雄全部装备
    ///</summary>
    public class TaskHeroOneKeyPutOff : NetworkCommitTask
    {
        private readonly long hero_uuid;
        private readonly int op_type;

        public TaskHeroOneKeyPutOff(long hero, int opType)
        {
            this.hero_uuid = hero;
            this.op_type = opType;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new LANRAREL.Realm.PutOffPatch();
            req.heroUuid = hero_uuid;
            req.type = op_type;
            this.Send(req);
        }
        public class Result
        {
            public long hero_uuid;
            public int op_type;
        }

        void OnPutOffPatch_Re(LANRAREL.Realm.PutOffPatch_Re p)
        {
            // Unlike the one-key put-on task, these values come from the reply's heroUuid and
            // type, not from the task's own fields.
            var result = new Result() { hero_uuid = p.heroUuid, op_type = p.type };
            this.SetFinishAccept(result);
        }
    }
}
