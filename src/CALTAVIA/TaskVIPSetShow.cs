/*
 * Sends the caller's VIP display choice with VipSetShow. It completes with a Result whose isShow
 * is copied from the reply's success flag rather than from the requested value.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA{
    public class TaskVIPSetShow : NetworkCommitTask
    {
        public bool isShow;

        public TaskVIPSetShow(bool show)
        {
            isShow = show;
        }

        protected override void RemoteTaskBegin()
        {
            VipSetShow param = new VipSetShow();
            param.isShow = isShow;
            Send(param, true, false);
        }
    
        private void OnVipSetShow_Re(VipSetShow_Re re)
        {
            var result = new Result();
            result.isShow = re.success;
            SetFinishAccept(result);
        }
        public class Result
        {
            public bool isShow;
        }

    }
}
