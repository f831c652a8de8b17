/*
 * Equips a hero with a list of items in one request: hero id, operation type and item ids are sent
 * in a PutOnPatch request, and a successful reply finishes the task with those same three values.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	///<summary>
	///一键装备
	///</summary>
	public class TaskHeroOneKeyPutOn : NetworkCommitTask
	{
		private readonly long hero_uuid;
        private readonly int op_type;
        private readonly List<long> uuids;

		public TaskHeroOneKeyPutOn(long hero, int opType, List<long> uuids)
		{
			this.hero_uuid = hero;
            this.op_type = opType;
            this.uuids = uuids;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.PutOnPatch();
			req.heroUuid = hero_uuid;
            req.type = op_type;
            req.on_uuids = uuids;
			this.Send(req);
		}
        public class Result
        {
            public long hero_uuid;
            public int op_type;
            public List<long> uuids;
        }

        void OnPutOnPatch_Re(LANRAREL.Realm.PutOnPatch_Re p)
        {
            // Only a reply with success set finishes the task; when it is false this handler
            // returns without calling SetFinishAccept.
            if (p.success)
            {
                var result = new Result() { hero_uuid = this.hero_uuid, op_type = this.op_type, uuids = this.uuids };
                this.SetFinishAccept(result);
            }
        }
	}
}
