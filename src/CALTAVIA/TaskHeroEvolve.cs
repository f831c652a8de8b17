/*
 * Advances a hero to a grade: the hero id and grade are sent in a HeroUpgrade request, and the
 * task finishes with both values echoed from itself plus the reply's cost result.
 */
namespace CALTAVIA
{
	///<summary>
	///英雄进阶
	///</summary>
	public class TaskHeroEvolve : NetworkCommitTask
	{
		private readonly long uuid;
		private readonly int grade;

		public TaskHeroEvolve(long uuid, int grade)
		{
			this.uuid = uuid;
			this.grade = grade;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.HeroUpgrade();
			req.hero_uuid = uuid;
			req.grade = grade;
			this.Send(req, false, false);
		}

		void OnHeroUpgrade_Re(LANRAREL.Realm.HeroUpgrade_Re p)
		{
			var result = new Result() { uuid = uuid, grade = grade, costResult = p.result };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public int grade;
			public LANRAREL.Realm.GCostOrBonusResult costResult;
		}
	}
}
