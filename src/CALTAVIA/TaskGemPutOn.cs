/*
 * Puts a gem on a hero at a slot position: the three constructor values go into a GemPutOn
 * request, and the task finishes with its own gem id and position once the reply arrives.
 */
namespace CALTAVIA
{
	///<summary>
	///装备宝石
	///</summary>
	public class TaskGemPutOn : NetworkCommitTask
	{
		private readonly long uuid;
		private readonly int pos;
		private readonly long heroUuid;

		public TaskGemPutOn(long argUuid, int argPos, long heroUuid)
			: base()
		{
			this.uuid = argUuid;
			this.pos = argPos;
			this.heroUuid = heroUuid;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.GemPutOn();
			req.uuid = uuid;
			req.pos = pos;
			req.hero_uuid = this.heroUuid;
			this.Send(req);
		}

		void OnGemPutOn_Re(LANRAREL.Realm.GemPutOn_Re re)
		{
			// The reply's contents are not read, so Result reflects what was requested rather than
			// anything the reply reports.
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
