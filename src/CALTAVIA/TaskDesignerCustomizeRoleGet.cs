/*
 * Requests a designer-customized role with an empty DesignerCustomizeRoleGet. It completes with a
 * Result whose FightRoleInfo is built from the reply's info through
 * FightRoleInfo.CreateOthersRoleInfo, with false as the second argument.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA{
    public class TaskDesignerCustomizeRoleGet : NetworkCommitTask
    {
        public TaskDesignerCustomizeRoleGet()
        {

        }
    
        protected override void RemoteTaskBegin()
        {
            DesignerCustomizeRoleGet param = new DesignerCustomizeRoleGet();
            Send(param, true, false);

        }
    
        private void OnDesignerCustomizeRoleGet_Re(DesignerCustomizeRoleGet_Re p)
        {
            var result = new Result();
            result.roleInfo = FightRoleInfo.CreateOthersRoleInfo(p.info, false);

            SetFinishAccept(result);
        }



        public class Result
        {
            public FightRoleInfo roleInfo;
        }
    }
}
