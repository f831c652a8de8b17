/*
 * Takes a restaurant seat by index, sending the role's image bytes, and finishes with the reply's
 * seats converted to client data. For one error code it also writes a debug log before the normal
 * error handling.
 */
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskSitDown : NetworkCommitTask
    {
        private int seatIndex;
        private Octets roleImage;

        public TaskSitDown(int seatIndex, Octets roleImage)
        {
            this.seatIndex = seatIndex;
            this.roleImage = roleImage;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRestaurantSitDown();
            p.index = seatIndex;
            p.data = roleImage;
            Send(p, false);
        }

        protected void OnFactionRestaurantSitDown_Re(LANRAREL.Realm.FactionRestaurantSitDown_Re r)
        {
            Result re = new Result();
            re.seats = NetDataUtil.ToDataFactionSeatList(r.seats);
            SetFinishAccept(re);
        }

        protected override void OnErrorInfo(LANRAREL.Realm.ErrorInfo error)
        {
            // For retcode 62065 only, logs the role id and the role's faction_restaurant_feast
            // value; every error, including this one, still goes to base.OnErrorInfo.
            if (error.retcode == 62065)
            {
                LogMan.DebugLog(string.Format("公会餐厅错误：62065 玩家id[{0}] 前端大餐数量[{1}]", Bean<RoleMan>.Instance.RoleId, Bean<RoleMan>.Instance.GetRole().faction_restaurant_feast));
            }
            base.OnErrorInfo(error);
        }

        public class Result
        {
            public TempList<DataFactionSeat> seats;
        }
    }
}
