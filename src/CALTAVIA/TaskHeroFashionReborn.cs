using LANRAREL.Realm;

namespace CALTAVIA
{
	/// <summary>
	/// Reborns a hero costume; the result holds the costs and the costume given back.
	/// </summary>
	public class TaskHeroFashionReborn : NetworkCommitTask
	{
		public class Result
		{
			public GCostOrBonusResult cost;
		}

		private int fashionId;

		public TaskHeroFashionReborn(int fashionId)
		{
			this.fashionId = fashionId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new HeroFashionReborn()
			{
				fashionId = fashionId
			};
			Send(p, true, false);
		}

		private void OnHeroFashionReborn_Re(HeroFashionReborn_Re p)
		{
			var result = new Result()
			{
				cost = p.cost
			};
			SetFinishAccept(result);
		}
	}
}
