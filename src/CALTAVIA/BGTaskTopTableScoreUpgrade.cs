/*
 * Forwards top table score upgrade packets to OnTopRankScoreChanged when a delegate is assigned;
 * otherwise they are dropped.
 */
using System;
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class BGTaskTopTableScoreUpgrade : BackgroundSingletonTask<BGTaskTopTableScoreUpgrade>
    {
        public Action<TopTableScoreUpgrade> OnTopRankScoreChanged;

        private void OnTopTableScoreUpgrade(TopTableScoreUpgrade p)
        {
            if (OnTopRankScoreChanged != null)
            {
                OnTopRankScoreChanged(p);
            }
        }
    }
}
