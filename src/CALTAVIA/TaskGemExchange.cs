/*
 * Transforms one gem: after the base RemoteTaskBegin runs, the gem id is sent in a GemTransform
 * request, and the reply's new gem id and cost-or-bonus result are returned together with the old
 * id the task was built with.
 */
namespace CALTAVIA
{
	///<summary>
	///宝石变形
	///</summary>
	public class TaskGemExchange : NetworkCommitTask
	{
		private long uuid;

		public TaskGemExchange(long uuid)
			: base()
		{			
			this.uuid = uuid;
		}

		protected override void RemoteTaskBegin()
		{
			base.RemoteTaskBegin();
			var req = new LANRAREL.Realm.GemTransform();
			req.gemUuid = this.uuid;
			this.Send(req);
		}

		void OnGemTransform_Re(LANRAREL.Realm.GemTransform_Re re)
		{
			// oldGemUuid comes from the task, not the reply, so callers can pair the old gem with
			// newGemUuid.
			var result = new Result() { result = re.result, newGemUuid = re.newGemUuid, oldGemUuid = this.uuid };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public LANRAREL.Realm.GCostOrBonusResult result = new LANRAREL.Realm.GCostOrBonusResult();
			public long newGemUuid = 0;
			public long oldGemUuid = 0;
		}
	}

}
