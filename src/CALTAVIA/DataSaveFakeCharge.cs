/*
 * Builds a billingnotify request URL for a charge notice from fields kept in the global save. The
 * host comes either from the ConfFakeCharge entry for a server id or from the stored baseUrl.
 * GetDefaultServerInfo reads the same config to return only the host and port.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveFakeCharge
    {
        [System.NonSerialized]
        private Dictionary<string, List<string>> confchargeserver = new Dictionary<string, List<string>>
        {
            {"开发1服", new List<string>{"10.12.7.36:8012", "10001"}},
            {"开发2服", new List<string>{"10.12.7.36:8022", "10002"}},
            {"策划1服", new List<string>{"10.12.7.36:8032", "10003"}},
            {"策划2服", new List<string>{"10.12.7.36:8042", "10004"}},
            {"stable服", new List<string>{"10.12.7.36:8052", "10005"}},
            {"海外1服", new List<string> { "10.12.7.36:8062","10006" }},
            {"海外2服", new List<string> { "10.12.7.36:8072", "10007" }},
            {"海外3区服（韩国）", new List<string> { "10.12.7.36:8122", "10012" }},
            {"海外4服", new List<string>{"10.12.7.36:8152", "10015"}},
            
        };

        public string baseUrl;
        public string appId;
        public string amount;
        public string appOrder;
        public string payStatus;
        public string serverId;
        public string sign;

        /// <summary>
        /// Uses baseUrl and the stored serverId. The appOrder parameter joins roleid, the stored
        /// appOrder and t with underscores. For example, roleid "7", appOrder "0_3" and t "99" give
        /// appOrder=7_0_3_99. The amount is sent twice, the second time as bookAmount.
        /// </summary>
        public string UserFormatUrl(string generalOrder, string t, string userIdentity, string roleid)
        {
            return string.Format("http://{0}/billingnotify?appId={1}&generalOrder={2}&t={3}&amount={4}&userIdentity={5}&appOrder={6}_{7}_{8}&payStatus={9}&serverId={10}&sign={11}&bookAmount={4}",
                baseUrl,
                appId,
                generalOrder,
                t,
                amount,
                userIdentity,
                roleid,
                appOrder,
                t,
                payStatus,
                serverId,
                sign);
        }

        /// <summary>
        /// When the server id has a config entry, its ipportstr replaces baseUrl and the int
        /// serverId argument replaces the stored serverId string. Otherwise an error is logged with
        /// both the id and the name, and the URL is built by UserFormatUrl from the stored fields.
        /// </summary>
        public string DefaultFormatUrl(string generalOrder, string t, string userIdentity, string roleid, string serverName, int serverId)
        {
            var conf = Config.Get<ConfFakeCharge>(serverId, false);
            if (conf != null)
            {
                return string.Format("http://{0}/billingnotify?appId={1}&generalOrder={2}&t={3}&amount={4}&userIdentity={5}&appOrder={6}_{7}_{8}&payStatus={9}&serverId={10}&sign={11}&bookAmount={4}",
                    conf.ipportstr,
                    appId,
                    generalOrder,
                    t,
                    amount,
                    userIdentity,
                    roleid,
                    appOrder,
                    t,
                    payStatus,
                    serverId,
                    sign);
            }
            else
            {
                LogMan.Error("FakeCharge: 出现了不在配置中的服务器Id! {0} 服务器名字是 {1}", serverId, serverName);
                return UserFormatUrl(generalOrder, t, userIdentity, roleid);
            }
        }

        public void GetDefaultServerInfo(int serverId, out string serverAddr)
        {
            // An empty string means the id has no config entry; callers get no other signal.
            serverAddr = "";
            var conf = Config.Get<ConfFakeCharge>(serverId, false);
            if (conf != null)
            {
                serverAddr = conf.ipportstr;
            }
        }
    }
}
