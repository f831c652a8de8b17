/*
 * Fills one rank row from a DataRank: the localized rank text, the faction name and its score
 * value.
 */
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game {
    public class GUIFactionWarReportItemRankItem : GUIView {
        public UILabel rank;
        public UILabel factionName;
        public UILabel score;

        public void SetConent(DataRank dataRank) {
            rank.SetTextEx(Locale.L("ui.faction.war.faction.report.rank",dataRank.rank));
            factionName.SetTextEx(dataRank.name);
            score.SetTextEx(dataRank.value);
        }
    }
}
