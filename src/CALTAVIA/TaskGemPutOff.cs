/*
 * Takes a gem off a hero: the gem id, slot position and hero id are sent in a GemPutOff request,
 * and when the reply arrives the task finishes with the gem id and position it was built with.
 */
namespace CALTAVIA
{
	///<summary>
	///卸下宝石
	///</summary>
	public class TaskGemPutOff : NetworkCommitTask
	{
		private readonly long uuid;
		private readonly int pos;
		private readonly long heroUuid;

		public TaskGemPutOff(long argUuid, int argPos, long heroUuid)
			: base()
		{
			this.uuid = argUuid;
			this.pos = argPos;
			this.heroUuid = heroUuid;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.GemPutOff();
			req.uuid = uuid;
			req.pos = pos;
			req.hero_uuid = heroUuid;
			this.Send(req);
		}

		void OnGemPutOff_Re(LANRAREL.Realm.GemPutOff_Re re)
		{
			// Nothing is read from the reply; it only signals completion, and heroUuid is not part
			// of Result.
			var result = new Result() { uuid = this.uuid, pos = this.pos };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public int pos;
		}
	}
}
