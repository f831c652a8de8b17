/*
 * Holds URL arrays in three parallel sets (default, dist, home) and picks one set by an integer
 * mode. The plain getters return the stored arrays themselves. The builders copy entries into new
 * arrays, filling string.Format placeholders from channel, platform and server-list settings,
 * applying ToRandStr, or substituting ids. Server-list and ban-list builders read the mode from
 * Bean<SettingsMan>.Instance.ServerListMode. Text hosts, zone lists and announcements take the
 * mode as an argument.
 */
using System;

namespace CALTAVIA
{
    public class ConfUpdateUrl
    {
        public string[] urls;
        public string[] dist_urls;
        public string[] home_urls;
        public string[] server_list_urls;
        public string[] dist_server_list_urls;
        public string[] home_server_list_urls;
        public string[] server_zone_list_urls;
        public string[] dist_server_zone_list_urls;
        public string[] home_server_zone_list_urls;
        public string[] last_login_server_list_urls;
        public string[] dist_last_login_server_list_urls;
        public string[] home_last_login_server_list_urls;
        public string[] block_urls;
        public string[] dist_block_urls;
        public string[] home_block_urls;

        /// <summary>
        /// Mode 1 selects the dist set and mode 2 the home set; 0 and every other value fall back
        /// to the default set, as in each getter below. The field itself is returned, so a caller
        /// that writes into it changes the stored configuration.
        /// </summary>
        public string[] GetUrls(int update_mode)
        {
            string[] result;
            switch (update_mode)
            {
                case 0: result = urls; break;
                case 1: result = dist_urls; break;
                case 2: result = home_urls; break;
                default: result = urls; break;
            }
            return result;
        }

        public string[] GetServerListUrls(int serverListMode)
        {
            string[] result;
            switch (serverListMode)
            {
                case 0: result = server_list_urls; break;
                case 1: result = dist_server_list_urls; break;
                case 2: result = home_server_list_urls; break;
                default: result = server_list_urls; break;
            }
            return result;
        }

        public string[] GetBlockUrls(int serverListMode)
        {
            string[] result;
            switch (serverListMode)
            {
                case 0: result = block_urls; break;
                case 1: result = dist_block_urls; break;
                case 2: result = home_block_urls; break;
                default: result = block_urls; break;
            }
            return result;
        }

        public string[] GetLastLoginServerListUrls(int serverListMode)
        {
            string[] result;
            switch (serverListMode)
            {
                case 0: result = last_login_server_list_urls; break;
                case 1: result = dist_last_login_server_list_urls; break;
                case 2: result = home_last_login_server_list_urls; break;
                default: result = last_login_server_list_urls; break;
            }
            return result;
        }

        public string[] GetServerZoneListUrls(int serverListMode)
        {
            string[] result;
            switch (serverListMode)
            {
                case 0: result = server_zone_list_urls; break;
                case 1: result = dist_server_zone_list_urls; break;
                case 2: result = home_server_zone_list_urls; break;
                default: result = server_zone_list_urls; break;
            }
            return result;
        }

        /// <summary>
        /// Returns a new array rotated right by one, so the last configured URL comes first: [A, B,
        /// C] becomes [C, A, B]. Needs at least one configured entry, because hosts[0] reads index
        /// Length - 1.
        /// </summary>
        public string[] GetTextDownloadHosts(int update_mode)
        {
            string[] configured = GetUrls(update_mode);
            string[] hosts = new string[configured.Length];
            hosts[0] = configured[configured.Length - 1];
            for (int i = 1; i != hosts.Length; i++)
            {
                hosts[i] = configured[i - 1];
            }
            return hosts;
        }

        public string[] GetAnnouncementHosts(int channel, string os, int update_mode)
        {
            // Passes channel, os and mode unchanged to AppConfig.announcementpath.
            return AppConfig.announcementpath.GetAnnouncementHosts(channel, os, update_mode);
        }

        public string[] GetServerListUrls(string channelName)
        {
            string[] serverListUrls = GetServerListUrls(Bean<SettingsMan>.Instance.ServerListMode);
            string[] array = new string[serverListUrls.Length];
            // On the dev branch the channel argument is ignored and {0} is filled with "none".
            if (AppConfig.serverlistparam.branch == "dev")
            {
                channelName = "none";
            }
            for (int i = 0; i != serverListUrls.Length; i++)
            {
                // Placeholders {0} to {3} receive channel, platform string, branch and extra, in
                // that order.
                array[i] = string.Format(serverListUrls[i], new object[4]
                {
            channelName,
            PlatformInfo.PlatformStringServerList,
            AppConfig.serverlistparam.branch,
            AppConfig.serverlistparam.extra
                }).ToRandStr();
            }
            return array;
        }

        public string[] GetBanListUrls()
        {
            // Block URLs use the same settings mode as server lists, and each one is passed
            // through ToRandStr into a new array.
            string[] blockUrls = GetBlockUrls(Bean<SettingsMan>.Instance.ServerListMode);
            string[] array = new string[blockUrls.Length];
            for (int i = 0; i != blockUrls.Length; i++)
            {
                array[i] = blockUrls[i].ToRandStr();
            }
            return array;
        }

        public string[] GetSingleServerUrls(string channelName, int server_id)
        {
            // GetServerListUrls(string) returns a fresh array, so replacing in place here leaves
            // the stored URLs unchanged.
            string[] serverListUrls = GetServerListUrls(channelName);
            for (int i = 0; i != serverListUrls.Length; i++)
            {
                // Every occurrence of "list?" becomes the id followed by "?": with server_id 7,
                // ".../list?a" turns into ".../7?a".
                serverListUrls[i] = serverListUrls[i].Replace("list?", server_id.ToString() + "?");
            }
            return serverListUrls;
        }

        public string[] GetServerZoneList(int zoneId, int serverListMode)
        {
            string[] serverZoneListUrls = GetServerZoneListUrls(serverListMode);
            string[] array = new string[serverZoneListUrls.Length];
            for (int i = 0; i != serverZoneListUrls.Length; i++)
            {
                // Unlike the other builders, the mode here comes from the caller, and {0} in each
                // zone-list URL receives zoneId.
                array[i] = string.Format(serverZoneListUrls[i], zoneId);
            }
            return array;
        }
    }
}
