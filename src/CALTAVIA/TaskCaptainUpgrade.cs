/*
 * Asks the server to raise a captain to a given grade. It finishes with the cost from the reply
 * plus the uuid and grade the caller supplied.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCaptainUpgrade : NetworkCommitTask
	{
		private readonly long captainUuid;
		private readonly int grade;

		public TaskCaptainUpgrade(long uuid, int grade)
		{
			captainUuid = uuid;
			this.grade = grade;
		}

		protected override void RemoteTaskBegin()
		{
			CaptainUpgrade captainUpgrade = new CaptainUpgrade
			{
				captain_uuid = captainUuid,
				grade = grade
			};
			Send(captainUpgrade);
		}

		private void OnCaptainUpgrade_Re(CaptainUpgrade_Re p)
		{
			Result result = new Result
			{
				uuid = captainUuid,
				grade = grade,
				cost = p.cost
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public int grade;
			public GCostOrBonusResult cost;
		}
	}
}
