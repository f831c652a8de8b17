/*
 * Window for the faction-war situation. OnInit wires the close button and the faction view once.
 * Each OnShow re-reads FactionWarMan for the player's score and hourly production, one row per
 * occupied resource point, faction city production and the faction ranking. It then hands that
 * ranking to situationView.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionWarSituation : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd(CmdID id) : base(id) { }
        }

        public class CmdMapFactionSituation : Cmd
        {
            public CmdMapFactionSituation(List<DataFactionWarRank> rankingList)
                : base(CmdID.CmdFactionWarMapSituation)
            {
            }
        }

        public class CmdAreaFactionSituation : Cmd
        {
            public CmdAreaFactionSituation(List<DataFactionWarRank> rankingList)
                : base(CmdID.CmdFactionWarAreaSituation)
            {
            }
        }

        /// <summary>
        /// The window's current command, typed as Cmd.
        /// </summary>
        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected override void OnInit()
        {
            title.SetLocalTextEx(titleStr);
            myScoreTitle.SetTextEx(Locale.L(myScoreTitleStr));

            // Closing finishes the window with a null result.
            closeBtn.OnClick(() => Finish(null, false));
            situationView.Init();
        }

        protected override void OnShow()
        {
            myScore.SetTextEx(Bean<FactionWarMan>.Instance.CurScore);
            var resrcPoints = Bean<FactionWarMan>.Instance.SelfInfo.occupiedResrcPts;
            myScoreSpeed.SetTextEx(Locale.L(myScoreSpeedStr, Bean<FactionWarMan>.Instance.GetMyPerHourProduce(resrcPoints)));
            // Every row is hidden before the visible ones are filled, so rows left over from an
            // earlier show disappear.
            for (int i = 0; i < myScoreItems.Length; i++)
            {
                myScoreItems[i].Visible = false;
            }

            // Rows fill in order of occupied points; there must be no more points than
            // myScoreItems.
            for (int i = 0; i < resrcPoints.Count; i++)
            {
                myScoreItems[i].Visible = true;
                myScoreItems[i].SetContent(resrcPoints[i]);
            }

            inFactionScoreTitle.SetTextEx(Locale.L(inFactionScoreTitleStr));
            // Reuses the per-hour pattern, filled with the player's cities' production.
            inFactionScore.SetTextEx(Locale.L(myScoreSpeedStr, Bean<FactionWarMan>.Instance.GetMyCitiesPerHourProduce()));
            situationView.OnShow(Bean<FactionWarMan>.Instance.RankingList);
        }

        protected override void OnHide()
        {
        }


        public UnityEngine.Collider closeBtn;
        public UILabel title;
        public GUIFactionWarSituationView situationView;
        public UILabel myScoreTitle;
        public UILabel myScore;
        public UILabel myScoreSpeed;
        public GUIFactiontWarMyResrcPtScoreItem[] myScoreItems;
        public UILabel inFactionScoreTitle;
        public UILabel inFactionScore;
        private const string titleStr = "ui.faction.war.faction.situation";
        private const string myScoreTitleStr = "ui.faction.war.faction.situation.my.score.title";
        private const string inFactionScoreTitleStr = "ui.faction.war.faction.situation.in.faction.score.title";
        /// <summary>
        /// Same key as the resource-point row's speedStr, so both show one per-hour format.
        /// </summary>
        private const string myScoreSpeedStr = "ui.faction.war.resrcPt.produce.per.hour";
    }
}
