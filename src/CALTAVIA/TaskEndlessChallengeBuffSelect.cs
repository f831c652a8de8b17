/*
 * Sends buff choices for endless challenge sections and returns the server's updated buff state.
 * The choices are a map from section id to buff id. The reply supplies the remaining stars, the
 * buffs in use and the full buff map.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEndlessChallengeBuffSelect : NetworkCommitTask
    {
        public class Result
        {
            public int starRemained;
            public List<int> buffInUseList = new List<int>();
            public Dictionary<int, List<int>> buffMap = new Dictionary<int, List<int>>();
        }

        /// <summary>
        /// The same dictionary instance is sent as selectMap. When it comes from the first
        /// constructor it is also the caller's object, so later changes by the caller show in it.
        /// </summary>
        public readonly Dictionary<int, int> dic;

        public TaskEndlessChallengeBuffSelect(Dictionary<int, int> map)
        {
            dic = map;
        }

        /// <summary>
        /// Convenience form for one choice; for example (3, 7) sends the map {3: 7}.
        /// </summary>
        public TaskEndlessChallengeBuffSelect(int sectionId, int buffId)
        {
            dic = new Dictionary<int, int>
                  {
                      {sectionId, buffId}
                  };
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EndlessChallengeBuffSelect {selectMap = dic};
            Send(p, true, false);
        }

        private void OnEndlessChallengeBuffSelect_Re(EndlessChallengeBuffSelect_Re p)
        {
            // The reply's lists replace the empty defaults set in Result.
            Result result = new Result
                            {
                                starRemained = p.starRemained,
                                buffInUseList = p.buffInUseList,
                                buffMap = p.buffMap,
                            };
            base.SetFinishAccept(result);
        }
    }
}
