/*
 * Drives one battle on the faction war map. Area, map index, resource point index and server id
 * come from param; entry sends the first three and passes the server id straight to the enter
 * task. After entry it counts a used battle, remembers which resource point is under attack and
 * stores the occupied points and win score from the response. The over result normally grants
 * rewards and runs the common over flow, but when FactionWarMan's TryConquerOccupiedButFull flag
 * is set it only clears that flag.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class FactionWarDungeonProxy : DungeonProxy
    {
        public FactionWarAreaType areaType { get { return (FactionWarAreaType)param[0]; } }
        public int mapIndex { get { return (int)param[1]; } }
        public int resrcIndex { get { return (int)param[2]; } }
        public int serverId { get { return (int)param[3]; } }

        public FactionWarDungeonProxy()
            : base(DungeonPlayType.FactionBattle)
        { }

        protected override MarshalData EnterRequest
        {
            get
            {
                // Area type and resource index are sent as bytes, so they must stay within 0 to
                // 255.
                return new GFactionBattleDungeonRequest
                {
                    regionIndex = (byte)areaType,
                    mapIndex = mapIndex,
                    fortIndex = (byte)resrcIndex,
                };
            }
        }

        protected override TaskDungeonEnter GetTaskEnter()
        {
            // Overrides the base enter task so that the server id from param[3] is passed along
            // with the dungeon, hiree and play type.
            return new TaskDungeonEnter(dungeonId, hireeId, playType, serverId, EnterRequest, false);
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            ++Bean<FactionWarMan>.Instance.UsedBattleCount;
            // The task system is notified of this dungeon at entry, with a count of 1.
            if (r.dungeon != null) Bean<TaskMan>.Instance.OnDungeonOver(r.dungeon.id, 1);
            GFactionBattleDungeonRequest request = r.request as GFactionBattleDungeonRequest;
            if (request != null)
            {
                // The attacked point is rebuilt from the region, map and fort indexes of the
                // request that was sent.
                Bean<FactionWarMan>.Instance.AttackingResrcPtPosition = new DataFactionWarResrcPtPosition(request.regionIndex, request.mapIndex, request.fortIndex);
            }
            GFactionBattleDungeonResponse response = r.response as GFactionBattleDungeonResponse;
            if (response != null)
            {
                Bean<FactionWarMan>.Instance.SetCurOccupiedResrcPts(NetDataUtil.ToDataFactionWarResrcPtPositionList(response.occupyForts));
                Bean<FactionWarMan>.Instance.BattleObtainScore = response.winScore;
            }
        }

        protected override void OnRecvOver(NetworkTask t)
        {
            TaskDungeonOver o = t as TaskDungeonOver;
            if (o.IsAccpeted)
            {
                TaskDungeonOver.Result r = o.GetResult() as TaskDungeonOver.Result;
                // While the flag is set, this over grants no rewards and runs no common over flow.
                // The flag is reset so the next over is handled normally.
                if (!Bean<FactionWarMan>.Instance.TryConquerOccupiedButFull)
                {
                    DataRun.Instance.dungeons.preDungeonWin = r.Win;
                    Bean<DungeonMan>.Instance.DoDungeonRewardGet(r.dungeonOverAwardList, r.Win);
                    Bean<DungeonMan>.Instance.DoCommonDungeonOver(true, r.Win);
                }
                else
                {
                    Bean<FactionWarMan>.Instance.TryConquerOccupiedButFull = false;
                }
            }
            else
            {
                Bean<DungeonMan>.Instance.OnDungeonOverTaskReject(o);
            }
        }

        /// <summary>
        /// Runs the common over flow as a finished win without granting any rewards.
        /// </summary>
        public void CommitFactionWarDungeonOver()
        {
            Bean<DungeonMan>.Instance.DoCommonDungeonOver(true, true);
        }

        //离开军团战地图专用
        public void LeaveFactionWar()
        {
            // Leaving the map counts as a win: FactionWarMan's battle bonus list is granted and
            // the common over flow runs, with no over result involved.
            DataRun.Instance.dungeons.preDungeonWin = true;
            List<GCostOrBonusResult> cobr = Bean<FactionWarMan>.Instance.GetBattleBonus(true);
            Bean<DungeonMan>.Instance.DoDungeonRewardGet(cobr, true);
            Bean<DungeonMan>.Instance.DoCommonDungeonOver(true, true);
        }
    }
}
