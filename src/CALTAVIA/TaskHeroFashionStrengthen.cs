using LANRAREL.Realm;

namespace CALTAVIA
{
	/// <summary>
	/// Strengthens a hero costume; the result holds the costs and the strengthened costume.
	/// </summary>
	public class TaskHeroFashionStrengthen : NetworkCommitTask
	{
		public class Result
		{
			public GCostOrBonusResult cost;
		}

		private int fashionId;

		public TaskHeroFashionStrengthen(int fashionId)
		{
			this.fashionId = fashionId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new HeroFashionStrengthen()
			{
				fashionId = fashionId
			};
			Send(p, true, false);
		}

		private void OnHeroFashionStrengthen_Re(HeroFashionStrengthen_Re p)
		{
			var result = new Result()
			{
				cost = p.cost
			};
			SetFinishAccept(result);
		}
	}
}
