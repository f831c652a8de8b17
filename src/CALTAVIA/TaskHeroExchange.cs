/*
 * Exchanges fragments for a hero: the hero id and fragment id are sent in a HeroExchange request,
 * the fragment id going in its item_id field, and the reply's cost-or-bonus result finishes the
 * task.
 */
namespace CALTAVIA
{
	///<summary>
	///碎片 兑换英雄
	///</summary>
	public class TaskHeroExchange : NetworkCommitTask
	{
		private readonly int hero_id;
		private readonly int fragment_id;

		public TaskHeroExchange(int heroId, int fragmentId)
		{
			this.hero_id = heroId;
			this.fragment_id = fragmentId;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.HeroExchange();
			req.hero_id = hero_id;
			req.item_id = fragment_id;
			this.Send(req);
		}

		void OnHeroExchange_Re(LANRAREL.Realm.HeroExchange_Re p)
		{
			var result = new Result() { result = p.result };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public LANRAREL.Realm.GCostOrBonusResult result;
		}
	}
}
