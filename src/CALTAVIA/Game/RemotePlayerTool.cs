/*
 * Turns remote-player data into display text and opens another player's info panel. The name
 * helpers add a server name only when the player's server differs from the current one, in either
 * a short or a full cross-server form. Offline time comes from OffTimeFormatter, which builds its
 * knot table on the first call and then picks the formatter for how long ago the player logged
 * out. ViewPlayer and every ShowInfo overload reduce their input to a PlayerId and pass it to one
 * ShowInfo method. That method checks location and self, requests simple data asynchronously and
 * opens the friend-info UI in the callback.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public static class RemotePlayerTool
    {
        private enum ServerNameDisplay
        {
            Abbr,
            Full
        }

        private static string RemoteNameTemplate { get { return Locale.L("ui_remote_player_remote_name"); } }

        private static string OnlineStatusText { get { return Locale.L("ui_remote_player_logout_state_online"); } }

        public static void ViewPlayer(PlayerId playerId)
        {
            ShowInfo(playerId, CmdID.CmdSimplePlayerInfo);
        }

        /// <summary>
        /// Online players get the fixed localized online text; anyone else gets a relative offline
        /// text built from lastLogoutTime and the current time.
        /// </summary>
        public static string GetOnlineStatusText(bool isOnline, long lastLogoutTime)
        {
            return isOnline ? OnlineStatusText : GetShowTimeStr(lastLogoutTime);
        }

        public static string GetRemoteNameAbbr(IRemoteName r)
        {
            return GetRemoteName(r, ServerNameDisplay.Abbr);
        }

        public static string GetRemoteNameFull(IRemoteName r)
        {
            return GetRemoteName(r, ServerNameDisplay.Full);
        }

        public static string GetShowTimeStr(long time)
        {
            return OffTimeFormatter.Format(time);
        }

        /// <summary>
        /// Copies fields one by one into a new Client.PlayerInfo, and a null player gives null.
        /// Several fields are renamed on the way: FaceId becomes FaceStyle, HairId becomes
        /// HairStyle, MainHeroId becomes HeroId, and UpStar becomes HeroUpStars.
        /// </summary>
        public static Client.PlayerInfo ExtractClientPlayerInfo(DataRemotePlayer player)
        {
            if (player == null) return null;

            var ret = new Client.PlayerInfo(player.PlayerId);

            ret.Level = player.Level;
            ret.Name = player.PlayerName;
            ret.CareerId = player.CareerId;
            ret.FaceStyle = player.FaceId;
            ret.HairStyle = player.HairId;
            ret.HairColorID = player.HairColor;
            ret.HeroId = player.MainHeroId;
            ret.VipLevel = player.VipLevel;
            ret.TitleId = player.TitleId;
            ret.HeroUpStars = player.UpStar;
            ret.Gender = player.Gender;

            return ret;
        }

        public static HeroIconViewData ViewMainHero(DataRemotePlayer remotePlayer)
        {
            return remotePlayer == null ? null : new HeroIconViewData(remotePlayer);
        }

        /// <summary>
        /// This overload has only a raw id, so it pairs it with the current server id and treats
        /// the player as being on this server.
        /// </summary>
        [Obsolete]
        public static void ShowInfo(long playerId, CmdID cmdId)
        {
            ShowInfo(new PlayerId(playerId, Bean<ServerMan>.Instance.GetCurrentServerId()), cmdId);
        }

        public static void ShowInfo(PlayerId playerId, CmdID cmdId)
        {
            // Outside the main city nothing is requested and nothing is shown.
            if (!UIChatTools.IsInMainCity) return;

            // Viewing your own id does nothing.
            if (Bean<RemotePlayerMan>.Instance.IsMyself(playerId))
            {
                return;
            }
 
            // The UI opens only inside this callback, after the data arrives. cmdId is captured,
            // so the panel opens with the command the caller chose. Null data is logged and
            // nothing opens.
            Bean<RemotePlayerMan>.Instance.RequestSimplePlayerData(playerId, (DataRemotePlayerTroop data) =>
            {
                if (data == null)
                {
                    LogMan.Error("OpenPlayerInfo: RequestRemotePlayerSimpleRoleInfo: info is null.");
                    return;
                }
                CALTAVIA.Unity.UIMan uiMgr = Bean<CALTAVIA.Unity.UIMan>.Instance;
                GUIShowFriendInfo.CmdShowFriendInfoBase cmd = new GUIShowFriendInfo.CmdShowFriendInfoBase(cmdId, data);
                uiMgr.NavigateShow(cmd);
            });
        }

        public static void ShowInfo(long roleId, int serverId, CmdID cmdId)
        {
            ShowInfo(NetDataUtil.ToPlayerId(roleId, serverId), cmdId);
        }

        /// <summary>
        /// A null source gives an empty string. A same-server player gets the bare name. Anyone
        /// else gets the localized remote-name template filled with the name and the server label.
        /// </summary>
        static string GetRemoteName(IRemoteName r, ServerNameDisplay serverNameDisplay)
        {
            int serverId = 0;
            bool isSameServer = false;
            string remoteName = null;
            string showName = null;

            PlayerId playerId = new PlayerId();

            if (r == null)
            {
                return string.Empty;
            }

            remoteName = r.Name;
            serverId = r.ServerId;
            // A PlayerId with role id 0 is built only to carry the server id into the same-server
            // check.
            playerId = new PlayerId(0L, serverId);
            isSameServer = Bean<ServerMan>.Instance.IsSameServer(playerId);

            if (isSameServer)
            {
                return remoteName;
            }
            

            switch (serverNameDisplay)
            {
                case ServerNameDisplay.Abbr:
                    showName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(serverId);
                    break;
                case ServerNameDisplay.Full:
                    showName = Bean<EnterMan>.Instance.GetFullCrossServerName(serverId);
                    break;
            }

            // The template gets the player name first and the cross-server label second.
            return StringConstants.Format(RemoteNameTemplate, remoteName, showName);
        }

        static class OffTimeFormatter
        {
            /// <summary>
            /// Stays null until the first Format call builds it, and it is then reused for every
            /// later call.
            /// </summary>
            static PairedKnots<long, Formatter> formatters;

            public static string Format(long lastSeenAt)
            {
                if (formatters == null)
                {
                    BuildKnots();
                }

                // The offset is the current time minus the logout time. The knots at 60, 3600 and
                // 86400 treat it as seconds.
                var offset = Bean<TimeMan>.Instance.Now - lastSeenAt;
                return formatters.Pair(offset).Format(offset);
            }

            /// <summary>
            /// Formatter is a struct, so each list.Add stores a copy of the current field values.
            /// Because the same variable is reused, fields that are not reassigned carry over. The
            /// hour and day entries keep PresetValue 0 and UsePreset false from the 60-second
            /// entry.
            /// </summary>
            private static void BuildKnots()
            {
                var list = new List<Formatter>();
                var formatter = new Formatter();

                formatters = new PairedKnots<long, Formatter>(
                    Singleton<Int64Knotter>.Instance, true,
                    PairedKnots<long, Formatter>.UltraBoundPolicy.Nearest,
                    PairedKnots<long, Formatter>.UltraBoundPolicy.Nearest);

                // The knot at 0 uses the minute template with a fixed count of 1, so an offset
                // matched to it reads as one minute instead of zero.
                formatter.Template = "ui_remote_player_logout_state_offline_min";
                formatter.PresetValue = 1;
                formatter.UsePreset = true;
                formatter.Time = 0L;
                list.Add(formatter);

                formatter.Template = "ui_remote_player_logout_state_offline_min";
                formatter.PresetValue = 0;
                formatter.UsePreset = false;
                formatter.Time = 60L;
                list.Add(formatter);

                formatter.Template = "ui_remote_player_logout_state_offline_hour";
                formatter.Time = 3600L;
                list.Add(formatter);

                formatter.Template = "ui_remote_player_logout_state_offline_day";
                formatter.Time = 86400L;
                list.Add(formatter);

                // The last knot sits at the configured maximum number of days. It shows that fixed
                // day count instead of the computed one.
                var longDay = Config.friendconst.friendLogoutTimeMaxShowDays;
                formatter.Template = "ui_remote_player_logout_state_offline_long";
                formatter.PresetValue = longDay;
                formatter.UsePreset = true;
                formatter.Time = TimeUtil.TimePeriod(longDay, 0, 0, 0);
                list.Add(formatter);

                // The extractor supplies each formatter's Time as its knot key and the formatter
                // itself as the paired value.
                formatters.SetKnots(list, Singleton<TimeFormatterExtractor>.Instance);
            }

            struct Formatter
            {
	            public string Template { get; set; }
	            public long Time { get; set; }
                public int PresetValue { get; set; }
                public bool UsePreset { get; set; }

                /// <summary>
                /// With a preset, the count is PresetValue. Otherwise it is the offset divided by
                /// Time, truncated. For example, an offset of 7500 on the hour formatter gives 7500
                /// / 3600 = 2. A Time of 0 without a preset gives a count of 0, which avoids
                /// dividing by zero.
                /// </summary>
                public string Format(long offset)
                {
                    int count = 0;
                    if (UsePreset)
                    {
                        count = PresetValue;
                    }
                    else if (Time != 0L)
                    {
                        count = (int)(offset / Time);
                    }

                    return StringConstants.Format(Locale.L(Template), count);
                }
            }

            /// <summary>
            /// Lets PairedKnots read a Formatter both as its long key (Time) and as its value (the
            /// struct itself).
            /// </summary>
            class TimeFormatterExtractor : Singleton<TimeFormatterExtractor>, PairedKnots<long, Formatter>.IExtractor<Formatter>
            {
                public long ExtractA(Formatter t)
                {
                    return t.Time;
                }

                public Formatter ExtractB(Formatter t)
                {
                    return t;
                }
            }
        }
    }
}
