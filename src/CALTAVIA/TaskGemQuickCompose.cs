/*
 * Combines gems in one quick request. At construction the task also asks ItemGemMan for the
 * expected result counts of the used gems at the reached quality and works out how many combines
 * they allow, so callers can read these defaults before any reply; when it begins it sends the
 * gems to remove and the quality reached, and the reply's list of results finishes it.
 */
using System.Collections.Generic;

using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskGemQuickCompose : NetworkCommitTask
	{
		private List<long> gemLeft;
		private int qualificationReached;
        public Dictionary<int, int> GetDefaultResultCount()
        {
            return this.defaultResultCount;
        }

        public int GetDefaultComposeCount()
        {
            return this.defaultComposeCount;
        }

        private Dictionary<int, int> defaultResultCount = null;
        private int defaultComposeCount = 0;

		public TaskGemQuickCompose(List<long> gemLeft, int qualificationReached, List<long> usedGems)
		{
			this.gemLeft = gemLeft;
			this.qualificationReached = qualificationReached;

            // These defaults are computed locally from usedGems, not taken from the reply.
            this.defaultResultCount = Bean<ItemGemMan>.Instance.GetDefaultGemComposeResultCount(usedGems, qualificationReached);
            // Integer division: with 7 used gems and a gem_synth_count of 3 this gives 2, the
            // leftover gem not counted; if usedGems is null the count stays 0.
            if (usedGems != null)
                this.defaultComposeCount = usedGems.Count / Config.itemgemconst.gem_synth_count;
		}

		protected override void RemoteTaskBegin()
		{
			base.RemoteTaskBegin();
			// gemLeft is sent as removeUuidList, alongside the quality level passed to the
			// constructor.
			var req = new GemQuickCompose() { removeUuidList = this.gemLeft, qualificationReached = this.qualificationReached };
			this.Send(req);
		}

		void OnGemQuickCompose_Re(LANRAREL.Realm.GemQuickCompose_Re p)
		{
			var result = new Result() { result = p.results };
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public List<GCostOrBonusResult> result;
		}
	}
}
