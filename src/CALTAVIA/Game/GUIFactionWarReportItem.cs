/*
 * Renders one ranking group in the faction-war report list. The heading shows the one-based group
 * number, every rank slot is hidden, and then one slot per DataRank entry is shown and filled in
 * order. Input that is not a WarReportListItemData leaves the item unchanged.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game {
    public class GUIFactionWarReportItem : UIListItem {
        public UILabel group;

        public GUIFactionWarReportItemRankItem[] rankItem;

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);
            var data = d as FactionWarMan.WarReportListItemData;
            if (data != null) {
                group.SetTextEx(Locale.L("ui.faction.war.faction.report.group", data.group + 1));
                for (var index = 0; index < rankItem.Length; index++) {
                    rankItem[index].SetActiveEx(false);
                }
                for (var index = 0; index < data.rankData.Count; index++) {
                    rankItem[index].SetActiveEx(true);
                    rankItem[index].SetConent(data.rankData[index]);
                }
            }
        }
    }
}
