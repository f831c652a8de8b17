/*
 * Strengthens one gem by consuming others: the target id and the ids to spend are sent in a
 * GemStrengthen request, and the reply's new strengthen level, experience and cost-or-bonus result
 * are returned with the target id.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	///<summary>
	///强化宝石
	///</summary>
	public class TaskGemStrengthen : NetworkCommitTask
	{
		private readonly long targetUuid;
		private readonly List<long> uuidCosts;

		public TaskGemStrengthen(long target, List<long> uuidList)
			: base()
		{
			targetUuid = target;
			uuidCosts = uuidList;
		}

		protected override void RemoteTaskBegin()
		{
			LANRAREL.Realm.GemStrengthen req = new LANRAREL.Realm.GemStrengthen();
			req.uuid = targetUuid;
			req.uuid_list = uuidCosts;
			this.Send(req, false, false);
		}

		void OnGemStrengthen_Re(LANRAREL.Realm.GemStrengthen_Re re)
		{
			// uuid is the target id kept by the task; the level, experience and result are the
			// values carried by the reply.
			var result = new Result() { uuid = targetUuid, strengthen_level = re.strengthen_level, strengthen_exp = re.strengthen_exp, result = re.result };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public int strengthen_level;
			public int strengthen_exp;
			public int old_level;
			public int old_resonance;
			public LANRAREL.Realm.GCostOrBonusResult result;
		}
	}
}
