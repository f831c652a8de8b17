/*
 * Shows one entry of the player's personal faction-war battle record and offers a revenge action
 * on a defence that was lost. OnItemDataUpdated fills the labels from a
 * DataFactionWarPersonalRecord and keeps the rival's id in rivalRoleId. The revenge click sends
 * that id to the server. The reply picks one of the rival's occupied resource points, points the
 * war manager's current area and map at it, and then opens or refreshes the war map.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    /// <summary>
    /// 战斗战绩个人记录通用条目.
    /// </summary>
	public class GUIFactionWarPersonalRecordListItem: UIListItem {
        public UILabel time;
        public UILabel battleType;
        public UILabel resrctPtDesc;
        public UILabel rivalFactionName;
        public UILabel rivalName;
        public GameObject wonLogo;
        public GameObject lostLogo;
        public Collider revengeBtn;
        public GameObject revengeGo;
        
        const string attackStr = "ui.faction.war.personl.record.attack";
        const string defendStr = "ui.faction.war.personl.record.defend";

        /// <summary>
        /// 对方id
        /// </summary>
        long rivalRoleId;

        protected override void OnStart() {
            UIEventUtils.OnClick(revengeBtn, OnClickRevengeBtn);
        }
		
        /// <summary>
        /// 需要子类来重载此方法来完成基础设置
        /// </summary>
        public override void OnItemDataUpdated(int index, object d) {
            base.OnItemDataUpdated(index, d);

            var data = d as DataFactionWarPersonalRecord;

            // Kept in a field because the revenge click handler takes no arguments but must know
            // which rival to query.
            rivalRoleId = data.rivalId;

            // The record time is divided by 1000 before formatting, so a stored 90000 is passed as
            // 90.
            time.SetTextEx(Bean<TimeMan>.Instance.ServerTime(data.time / 1000, Bean<FactionWarMan>.Instance.TimeFormatHHMM));
            battleType.SetTextEx(data.isAttack?Locale.L(attackStr):Locale.L(defendStr));
            resrctPtDesc.SetTextEx(Bean<FactionWarMan>.Instance.GetResrcPtName(data.fortPosition));
            rivalFactionName.SetTextEx(data.rivalFactionName);
            rivalName.SetTextEx(data.rivalName);
            wonLogo.SetActive(data.won);
            lostLogo.SetActive(!data.won);
            // Revenge is offered only for a lost defence: a lost record that was not an attack
            // shows it, while any won record or any lost attack hides it.
            revengeGo.SetActive(!data.won && !data.isAttack);
        }

        void OnClickRevengeBtn() {
            NetCommitTaskTools.CommitTask<TaskFactionBattleGetRoleOccupyResrcPts>(
                new TaskFactionBattleGetRoleOccupyResrcPts(rivalRoleId),
                RecvRoleOccupiedResrcPt
            );
        }

        void RecvRoleOccupiedResrcPt(NetworkTask t) {
            var result = NetCommitTaskTools.Recv<TaskFactionBattleGetRoleOccupyResrcPts, TaskFactionBattleGetRoleOccupyResrcPts.Result>(t);
            // When the rival holds no points the list is empty and nothing happens.
            if (result.occupyResercPtList.Count > 0) {
                // Random.Range with ints excludes the upper bound, so with 3 points the index is
                // 0, 1 or 2.
                var resrcPt = result.occupyResercPtList[UnityEngine.Random.Range(0, result.occupyResercPtList.Count)];
                // The area and map are set before the revenge call and the map refresh, so both
                // use the chosen point's location.
                Bean<FactionWarMan>.Instance.CurAreaType = (FactionWarAreaType)resrcPt.areaIndex;
                Bean<FactionWarMan>.Instance.CurMapIndex = resrcPt.mapIndex;
                Bean<FactionWarMan>.Instance.OnClickRevengeBtn();
                // If the map panel is already the current one, it is refreshed in place with an
                // update command instead of navigating to a new instance.
                if (Bean<FactionWarMan>.Instance.CurPanel == FactionWarMan.PanelType.Map) {
                    Bean<UIMan>.Instance.UpdateCmd<GUIFactionWarMap.Cmd>(
                        CmdID.CmdFactionWarMap, null);
                } else {
                    Bean<UIMan>.Instance.NavigateShow(
                        new GUIFactionWarMap.Cmd());
                }
            }
        }
	}
}
