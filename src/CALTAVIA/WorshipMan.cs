using System.Collections.Generic;
using CALTAVIA.Game;

namespace CALTAVIA
{
    /// <summary>
    /// 膜拜: the top rows of the leaderboards whose first player stands as a monument in town.
    /// The Lua side (WorshipTool.GetTopOnePlayerInfo) answers who the first player is; a new
    /// top list for a ranking type is broadcast (WorshipTool.OnRecvMonumentList) when its first
    /// player changed, so the monument NPCs take his look.
    /// </summary>
    public class WorshipMan : Bean<WorshipMan>
    {
        private readonly Dictionary<RankingType, List<DataRank>> _topLists = new Dictionary<RankingType, List<DataRank>>();

        public override void OnInit()
        {
            _topLists.Clear();
        }

        public void RecvTopList(RankingType type, List<DataRank> list)
        {
            List<DataRank> old;
            _topLists.TryGetValue(type, out old);
            long oldTopId = (old != null && old.Count > 0) ? old[0].id : 0;
            long newTopId = (list != null && list.Count > 0) ? list[0].id : 0;

            _topLists[type] = list != null ? new List<DataRank>(list) : new List<DataRank>();

            if (newTopId != 0 && newTopId != oldTopId)
            {
                WorshipTool.BroadCastMonumnetChange(type, WorshipTool.GetTopOnePlayerInfo(type));
            }
        }
    }
}
