/*
 * Keeps the login screen's server data. It parses downloaded JSON for the full server list,
 * single-server updates, channel bans, zone server lists and the account's last-login servers.
 * From these it rebuilds the zone-grouped lists, the recommended fresh servers and the queue of
 * servers due to open. UpdateAllServers is the shared rebuild step: server-list, single-server and
 * ban downloads all end in it, and it reads banChannelInfo and localUtcOffset and rewrites server
 * status strings. Remote files go through one HttpFileDownloader whose callbacks dispatch by file
 * name, and it only advances when Tick is called. Last-login entries are matched against
 * serverListData, so entries processed before that list is built find no servers.
 */
using LitJson;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// 入口
    /// </summary>
    public class EnterMan : Bean<EnterMan>
    {
        /// <summary>
        /// Status values are compared by equality with each server's status. UpdateAllServers
        /// rewrites OPEN entries to HOT or FRESH once their birth time has passed, so an entry
        /// still OPEN after a rebuild is a server that has not opened yet.
        /// </summary>
        public static readonly string ServerOpenState = "OPEN";
        public static readonly string ServerFreshState = "FRESH";
        public static readonly string ServerHotState = "HOT";
        public static readonly string ServerCloseState = "CLOSE";

        /// <summary>
        /// File names double as keys: OnSuccess compares a finished download's filename against
        /// these two to pick its handler.
        /// </summary>
        public readonly string zoneServerListFileName = "zonelist";
        public readonly string lastLoginServersFileName = "lastLoginServerlist";

        /// <summary>
        /// Parallel lists: serverAreaData[i] is the display name of the zone whose servers are
        /// serverListData[i]. Both are cleared and refilled together, and ActivateNextNewServer
        /// keeps them aligned.
        /// </summary>
        public readonly List<string> serverAreaData = new List<string>();
        public readonly List<List<ConfServerMultipleLanguage>> serverListData = new List<List<ConfServerMultipleLanguage>>();
        /// <summary>
        /// Ordered most recent first, because InitLastServerListData walks the saved list
        /// backwards. GetDefaultServer takes element 0.
        /// </summary>
        public readonly List<LastLoginServerData> lastServerListData = new List<LastLoginServerData>();
        /// <summary>
        /// Only FRESH servers outside an active login ban, sorted with ConfServerComparer.
        /// </summary>
        public readonly List<ConfServerMultipleLanguage> freshListData = new List<ConfServerMultipleLanguage>();
        /// <summary>
        /// Servers of the connected zone, filled by OnZoneServerListDownloadSuccess and read only
        /// for cross-server names.
        /// </summary>
        public readonly List<ConfServerMultipleLanguage> zoneServerListData = new List<ConfServerMultipleLanguage>();
        public readonly List<ConfBanChannel> banchannelData = new List<ConfBanChannel>();
        /// <summary>
        /// Queue that ActivateNextNewServer consumes. After a rebuild it is reversed, and it is
        /// emptied when a FRESH server exists and only one candidate remains.
        /// </summary>
        public readonly List<ConfServerMultipleLanguage> nextNewServerData = new List<ConfServerMultipleLanguage>();
        public bool needDownloadZoneServerList = true;

        /// <summary>
        /// Added to DateToCTime(UtcNow) wherever the current time is compared with birth times or
        /// ban windows. It is zero until OnNTPTimeSyncSuccess sets it.
        /// </summary>
        public long localUtcOffset;
        public FFAction OnRemoteLastLoginServerListRefresh;
        public FFAction serverListRefreshFinish;
        public FFAction<FileMeta, byte[]> UIRelateOnSuccess;
        public FFAction<FileMeta, string> UIRelateOnFail;

        /// <summary>
        /// Filled lazily per server id and never cleared, so names stay as first computed even
        /// after zoneServerListData is replaced.
        /// </summary>
        readonly Dictionary<int, CrossServerName> crossServerNameCache = new Dictionary<int, CrossServerName>();
        /// <summary>
        /// Kept sorted by lastLoginTime ascending, then copied into SettingsMan.LoginedServersId.
        /// </summary>
        readonly List<ConfLastLoginServer> remoteLastServerListData = new List<ConfLastLoginServer>();

        /// <summary>
        /// The last successfully parsed full list, kept so a later ban download can rebuild all
        /// lists with the new ban applied.
        /// </summary>
        private ConfServerMultipleLanguage[] allservers = null;

        private struct LastLoginServerJson {
            public ConfLastLoginServer[] rolelist { get; set; }
        }
        private struct ServerListJson
        {
            public ConfServerMultipleLanguage[] servers { get; set; }
        }

        private struct BanChannelJson 
        {
            public ConfBanChannel[] banChannelInfos { get; set; } 
        }

        /// <summary>
        /// First Login-type ban for the current SDK channel, or null. It filters FRESH servers in
        /// UpdateAllServers, AssembleConfServer and InitLastServerListData.
        /// </summary>
        private ConfBanChannel banChannelInfo = null;

        public HttpFileDownloader downloader;

        private bool showAnnouncement = true;
        public bool ShowAnnouncement {
            get { return showAnnouncement; }
            set { showAnnouncement = value; }
        }


        /// <summary>
        /// Finds the first Charge-type ban for this channel. Charging is forbidden only while
        /// TimeMan's Now lies inside the window, both ends inclusive, and with no such entry it
        /// returns false.
        /// </summary>
        public bool isChargeForbidden() {
            long now = Bean<TimeMan>.Instance.Now;
            int channelId = Singleton<VirtualSDKMan>.Instance.GetSDKChannelId();
            ConfBanChannel banConfig = banchannelData.Find((ConfBanChannel conf) => conf.channelId == channelId && BanType.Charge == conf.banType);
            return banConfig != null && (now >= banConfig.startBanDate && now <= banConfig.endBanDate);
        }

        /// <summary>
        /// One entry of the remote last-login JSON. mappingServer is set only when the id is found
        /// in serverListData.
        /// </summary>
        public class ConfLastLoginServer
        {
            public int lastLoginTime;
            public int level;
            public int serverId;
            public string name;
            public ConfServerMultipleLanguage mappingServer;
        }
        public List<string> ServerAreaData {
            get { return serverAreaData; }
        }

        /// <summary>
        /// Subscribes to login events so a basic login records the selected server and a full login
        /// fetches the zone list. It also creates the shared downloader.
        /// </summary>
        public override void OnInit()
        {
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLoginSuccess;
            // Picked once per session, so GetDefaultServer keeps recommending the same fresh
            // server while freshListData is unchanged. The value is at least 1, so the modulo
            // there is never negative.
            random_recommend_server = Rand.RandomInt(1, int.MaxValue);
            downloader = new HttpFileDownloader(OnSuccess, OnFail, false, 1, 1);
        }
        /// <summary>
        /// Downloader callback. It notifies the UI first, then routes by file name. Files with
        /// other names only reach the UI hook.
        /// </summary>
        public void OnSuccess(FileMeta file, byte[] content)
        {
            LogMan.Log("Download url:{0}, name:{1} success", file.url, file.filename);
            if (UIRelateOnSuccess != null)
                UIRelateOnSuccess(file, content);
            if (file.filename == Bean<EnterMan>.Instance.zoneServerListFileName)
            {
                Bean<EnterMan>.Instance.OnZoneServerListDownloadSuccess(file.filename, content);
            }
            if (file.filename == Bean<EnterMan>.Instance.lastLoginServersFileName)
            {
                Bean<EnterMan>.Instance.OnLastLoginServerListSuccess(content);
            }
            // Closes the downloader once no request is pending, so the next Download call starts
            // afresh.
            if (!downloader.IsDownloading)
                downloader.Close();
        }
        public void OnFail(FileMeta file, string errorinfo)
        {
            if (UIRelateOnFail != null)
                UIRelateOnFail(file, errorinfo);
            if (!downloader.IsDownloading)
                downloader.Close();
        }

        /// <summary>
        /// Drives the downloader and must be called every frame for downloads to progress.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (downloader != null)
                downloader.Tick(deltaTime);
        }

        /// <summary>
        /// Handles the full server-list file. It returns true only when parsing succeeded and at
        /// least one zone was built. An empty or undecodable body returns false without touching
        /// existing lists.
        /// </summary>
        public bool OnSuccess(string filename, byte[] fileContent)
        {
            string jsonString = GetOriginalContentString(fileContent);
            ConfServerMultipleLanguage[] servers = null;
            if (!string.IsNullOrEmpty(jsonString))
            {
                try
                {
                    ServerListJson serverListJson;
                    // Passes the first server-list URL of the current channel, so that an HTML
                    // page instead of JSON opens that URL for the player.
                    if (TryParseServerList(filename, jsonString, out serverListJson, AppConfig.update_url.GetServerListUrls(Singleton<VirtualSDKMan>.Instance.GetSDKChannelName())[0]))
                    {
                        allservers = serverListJson.servers;
                        servers = serverListJson.servers;
                        UpdateAllServers(allservers);
                    }
                }
                catch (Exception e)
                {
                    LogMan.Crash("EnterMan.OnSuccess failed, content: {0}\n {1}", jsonString, e.Message);
                }
            }
            // Parsing worked but every server was filtered out or not yet open, so no zone exists;
            // this counts as failure.
            if (servers != null && serverListData.Count == 0)
            {
                LogMan.Error("当前渠道没有配置任何服务器列表！");
                return false;
            }
            return servers != null;
        }

        /// <summary>
        /// Applies one downloaded server record over the current lists. A record whose id is not in
        /// serverListData makes UpdateSingleServerData throw, which is caught here and returns
        /// false. Empty content returns true.
        /// </summary>
        public bool OnSuccessSingleServerData(string filename, byte[] filecontent)
        {
            string jsonstr = GetOriginalContentString(filecontent);
            if (!string.IsNullOrEmpty(jsonstr))
            {
                try
                {
                    ConfServerMultipleLanguage conf;
                    if (TryParseServerList(filename, jsonstr, out conf))
                    {
                        UpdateSingleServerData(conf, false);
                    }
                }
                catch (Exception e)
                {
                    LogMan.Crash("Exception occured in EnterMan.OnSuccessSingleServerData, content: {0}\n {1}", jsonstr, e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces all ban entries and recomputes banChannelInfo for this channel. When a full
        /// list was already parsed, it rebuilds so the ban takes effect at once. It always returns
        /// true, even when parsing fails.
        /// </summary>
        public bool OnBanChannelInfoDownloadSuccess(string filename, byte[] filecontent) {
            string jsonstr = GetOriginalContentString(filecontent);
            if (!string.IsNullOrEmpty(jsonstr))
            {
                try
                {
                    BanChannelJson banJson;
                    if (TryParseServerList(filename, jsonstr, out banJson))
                    {
                        banchannelData.Clear();
                        for (int j = 0; j < banJson.banChannelInfos.Length; j++)
                            banchannelData.Add(banJson.banChannelInfos[j]);
                        int channelId = Singleton<VirtualSDKMan>.Instance.GetSDKChannelId();
                        banChannelInfo = null;
                        // banChannelInfo stays null unless the channel has an entry, and even then
                        // only a Login-type entry is used.
                        if ( 0 < banchannelData.Count && banchannelData.Exists(conf => conf.channelId == channelId)) {
                            banChannelInfo = banchannelData.Find(conf => conf.channelId == channelId && conf.banType == BanType.Login);
                           
                        }
                        if (allservers != null)
                            UpdateAllServers(allservers);

                    }
                }
                catch (Exception e)
                {
                    LogMan.Crash("Exception occured in EnterMan.OnBanChannelInfoDownloadSuccess, content {0}\n {1}", jsonstr, e.Message);
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces the zone server list used for cross-server names. A parse failure is logged and
        /// leaves the previous list cleared or unchanged, depending on where it threw.
        /// </summary>
        public bool OnZoneServerListDownloadSuccess(string filename, byte[] filecontent)
        {
            string jsonstr = GetOriginalContentString(filecontent);
            if (string.IsNullOrEmpty(jsonstr))
                return true;
            try
            {
                ServerListJson conf = JsonUtil.Parse<ServerListJson>(jsonstr);
                zoneServerListData.Clear();
                zoneServerListData.AddRange(conf.servers);
            }
            catch (Exception e)
            {
                LogMan.Error("Exception occured in EnterMan.OnZoneServerListDownloadSuccess, content {0}\n {1}", jsonstr, e.Message);
            }
            return true;
        }

        /// <summary>
        /// Looks in the cache first, then scans the zone list. For group 3 and index 12 the simple
        /// name is "312", and the full name prefixes the localized channel name mapped from the
        /// group. An id that is absent returns null and is not cached, so a later zone list can
        /// still supply it.
        /// </summary>
        string GetCrossServerName(int serverId, bool full)
        {
            CrossServerName cname;
            if (crossServerNameCache.TryGetValue(serverId, out cname))
            {
                return full ? cname.FullName : cname.simpleName;
            }
            for (int j = 0; j < zoneServerListData.Count; j++)
            {
                ConfServerMultipleLanguage conf = zoneServerListData[j];
                if (conf.serverid != serverId)
                    continue;
                var tag = default(ConfServerChannelTag);
                var name = Config.serverChannelNameTagMap.TryGetValue(conf.group, out tag) ? tag.serverChannelName : string.Empty;
                var fullName = string.Format("{0}{1}{2}", Locale.L(name), conf.group, conf.index);
                var simpleName = string.Format("{0}{1}", conf.group, conf.index);
                crossServerNameCache.Add(serverId, new CrossServerName { FullName = fullName, simpleName = simpleName });
                return full ? fullName : simpleName;
            }

            return null;
        }


        public void DoAutoLogin()
        {
            Singleton<VirtualUIMan>.Instance.DoAutoLogin();
        }

        /// <summary>
        /// Searches each zone list in order and returns the first match. Servers filtered out of
        /// serverListData, such as not-yet-open ones, are not found.
        /// </summary>
        public ConfServerMultipleLanguage GetConfServerById(int serverid)
        {
            for (int j = 0; j < serverListData.Count; j++)
            {
                ConfServerMultipleLanguage found;
                found = serverListData[j].Find((ConfServerMultipleLanguage conf) => conf.serverid == serverid);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Walks the saved (serverId, level) pairs from the end, so the most recent login ends up
        /// first. Ids with no match in serverListData are dropped.
        /// </summary>
        public void InitLastServerListData(List<KeyValuePair<int, int>> localLastServerList)
        {
            lastServerListData.Clear();
            for (int i = localLastServerList.Count - 1; i >= 0; --i)
            {
                var lastserver = localLastServerList[i];
                for (int j = 0; j < serverListData.Count; j++)
                {
                    List<ConfServerMultipleLanguage> serverlist = serverListData[j];
                    int index = serverListData[j].FindIndex(s => lastserver.Key == s.serverid);
                    if (0 > index)
                        continue;
                    // Hides a FRESH server born inside the login-ban window, matching the filter
                    // applied to the zone lists.
                    if (banChannelInfo != null && 
                        (serverlist[index].borntime >= banChannelInfo.startBanDate && serverlist[index].borntime <= banChannelInfo.endBanDate) && 
                        ServerFreshState == serverlist[index].status)
                        continue;
                    lastServerListData.Add(new LastLoginServerData { level = lastserver.Value, loginedServer = serverlist[index] });
                }
            }
        }

        /// <summary>
        /// Picks the server preselected on the login screen. A server id stored under
        /// serverIdWeDeleted wins whenever it still exists, and WriteLastServerInfo resets it after
        /// login.
        /// </summary>
        public ConfServerMultipleLanguage GetDefaultServer()
        {
            var deleteServerId = Bean<SettingsMan>.Instance.dataSaveGlobal.serverIdWeDeleted;
            if (0 < deleteServerId)
            {
                for (int j = 0; j < serverListData.Count; j++)
                {
                    int index = serverListData[j].FindIndex(s => deleteServerId == s.serverid);
                    if (0 > index)
                        continue;
                    return serverListData[j][index];
                }
            }

            // Fallback order: most recent last-login server, then a fresh server chosen by the
            // session's random value, then the first server of the first zone, and null when
            // nothing is loaded.
            if (0 < lastServerListData.Count)
                return lastServerListData[0].loginedServer;
            else if (0 < freshListData.Count)
                return freshListData[random_recommend_server % freshListData.Count];
            else if (serverListData.Count > 0)
            {
                List<ConfServerMultipleLanguage> serverlist = serverListData[0];
                return serverlist[0];
            }
            return null;
        }

        private int random_recommend_server;

        public bool HasServers()
        {
            return serverListData.Count > 0;
        }

        public void WriteLastServerInfo()
        {
            // Clears the stored id first, so GetDefaultServer stops preferring it once a login
            // succeeds.
            Bean<SettingsMan>.Instance.dataSaveGlobal.serverIdWeDeleted = 0;
            Bean<SettingsMan>.Instance.AddLoginedServer(Bean<ServerMan>.Instance.GetSelectedServer(), Singleton<DataRun>.Instance.role);
        }
        public void OnRoleBasicLoginSuccess(NetRoleData data)
        {
            WriteLastServerInfo();
        }

        /// <summary>
        /// Groups servers into zones of server_zone_length consecutive indexes. The caller must
        /// dispose the returned TempList, as UpdateAllServers does with using.
        /// </summary>
        private TempList<AreaData> AssembleConfServer(IList<ConfServerMultipleLanguage> servers, ConfBanChannel banInfo)
        {

            long time = TimeUtil.DateToCTime(DateTime.UtcNow) + localUtcOffset;
            TempList<AreaData> list = TempList<AreaData>.Alloc();
            list.Clear();

            for (int j = 0; j < servers.Count; j++)
            {
                // Skips FRESH servers born on or after the ban start while the current time is
                // inside the ban window.
                if (banInfo != null &&
                    (servers[j].borntime >= banInfo.startBanDate && time<=banInfo.endBanDate) &&
                    (time >= banInfo.startBanDate && (time <= banInfo.endBanDate) &&
                    servers[j].status == ServerFreshState))
                    continue; //变成维护中服务器过滤

                // Servers still OPEN here have a future birth time, so they are left out until
                // ActivateNextNewServer adds them.
                if (ServerOpenState == servers[j].status)
                    continue;
                // Index is 1-based. With server_zone_length 10, index 23 gives zone (22)/10 = 2,
                // named with the range 21 to 30.
                int zoneId = (servers[j].index - 1) / Config.serverconst.server_zone_length;
                string zoneName = Locale.L("ui.server.zone.name", 1 + Config.serverconst.server_zone_length * zoneId, Config.serverconst.server_zone_length * (zoneId + 1));
                int j2;
                for (j2 = 0; j2 < list.Count; j2++)
                {
                    if (list[j2].zoneId != zoneId)
                        continue;
                    list[j2].servers.Add(servers[j]);
                    break;
                }
                // Didn't find
                if (j2 == list.Count)
                {
                    AreaData npcdata = new AreaData
                    {
                        zoneId = zoneId,
                        zoneName = zoneName,
                        servers = new List<ConfServerMultipleLanguage>()
                    };
                    npcdata.servers.Add(servers[j]);
                    list.Add(npcdata);
                }
            }
            list.TrimExcess();
            // AreaData.CompareTo orders by descending zoneId, so the highest zone comes first.
            list.Sort();
            return list;
        }
        /// <summary>
        /// Rebuilds from all servers currently in serverListData, with the old entry removed by
        /// reference and the new record appended unless deleting. Deleting an unknown id is a quiet
        /// no-op.
        /// </summary>
        void UpdateSingleServerData(ConfServerMultipleLanguage conf, bool delete)
        {
            ConfServerMultipleLanguage deletedServer = GetConfServerById(conf.serverid);
            if (deletedServer == null)
            {
                if (delete)
                    return;
                else
                    throw new Exception("server downloaded doesn't exist in serverlist");
            }

            using (TempList<ConfServerMultipleLanguage> serverTemp = TempList<ConfServerMultipleLanguage>.Alloc())
            {
                for (int j = 0; j < serverListData.Count; j++)
                {
                    for (int i = 0; i < serverListData[j].Count; i++)
                    {
                        serverTemp.Add(serverListData[j][i]);
                    }
                }
                serverTemp.Remove(deletedServer);
                if (!delete)
                    serverTemp.Add(conf);
                UpdateAllServers(serverTemp);
            }
        }

        /// <summary>
        /// Central rebuild. It reassigns statuses of servers that have opened, then recomputes
        /// freshListData, nextNewServerData, serverListData and serverAreaData from the given list
        /// and the current ban.
        /// </summary>
        void UpdateAllServers(IList<ConfServerMultipleLanguage> servers)
        {
            long time = TimeUtil.DateToCTime(DateTime.UtcNow) + localUtcOffset;
            freshListData.Clear();
            nextNewServerData.Clear();

            using (TempList<ConfServerMultipleLanguage> fresh_servers = TempList<ConfServerMultipleLanguage>.Alloc())
            {
                bool findFresh = false;
                for (int j = 0; j < servers.Count; j++)
                {
                    // Collects the not-yet-assigned servers, and separately notes whether any
                    // server is already FRESH.
                    if (ServerOpenState == servers[j].status)
                    {
                        fresh_servers.Add(servers[j]);
                    }

                    if (ServerFreshState == servers[j].status)
                    {
                        findFresh = true;
                    }
                }

                // Orders the candidates with ConfServerBornTimeComparer, so the first one that has
                // opened is the one that can become FRESH.
                fresh_servers.Sort(Singleton<ConfServerBornTimeComparer>.Instance);

                for (int j = 0; j < fresh_servers.Count; j++)
                {
                    // A future birth time keeps the server OPEN and queues it for activation.
                    if (fresh_servers[j].borntime > time)
                    {
                        nextNewServerData.Add(fresh_servers[j]);
                        continue;
                    }

                    // Only one opened candidate becomes FRESH, and only when none exists yet;
                    // every later one becomes HOT. Setting findFresh afterwards enforces this.
                    fresh_servers[j].status = findFresh ? ServerHotState : ServerFreshState;
                    if (!findFresh)
                        nextNewServerData.Add(fresh_servers[j]);

                    findFresh = true;
                }
                // A FRESH server exists and only one candidate is queued, which is treated as
                // nothing left to activate.
                if (findFresh && 1 == nextNewServerData.Count)
                    nextNewServerData.Clear();

                // Reversed so that ActivateNextNewServer reads the queue from index 0.
                nextNewServerData.Reverse();
            }

            {
                // Builds the recommended list from FRESH servers, using the same ban-window test
                // as AssembleConfServer.
                for (int j = 0; j < servers.Count; j++) {
                    if (ServerFreshState!=servers[j].status)
                        continue;
                    if (banChannelInfo != null &&
                        servers[j].borntime>=banChannelInfo.startBanDate&&
                        time>= banChannelInfo.startBanDate&&
                        time<= banChannelInfo.endBanDate)
                        continue;
                    freshListData.Add(servers[j]);
                }      
            }

            freshListData.Sort(Singleton<ConfServerComparer>.Instance);
            // The TempList is disposed after its server lists are moved into serverListData; the
            // inner List objects stay referenced there.
            using (TempList<AreaData> areas = AssembleConfServer(servers,banChannelInfo))
            {
                serverListData.Clear();
                serverAreaData.Clear();
                for (int j = 0; j < areas.Count; j++)
                {
                    serverAreaData.Add(areas[j].zoneName);
                    areas[j].servers.Sort(Singleton<ConfServerComparer>.Instance);
                    serverListData.Add(areas[j].servers);
                }
            }
        }

        public void DeleteServer(ConfServerMultipleLanguage tar)
        {
            UpdateSingleServerData(tar, true);
        }

        /// <summary>
        /// Generic JSON parse that never throws. On failure it sets data to a new T, logs the raw
        /// text and returns false.
        /// </summary>
        private static bool TryParseServerList<T>(string filename, string content, out T data, string url = null) where T : new()
        {
            try
            {
                data = JsonUtil.Parse<T>(content);
            }
            catch
            {
                data = new T();
                // An HTML body means a web page came back instead of JSON; the URL is opened only
                // when the caller supplied one.
                if (content.Contains("</html>") && url != null)
                {
                    Singleton<VirtualUIMan>.Instance.OpenUrl(url);
                }
                LogMan.Warning("Try parse {0} failed, content: {1}", filename, content);
                return false;
            }
            return true;
        }

        public class AreaData : IComparable<AreaData>
        {
            public int zoneId;
            public string zoneName;
            public List<ConfServerMultipleLanguage> servers;
            public int CompareTo(AreaData other)
            {
                // Returns other minus this, which sorts zones from highest zoneId to lowest.
                return other.zoneId - zoneId;
            }
        }

        struct CrossServerName
        {
            public string simpleName;
            public string FullName;
        }

        public string GetSimpleCrossServerName(int serverId)
        {
            return GetCrossServerName(serverId, false);
        }

        public string GetFullCrossServerName(int serverId)
        {
            return GetCrossServerName(serverId, true);
        }

        /// <summary>
        /// Requests the account's last-login servers from the server side. It returns early for
        /// channel id 0 or while the SDK still needs login, and otherwise refetches on an account
        /// change or once the cooldown has passed.
        /// </summary>
        public void StartDownloadLastServerList()
        {
            if (Singleton<VirtualSDKMan>.Instance.GetSDKChannelId() == 0)
            {
                return;
            }
            if (Singleton<VirtualSDKMan>.Instance.isSDKNeedLogin())
                return;
            var sdkinfo = Singleton<VirtualSDKMan>.Instance.GetSDKInfo();

            // One SDK channel uses a cooldown of a tenth of the configured value.
            long downloadCD = sdkinfo.channel == SDKChannel.app_4399 ? Config.serverconst.downloadLastLoginServerCD / 10 : Config.serverconst.downloadLastLoginServerCD;

            // True once more time has passed since the last successful refresh than the cooldown
            // allows. refreshLastLoginServerTimeStamp starts at zero, so the first call passes.
            var isTimestampInCD = ((TimeUtil.DateToCTime(DateTime.UtcNow) - refreshLastLoginServerTimeStamp) > downloadCD);

            var isDifferentAccount = (lastLoginUID != sdkinfo.uid);

            // Stored before the decision, so a second call for the same uid only refetches after
            // the cooldown.
            lastLoginUID = sdkinfo.uid;

            if (isDifferentAccount || isTimestampInCD)
            {
          
                var urls = AppConfig.update_url.GetLastLoginServerListUrls(Bean<SettingsMan>.Instance.ServerListMode);
                if (0 == urls.Length)
                    return;

                var requestElementStr = new String[urls.Length];
                var currentTime =Bean<TimeMan>.Instance.Now;

                var channel = sdkinfo.channel;
                // The H5 variant of that channel is sent as the base channel, both in the
                // signature and in the URLs.
                if (SDKChannel.app_4399_h5 == channel)
                {
                    channel = SDKChannel.app_4399;
                   
                    LogMan.Log("northwind get last login server list replace 1006 with 1001");
                }

                // The signature is the MD5 text of time, channel, uid, token and secret joined in
                // that order; a null uid contributes nothing.
                var originSign = string.Format("{0}{1}{2}{3}{4}", currentTime, channel, sdkinfo.uid ?? string.Empty, sdkinfo.token, secret);
              
                var md5Sign = MD5Utils.Md5ToString(MD5Utils.MD5(System.Text.Encoding.UTF8.GetBytes(originSign)));



                for (int urlIndex = 0; urlIndex < requestElementStr.Length; urlIndex++)
                {
                    // Each URL template takes channel, uid, token, signature and time as
                    // placeholders 0 to 4.
                    requestElementStr[urlIndex] = string.Format(urls[urlIndex], channel, sdkinfo.uid ?? string.Empty, sdkinfo.token, md5Sign, currentTime);

                }
                
                downloader.Download(Bean<EnterMan>.Instance.lastLoginServersFileName, "", requestElementStr);
            }
        }
        /// <summary>
        /// Appended last to the string signed in StartDownloadLastServerList.
        /// </summary>
        const string secret = "SIGNING_SECRET_PLACEHOLDER";

        /// <summary>
        /// Applies the remote last-login list. It maps each role to its server, replaces the saved
        /// list, rebuilds lastServerListData, saves settings and fires the refresh event.
        /// </summary>
        void OnLastLoginServerListSuccess(byte[] filecontent)
        {
            string jsonstr = GetOriginalContentString(filecontent);
            if(jsonstr == null)  return;
            LastLoginServerJson data;
            // The result is not checked: on failure data is default, rolelist is null and the
            // method returns below, leaving the timestamp unchanged so the next call retries.
            TryParseServerList(lastLoginServersFileName, jsonstr, out data);

            remoteLastServerListData.Clear();
            if (data.rolelist == null)
            {

                LogMan.Log("Can't find lastloginserver");
                return;
            }
            

            for (int i = 0; i < data.rolelist.Length; ++i)
            {
                foreach (var serverlist in serverListData)
                {
                    if (serverlist == null)
                        continue;
                    // The first zone list containing the server id wins. A role whose server is in
                    // no zone list is dropped.
                    int index = serverlist.FindIndex((ConfServerMultipleLanguage server) => server.serverid == data.rolelist[i].serverId);
                    if (-1 == index)
                    {
                        continue;
                    }
                    data.rolelist[i].mappingServer = serverlist[index];
                    remoteLastServerListData.Add(data.rolelist[i]);
                    break;
                }
            }

            refreshLastLoginServerTimeStamp = TimeUtil.DateToCTime(DateTime.UtcNow);
            // Ascending by lastLoginTime, so the newest login is last here and first after
            // InitLastServerListData reverses it.
            remoteLastServerListData.Sort((ConfLastLoginServer l, ConfLastLoginServer r) => System.Convert.ToInt32(l.lastLoginTime - r.lastLoginTime));

            // The remote list replaces, rather than merges with, the servers stored locally.
            Bean<SettingsMan>.Instance.LoginedServersId.Clear();
            if (0 < remoteLastServerListData.Count)
            {
                for (int i = 0; i < remoteLastServerListData.Count; ++i)
                {
                    var remoteServerInfo = remoteLastServerListData[i];
                    Bean<SettingsMan>.Instance.LoginedServersId.Add(new KeyValuePair<int, int>(remoteServerInfo.serverId, remoteServerInfo.level));
                }
            }

            InitLastServerListData(Bean<SettingsMan>.Instance.LoginedServersId);
            Bean<SettingsMan>.Instance.SaveGlobal();
            if (OnRemoteLastLoginServerListRefresh != null)
                OnRemoteLastLoginServerListRefresh();
        }

        /// <summary>
        /// Decodes the body as UTF-8. Null content or a decoding exception gives null, which
        /// callers treat as nothing to parse.
        /// </summary>
        string GetOriginalContentString(byte[] content)
        {
            string jsonstr = null;
            if (content != null)
            {
                try
                {
                    jsonstr = System.Text.Encoding.UTF8.GetString(content);
                }
                catch (System.Exception e)
                {
                    LogMan.Crash("Can't get original content, content length:{0}\n{1}", content.Length, e);
                    jsonstr = null;
                }
            }

            return jsonstr;
        }

        /// <summary>
        /// After a full role login, fetches the server list of the connected server's zone for
        /// cross-server names. It does nothing when no URL is configured.
        /// </summary>
        private void OnRoleLoginSuccess(NetRoleData data)
        {
            var urls = AppConfig.update_url.GetServerZoneList(Bean<ServerMan>.Instance.GetConnectedServer().zoneid, Bean<SettingsMan>.Instance.ServerListMode);
            if (urls.Length != 0)
            {
                downloader.Download(Bean<EnterMan>.Instance.zoneServerListFileName, "", urls);
            }
        }

        long refreshLastLoginServerTimeStamp;

        private string lastLoginUID = string.Empty;

        /// <summary>
        /// Later time checks use the new offset; lists already built are not recomputed here.
        /// </summary>
        public void OnNTPTimeSyncSuccess(long offset)
        {
            localUtcOffset = offset;
            LogMan.Log("Current utc offset is {0}", offset);
        }

        /// <summary>
        /// Opens the next queued server once its birth time has passed and returns whether anything
        /// changed. A FRESH server at the head of the queue is demoted to HOT and dropped, and the
        /// next entry becomes FRESH and joins its zone.
        /// </summary>
        public bool ActivateNextNewServer()
        {
            if (Bean<EnterMan>.Instance.nextNewServerData.Count == 0)
                return false;

            long time = TimeUtil.DateToCTime(DateTime.UtcNow) + localUtcOffset;

            // The only entry is already the FRESH server, so there is nothing to activate.
            if (ServerFreshState == Bean<EnterMan>.Instance.nextNewServerData[0].status && Bean<EnterMan>.Instance.nextNewServerData.Count == 1)
                return false;

            // Skips a FRESH head to reach the first server still waiting to open.
            var lastNewServerConf = (ServerFreshState == Bean<EnterMan>.Instance.nextNewServerData[0].status) ? Bean<EnterMan>.Instance.nextNewServerData[1] : Bean<EnterMan>.Instance.nextNewServerData[0];

            // The server opens only once the synced current time is past its birth time.
            if (time <= lastNewServerConf.borntime)			
                return false;

            if (ServerFreshState == Bean<EnterMan>.Instance.nextNewServerData[0].status)
            {
                Bean<EnterMan>.Instance.nextNewServerData[0].status = ServerHotState;
                Bean<EnterMan>.Instance.nextNewServerData.RemoveAt(0);
            }

            lastNewServerConf.status = ServerFreshState;

            // Same zone formula as AssembleConfServer: index 23 with zone length 10 joins the list
            // whose first server maps to zone 2.
            int zoneId = (lastNewServerConf.index - 1) / Config.serverconst.server_zone_length;
            int addIndex = Bean<EnterMan>.Instance.serverListData.FindIndex(areaList => ((areaList[0].index - 1) / Config.serverconst.server_zone_length == zoneId));

            if (-1 != addIndex)
            {
                Bean<EnterMan>.Instance.serverListData[addIndex].Add(lastNewServerConf);
                Bean<EnterMan>.Instance.serverListData[addIndex].Sort(Singleton<ConfServerComparer>.Instance);
            }
            else
            {
                string zoneName = Locale.L("ui.server.zone.name", 1 + Config.serverconst.server_zone_length * zoneId, Config.serverconst.server_zone_length * (zoneId + 1));
                Bean<EnterMan>.Instance.serverAreaData.Add(zoneName);
                var addedList = new List<ConfServerMultipleLanguage>(); addedList.Add(lastNewServerConf);
                Bean<EnterMan>.Instance.serverListData.Add(addedList);
                // A new zone was appended, so the lists are re-sorted with ServerAreaListComparer
                // and every area name is recomputed from the first server of its list, keeping
                // both parallel lists aligned.
                Bean<EnterMan>.Instance.serverListData.Sort(Singleton<ServerAreaListComparer>.Instance);
                for (var index = 0; index < serverAreaData.Count; ++index)
                {
                    int zone_id = (serverListData[index][0].index - 1) / Config.serverconst.server_zone_length;
                    serverAreaData[index] = Locale.L("ui.server.zone.name", 1 + Config.serverconst.server_zone_length * zone_id, Config.serverconst.server_zone_length * (zone_id + 1));
                }
            }
            return true;
        }

    }
}
