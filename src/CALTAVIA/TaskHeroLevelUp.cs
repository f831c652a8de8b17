/*
 * Levels up a hero: the hero id and a to-top flag go into a HeroLevelUp request, and the reply's
 * new level, money, cash, experience and bag changes are returned with the hero id.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	///<summary>
	///英雄升级
	///</summary>
	public class TaskHeroLevelUp : NetworkCommitTask
	{
		private readonly long uuid;
		private bool levelUpToTop = false;
        public TaskHeroLevelUp(long uuid, bool isLevelUpToTop = false)
		{
			this.uuid = uuid;
			this.levelUpToTop = isLevelUpToTop;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.HeroLevelUp();
			req.hero_uuid = uuid;
            // The to-top flag travels as the request's patch field; it is false unless the caller
            // passed true to the constructor.
            req.patch = levelUpToTop;
			this.Send(req, false, false);
		}

		void OnHeroLevelUp_Re(LANRAREL.Realm.HeroLevelUp_Re p)
		{
			var result = new Result() { uuid = uuid, level = p.level, money = p.money, cash = p.cash, exp = p.exp, bags = p.bags };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public int level;
			public long money;
			public int cash;
			public long exp;
			public List<LANRAREL.Realm.GRoleBagItemChange> bags;
		}
	}
}
