/*
 * Sends a CaptainReborn request for one captain uuid. It finishes with that uuid, taken from the
 * task rather than the reply, and the cost or bonus result from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCaptainReborn : NetworkCommitTask
	{
		private readonly long captainUuid;

		public TaskCaptainReborn(long uuid)
		{
			captainUuid = uuid;
		}

		protected override void RemoteTaskBegin()
		{
			CaptainReborn captainReborn = new CaptainReborn
			{
				captain_uuid = captainUuid,
			};

			Send(captainReborn);
		}

		private void OnCaptainReborn_Re(CaptainReborn_Re p)
		{
			Result result = new Result
			{
				uuid = captainUuid,
				costOrBonusResult = p.costOrBonusResult
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public GCostOrBonusResult costOrBonusResult;
		}
	}
}
