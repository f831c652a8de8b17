/*
 * Asks which resource points a given role occupies and finishes with them as
 * DataFactionWarResrcPtPosition objects; in the request and the reply these are called occupied
 * forts.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 获取角色占领的资源点
    /// </summary>
    public class TaskFactionBattleGetRoleOccupyResrcPts : NetworkCommitTask
    {
        /// <summary>
        /// Public and set by the constructor; it is read only when the request is built, so a
        /// change made before the task begins changes what is sent.
        /// </summary>
        public long roleId;

        public TaskFactionBattleGetRoleOccupyResrcPts(long roleId)
        {
            this.roleId = roleId;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleGetRoleOccupyForts sent = new FactionBattleGetRoleOccupyForts();
            sent.roleId = roleId;
            this.Send(sent);
        }

        private void OnFactionBattleGetRoleOccupyForts_Re(FactionBattleGetRoleOccupyForts_Re p)
        {
            Result result = new Result();
            result.occupyResercPtList = NetDataUtil.ToDataFactionWarResrcPtPositionList(p.occupyForts);

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public List<DataFactionWarResrcPtPosition> occupyResercPtList;
        }
    }
}
