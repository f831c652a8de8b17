/*
 * A window that makes the player give up one of their held resource points, shown with a situation
 * and a target point. OnShow records the open time, subscribes to the second tick and the row
 * events, and fills one row per occupied point. OnHide removes both subscriptions. A successful
 * drop on a row leads to OnDropResrcPt, which either claims the empty target point or ends the
 * battle dungeon, depending on the situation. The close button or the timer running out leads to
 * DropAttackingResrcPt instead, which ends the battle only in the Occupied case and clears the
 * manager's conquer-while-full flag.
 */
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using LANRAREL.Realm;

namespace CALTAVIA.Game
{
    public class GUIFactionWarDropResrcPt : GUIWindow
    {
        public UILabel title;
        public Collider colseBtn;
        public UILabel dropDesc;
        public GUIFactionWarDropResrcPtItem[] resrcPts;

        const string titleStr = "ui.faction.war.drop.resrcPt.title";
        const string dropDescStr = "ui.faction.war.drop.resrcPt.desc";

       public  class Cmd : CmdBase
        {
            public FactionWarMan.ResrcPtSituation situation;
            public DataFactionWarResrcPtPosition dropResrcPt;
            public Cmd(FactionWarMan.ResrcPtSituation situation, DataFactionWarResrcPtPosition dropResrcPt) : base(CmdID.CmdFactionWarDropResrcPt)
            {
                this.situation = situation;
                this.dropResrcPt = dropResrcPt;
            }
        }

        public Cmd Command { get { return GetCmd<Cmd>(); } }

        /// <summary>
        /// The open time on the TimeMan clock, used to measure how long the player has had to
        /// decide.
        /// </summary>
        long openTime;

        protected override void OnInit()
        {
            title.SetLocalTextEx(titleStr);
            dropDesc.SetLocalTextEx(dropDescStr);
            colseBtn.OnClick(DropAttackingResrcPt);
            for (int i = 0; i < resrcPts.Length; i++)
            {
                resrcPts[i].Init();
            }
        }

        protected override void OnShow()
        {
            openTime = Bean<TimeMan>.Instance.Now;
            // This subscription is paired with the removal in OnHide. Without that removal, the
            // tick would keep firing into this window after it closes.
            Bean<TimeMan>.Instance.SecondTickEvent += OnDecidingDrop;

            MessengerOperator(true);

            // All rows are hidden first, so rows left over from an earlier show stay hidden when
            // fewer points are held now. resrcPts needs at least as many rows as there are
            // occupied points.
            ResetResrcPts();

            var curOccupiedResrcPts = Bean<FactionWarMan>.Instance.GetCurOccupiedResrcPts();
            for (int i = 0; i < curOccupiedResrcPts.Count; i++)
            {
                resrcPts[i].OnShow(curOccupiedResrcPts[i], Command.situation, false, SupportingCity(curOccupiedResrcPts[i]));
            }
        }

        /// <summary>
        /// Returns true when some city held by the player's faction, on the same map, lists this
        /// point's index among its forts.
        /// </summary>
        bool SupportingCity(DataFactionWarResrcPtPosition resrcPtPos)
        {
            var area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>((FactionWarAreaType)resrcPtPos.areaIndex);
            // mapIndex starts at 1, so mapIndex 1 selects mapIds[0].
            var config = Config.Get<ConfFactionWarMap>(area.mapIds[(resrcPtPos.mapIndex - 1)]);
            var myOccupiedCityIds = Bean<FactionWarMan>.Instance.GetMyFactionOccupiedCities();
            for (int i = 0; i < myOccupiedCityIds.Count; i++)
            {
                ConfIntListDict theSlectedCity = null;
                for (int j = 0; j < config.cities.Length; j++)
                {
                    if (config.cities[j].key == myOccupiedCityIds[i])
                    {
                        theSlectedCity = config.cities[j];
                    }
                }

                if (theSlectedCity != null && theSlectedCity.values.Exists(x => x == resrcPtPos.resrcPtIndex))
                {
                    return true; 
                }
            }

            return false;
        }

        protected override void OnHide()
        {
            MessengerOperator(false);
            Bean<TimeMan>.Instance.SecondTickEvent -= OnDecidingDrop;
        }

        void OnDecidingDrop()
        {
            var elapsedTime = Bean<TimeMan>.Instance.Now - openTime;
            // For example, with a 10-second deciding time, the first tick at which at least 10
            // seconds have passed drops the attack and closes the window.
            if (elapsedTime >= Config.factionwarconst.dropDecidingTime.Seconds)
            {
                DropAttackingResrcPt();
            }
        }

        void DropAttackingResrcPt()
        {
            if (Command.situation == FactionWarMan.ResrcPtSituation.Occupied)
            {
                Bean<DungeonMan>.Instance.CommitDungeonOver(DungeonPlayType.FactionBattle, true, true, false, 0, 0, null);
            }
            // GUIFactionWarCityDetailsItem.Refresh reads this flag when it decides whether to show
            // its "city occupied" message.
            Bean<FactionWarMan>.Instance.TryConquerOccupiedButFull = false;
            Finish();
        }

        void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                for (int i = 0; i < resrcPts.Length; i++)
                {
                    resrcPts[i].OnDropResrcPt += OnDropResrcPt;
                }
            }
            else
            {
                for (int i = 0; i < resrcPts.Length; i++)
                {
                    resrcPts[i].OnDropResrcPt -= OnDropResrcPt;
                }
            }
        }

        void ResetResrcPts()
        {
            for (int i = 0; i < resrcPts.Length; i++)
            {
                resrcPts[i].SetActiveEx(false);
            }
        }

        void OnDropResrcPt()
        {
            // In the Empty case, the point just dropped frees a slot, so the target empty point
            // from the command is claimed.
            if (Command.situation == FactionWarMan.ResrcPtSituation.Empty)
            {
                var dropResrcPt = Command.dropResrcPt;
                Bean<FactionWarMan>.Instance.CommitOccupyEmptyResrcPt((FactionWarAreaType)dropResrcPt.areaIndex, dropResrcPt.mapIndex, dropResrcPt.resrcPtIndex);
            }
            // In the Occupied case, the faction battle dungeon is ended, the same way as on close
            // or timeout.
            if (Command.situation == FactionWarMan.ResrcPtSituation.Occupied)
            {
                Bean<DungeonMan>.Instance.CommitDungeonOver(DungeonPlayType.FactionBattle, true, true, false, 0, 0, null);
            }
            Finish();
        }
    }
}
