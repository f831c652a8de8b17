/*
 * Builds and sends billing packets, and hands incoming billing notifications to whatever is
 * assigned to OnBillingNotifyRecv.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
    //充值相关

    public class BGTaskBilling : BackgroundSingletonTask<BGTaskBilling>
    {
        public Action<BillingNotify> OnBillingNotifyRecv;

        public void SendBilling(int channel, string uid, int serverId, long appId, string appOrder, string orderId, int amount, string ext)
        {
            // Every argument goes into the packet unchanged; delivery is left to SendIfOnline from
            // the base task.
            var p = new Billing();
            p.channel = channel;
            p.uid = uid;
            p.serverid = serverId;
            p.userid = 0; // 0是当前角色
            p.appid = appId;
            p.appOrder = appOrder;
            p.orderid = orderId;
            p.amount = amount;
            p.ext = ext;
            SendIfOnline(p);
        }

        private void OnBillingNotify(BillingNotify p)
        {
            // With no subscriber the notification is simply dropped.
            if (OnBillingNotifyRecv != null)
            {
                OnBillingNotifyRecv(p);
            }
        }
    }
}
