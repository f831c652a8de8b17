/*
 * Builds the faction-war report view with four sections, indexed 0 to 3 as diamond, gold, silver
 * and bronze in both sectionNames and reports. SetReportData sets the localized headings. Refresh
 * then splits the incoming group reports by section into four reused list providers. After that,
 * ReLayout resizes the box collider to the new layout height and the scroll view is reset to the
 * top.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game {
    public class GUIFactionWarReportView : GUIView {

        public UILabel title;

        public UILabel[] sectionNames;

        public DataSetLayout[] reports;

        public UIScrollView scrollView;

        public VerticalLayout layout;

        ConfFactionWarConst confConst;

        readonly ListProvider diamondProvider = new ListProvider();
        readonly ListProvider glodProvider = new ListProvider();
        readonly ListProvider silverProvider = new ListProvider();
        readonly ListProvider bronezeProvider = new ListProvider();

        public void SetReportData(List<FactionWarMan.WarGroupReportsInfo> warReports) {
            title.SetTextEx(Locale.L("ui.faction.war.faction.report.title"));
            sectionNames[0].SetTextEx(Locale.L("ui.faction.war.faction.report.diamond.section"));
            sectionNames[1].SetTextEx(Locale.L("ui.faction.war.faction.report.gold.section"));
            sectionNames[2].SetTextEx(Locale.L("ui.faction.war.faction.report.silver.section"));
            sectionNames[3].SetTextEx(Locale.L("ui.faction.war.faction.report.bronze.section"));
            Refresh(warReports);
            ReLayout();
            ScrollToTop();
        }

        public void Refresh(List<FactionWarMan.WarGroupReportsInfo> warReports) {
            confConst = Config.factionwarconst;
                
            // The diamond section is shown only when cross-server play is unlocked and the current
            // round is cross-server; its data is still filled below even when it is hidden.
            reports[0].SetActiveEx(Bean<FactionWarMan>.Instance.CrossServerUnlocked && Bean<FactionWarMan>.Instance.Round.isForCrossServer);
                
            diamondProvider.Set(GetReports(FactionWarGroupType.Diamond, warReports));
            reports[0].SetData(diamondProvider);

            glodProvider.Set(GetReports(FactionWarGroupType.Gold, warReports));
            reports[1].SetData(glodProvider);

            silverProvider.Set(GetReports(FactionWarGroupType.Silver, warReports));
            reports[2].SetData(silverProvider);

            bronezeProvider.Set(GetReports(FactionWarGroupType.Bronze, warReports));
            reports[3].SetData(bronezeProvider);
        }

        /// <summary>
        /// Keeps the input order and numbers groups per section from 0. For example, sections
        /// [Gold, Diamond, Gold] give Gold two items with group 0 and 1, and Diamond one item with
        /// group 0; report items display group + 1.
        /// </summary>
        List<FactionWarMan.WarReportListItemData> GetReports(FactionWarGroupType type, List<FactionWarMan.WarGroupReportsInfo> warReports) {
            var result = new List<FactionWarMan.WarReportListItemData>();
            int index = 0;
            for (int j = 0; j < warReports.Count; j++) {
                if (warReports[j].section == type) {
                    result.Add(new FactionWarMan.WarReportListItemData {
                        group = index,
                        rankData = warReports[j].groupReports,
                    });
                    index++;
                }
            }
            return result;
        }

        public void ReLayout()
        {
            // Relayout runs first so that GetHeight returns the height of the new contents.
            layout.Relayout();
            var col = GetComponent<BoxCollider>();
            if (col != null)
            {
                float h = layout.GetHeight();
                col.size = new Vector3(col.size.x, h, col.size.z);
                // Centring at -h/2 makes the collider extend downward from the pivot: h = 400
                // gives size.y 400 and center.y -200.
                col.center = new Vector3(col.center.x, -h * 0.5f, col.center.z);
            }
        }

        public void ScrollToTop() {
            scrollView.ResetPosition();
        }

    }
}
