/*
 * Asks whether faction data is ready by sending FactionDataIsReady. The handler receives a
 * FactionDataIsReady in return and copies its ready flag and factionId into the result.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionDataStatusInquire : NetworkCommitTask
	{
		public class Result
		{
			public bool Ready { get; set; }
			public long FactionId { get; set; }
		}

		protected override void RemoteTaskBegin()
		{
			Send(new FactionDataIsReady(), true, false);
		}

		private void OnFactionDataIsReady(FactionDataIsReady p)
		{
			SetFinishAccept(new Result
			{
				Ready = p.ready,
				FactionId = p.factionId,
			});
		}
	}
}
