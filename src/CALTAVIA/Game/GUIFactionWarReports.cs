/*
 * Settlement window for a faction war that shows the ranking of the group containing the local
 * player's faction. On show it subscribes to the manager's report event, marks reports as viewed
 * and requests them. The response handler searches the groups for the local faction id and fills
 * the rank rows from the first group that contains it. On hide the subscription is removed.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game {
    /// <summary>
    /// 战盟战(复仇、战争)结算面板.
    /// 分主城结算和野外结算
    /// </summary>
    public class GUIFactionWarReports : GUIWindow {

        public Collider closeBtn;
        public Collider confrimBtn;
        public GUIFactionWarReportItemRankItem[] rankItems;

        public class Cmd : CmdBase {
            public Cmd() : base(CmdID.CmdFactionWarReportsMainTown) {
            }
        }

        protected override void OnInit()
        {
            UIEventUtils.OnClick(closeBtn.gameObject, () => Finish());
            UIEventUtils.OnClick(confrimBtn.gameObject, () => Finish());
        }

        protected override void OnShow()
        {
            // Subscribing before CommitWarReports means the handler is already attached when the
            // reports come back.
            Bean<FactionWarMan>.Instance.OnGetReports += OnWarReportRecved;
            Bean<FactionWarMan>.Instance.ReportViewed = true;
            Bean<FactionWarMan>.Instance.CommitWarReports();
        }

        protected override void OnHide() {
            Bean<FactionWarMan>.Instance.OnGetReports -= OnWarReportRecved;
        }

        void OnWarReportRecved(List<FactionWarMan.WarGroupReportsInfo> reports) {
            bool bFound = false;
            var warIndex = -1;
            if (reports.Count!=0) {
                for (int i = 0; i < reports.Count; i++) {
                    for (int j = 0; j < reports[i].groupReports.Count; j++) {
                        //战盟等级在前10名
                        if (reports[i].groupReports[j].id == Bean<LocalUserFactionMan>.Instance.FactionId) {
                            warIndex = i;
                            bFound = true;
                            break;
                        }
                    }
                    if (bFound) {
                        break;
                    }
                }
                // When no group contains the local faction, or the list is empty, the rank rows
                // keep their previous state.
                if (warIndex >= 0) {
                    SetRankItems(reports[warIndex].groupReports);
                }
            }
        }

        public void SetRankItems(List<DataRank> warReports) {
            // All rows are hidden first, so a list shorter than the previous one leaves no old
            // rows visible.
            for (var index = 0; index < rankItems.Length; index++) {
                rankItems[index].SetActiveEx(false);
            }
            for (int i = 0; i < warReports.Count; i++) {
                rankItems[i].SetActiveEx(true);
                rankItems[i].SetConent(warReports[i]);
            }
        }
    }
}
