/*
 * Enrollment state is read from FactionWarMan when the window shows. The window then stays current
 * through three handlers that OnShow adds and OnHide removes: war reports, cross-server
 * contestants, and loss of faction membership. Clicking enroll only sends the request. The screen
 * changes when the reports reply arrives, which redraws the applied mark and the button and passes
 * the reports to the report view. Contestants are requested only when the command comes from the
 * cross-server entrance.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Faction war enrollment: the apply and war periods, the enroll button, last season's
    /// reports, and for the cross-server war the factions taking part.
    /// </summary>
    public class GUIFactionWarEnroll : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Opened from the cross-server entrance: the contestant list is shown as well.
            /// </summary>
            public readonly bool IsCrossServer;

            public Cmd(bool isCrossServer) : base(CmdID.CmdFactionWarEnrollMain)
            {
                IsCrossServer = isCrossServer;
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdFactionWarEnrollCommonCurrency)
            {
                info = GUICommonCurrency.LayoutFaction;
            }
        }

        public Collider btnEnroll;
        public GameObject goApplied;
        public UILabel labelApplyPeriod;
        public UILabel labelWarPeriod;
        public GUIFactionWarReportView reportView;
        public GameObject goCrossServer;
        public UILayoutView contestantList;

        /// <summary>
        /// One provider is reused for every contestant reply, and each reply is Set into it before
        /// the list is given the provider again.
        /// </summary>
        private readonly UILayoutViewDataProvider contestantProvider = new UILayoutViewDataProvider();

        protected override void OnInit()
        {
            base.OnInit();
            btnEnroll.OnClick(OnClickEnroll);
        }

        protected override void OnShow()
        {
            base.OnShow();
            var man = Bean<FactionWarMan>.Instance;
            // The reports listener must be attached for the enroll reply to mark the season as
            // applied, so it is attached before anything is asked.
            man.OnGetReports += OnWarReportsRecved;
            man.OnGetCrossServerContentants += OnCrossServerContestantsRecved;
            Bean<LocalUserFactionMan>.Instance.LostMembership += OnLostMembership;

            // Both are drawn from what FactionWarMan holds now, before any reply; the reports
            // reply redraws the enroll state once it comes.
            RefreshPeriods();
            RefreshEnrollState();

            man.CommitWarReports();
            var cmd = GetCmd<Cmd>();
            bool crossServer = cmd != null && cmd.IsCrossServer;
            // On the ordinary entrance the contestant block stays hidden and no contestant request
            // is sent.
            goCrossServer.SetActiveEx(crossServer);
            if (crossServer)
            {
                man.CommitWarCrossServerContentants();
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            var man = Bean<FactionWarMan>.Instance;
            // Every handler added in OnShow is removed here; otherwise a hidden window would keep
            // reacting to replies, and a second show would add each handler twice.
            man.OnGetReports -= OnWarReportsRecved;
            man.OnGetCrossServerContentants -= OnCrossServerContestantsRecved;
            Bean<LocalUserFactionMan>.Instance.LostMembership -= OnLostMembership;
        }

        void OnLostMembership()
        {
            // Raised by LostMembership while the window is shown, and finishes the parent window.
            FinishParent();
        }

        void RefreshPeriods()
        {
            var man = Bean<FactionWarMan>.Instance;
            var time = Bean<TimeMan>.Instance;
            // Each period is shown as its begin and end, formatted to hours and minutes and joined
            // by a dash.
            labelApplyPeriod.SetTextEx(string.Format("{0} - {1}",
                time.FormatDateTimeDetailByHM(man.ApplyDatePeriod.beginDate), time.FormatDateTimeDetailByHM(man.ApplyDatePeriod.EndDate)));
            labelWarPeriod.SetTextEx(string.Format("{0} - {1}",
                time.FormatDateTimeDetailByHM(man.WarDatePeriod.beginDate), time.FormatDateTimeDetailByHM(man.WarDatePeriod.EndDate)));
        }

        void RefreshEnrollState()
        {
            var man = Bean<FactionWarMan>.Instance;
            goApplied.SetActiveEx(man.AppliedCurSeason);
            // The button is there only inside the apply period and before the faction applied.
            btnEnroll.SetActiveEx(man.CanApplyFactionWar());
        }

        void OnClickEnroll()
        {
            // Nothing on screen changes here; the applied mark and button update from the reports
            // reply.
            Bean<FactionWarMan>.Instance.CommitEnroll();
        }

        void OnWarReportsRecved(List<FactionWarMan.WarGroupReportsInfo> reports)
        {
            RefreshEnrollState();
            // The report view may be left unset on the prefab, in which case only the enroll state
            // refreshes.
            if (reportView != null)
            {
                reportView.SetReportData(reports);
            }
        }

        void OnCrossServerContestantsRecved(List<GFactionCrossServerFaction> factions)
        {
            contestantProvider.Set(factions);
            contestantList.SetData(contestantProvider);
        }
    }
}
