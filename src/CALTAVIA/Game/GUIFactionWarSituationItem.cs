/*
 * One faction's line in the situation list. It shows the faction's flag, name, score with its
 * rate, occupied city and fort counts, and the server name when cross-server play is possible.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionWarSituationItem : GUIView
    {
        public void Init()
        {
        }

        public void OnShow(DataFactionWarRank factionInfo)
        {
            gameObject.SetActiveEx(true);
            for (int i = 0; i < flags.Length; i++)
            {
                // Only the flag at FactionWarMan's index for this faction is active; an index
                // outside the array leaves none shown.
                flags[i].SetActiveEx(i == Bean<FactionWarMan>.Instance.GetFlagIndex(factionInfo.factionId));
            }

            factionName.SetTextEx(factionInfo.factionName);
            score.SetTextEx(Locale.L(scoreStr, factionInfo.factionScore, factionInfo.scorePerUnitTime));
            cityAmount.SetTextEx(Locale.L(cityStr, factionInfo.occupiedCities.Count));
            resrcAmount.SetTextEx(Locale.L(resrcPtStr, factionInfo.occupiedFortNum));

            // The server label is visible only when cross-server attendance is possible and is
            // filled from the faction id's server.
            bool xServer = Bean<FactionWarMan>.Instance.CanAttendCrossServer;
            serverName.SetActiveEx(Bean<FactionWarMan>.Instance.CanAttendCrossServer);
            if (xServer)
            {
                string server = Bean<EnterMan>.Instance.GetSimpleCrossServerName(factionInfo.factionId.serverId);
                serverName.SetTextEx(server);
            }
        }

        public UISprite[] flags;
        public UILabel factionName;
        public UILabel score;
        public UILabel cityAmount;
        public UILabel resrcAmount;
        public UILabel serverName;

        private const string scoreStr = "ui.faction.war.faction.info.score";
        private const string cityStr = "ui.faction.war.faction.info.occpuied.city";
        private const string resrcPtStr = "ui.faction.war.faction.info.occpuied.fort";
    }
}
