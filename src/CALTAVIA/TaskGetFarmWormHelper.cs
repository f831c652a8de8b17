/*
 * Fetches the worm helpers with an empty FarmWormHelper request and finishes with the reply's
 * GFarmWormHelper list as received.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 获取诱虫员
    /// </summary>
    public class TaskGetFarmWormHelper : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            FarmWormHelper sent = new FarmWormHelper();
            this.Send(sent);

        }

        private void OnFarmWormHelper_Re(FarmWormHelper_Re p)
        {
            // The reply is checked through Global.Assert before its FarmWormHelpers list is read.
            Global.Assert(p != null);
            Result result = new Result()
            {
                farmWormHelpers = p.FarmWormHelpers,
            };
            this.SetFinishAccept(result);
        }

        public class Result
        {
            public List<GFarmWormHelper> farmWormHelpers;
        }
    }
}
