/*
 * Passes billing role-info sync messages to the OnBillingRoleInfoNotify delegate and does nothing
 * when no delegate is set.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
    //充值相关
    public class BGTaskBillingRoleInfoSync : BackgroundSingletonTask<BGTaskBillingRoleInfoSync>
    {
        public Action<BillingRoleInfoSync> OnBillingRoleInfoNotify;

        private void OnBillingRoleInfoSync(BillingRoleInfoSync syncInfo)
        {
            if (OnBillingRoleInfoNotify != null)
            {
                OnBillingRoleInfoNotify(syncInfo);
            }
        }
    }
}
