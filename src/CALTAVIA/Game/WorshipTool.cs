/*
 * Worship support: a static delegate that carries monument changes by ranking type, a lookup of
 * the top player through a Lua function, and the opener for the worship popup.
 */
using Client;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public static class WorshipTool
    {
        public static FFAction<RankingType, PlayerInfo> OnRecvMonumentList;
        public static void BroadCastMonumnetChange(RankingType type, PlayerInfo playerinfo)
        {
            // Nothing is sent when no handler is attached.
            if(OnRecvMonumentList != null)
                OnRecvMonumentList(type, playerinfo);
        }

        public static PlayerInfo GetTopOnePlayerInfo(RankingType type)
        {
            // Returns the first Lua result only when it is a PlayerInfo. A null or empty result,
            // or one of another type, gives null.
            object[] rets = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.WorshipMan", "GetTopOnePlayerInfo", type);
            if (rets != null && rets.Length > 0)
            {
                if(rets[0] is PlayerInfo)
                    return rets[0] as PlayerInfo;
            }
            return null;
        }

        public static void OpenWorship(RankingType type)
        {
			// Any running unforced tutorial is dropped before the popup opens. The ranking type
			// reaches the popup under the "type" key.
			Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
            var cmd = new CmdUniversal(CmdID.CmdWorshipPopUp);
            cmd.Set("type", type);
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }
    }
}
