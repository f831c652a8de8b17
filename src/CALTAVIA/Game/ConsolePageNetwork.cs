/*
 * Debug console page for network diagnostics and login control. Every OnGUI pass builds status
 * labels from GameLinker, TimeMan, SyncLayer and UserMan. It also edits persistent overrides in
 * SettingsMan.dataSaveGlobal (custom uid, fake identity, custom server ip and port, and the
 * extra-download flag), and saves the settings after a change. When SyncLayer is closed it offers
 * Login, which chooses between SDK login, a direct connection to the custom address, or
 * ServerMan's login. Otherwise it offers three logout variants. A helper row edits
 * AppConfig.serverlistparam.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Text;

namespace CALTAVIA.Game
{
    public class ConsolePageNetwork : ConsolePage
    {
        /// <summary>
        /// Set to true when a server-list parameter changes. No code in this class ever clears it.
        /// </summary>
        bool startrefresh;
        /// <summary>
        /// Holds the branch text being typed. It reaches AppConfig only when the branch button is
        /// pressed.
        /// </summary>
        private string serverlist_branch = string.Empty;

        public ConsolePageNetwork() : base("Network") { }

        /// <summary>
        /// Maps the linker state to a display label. States not listed map to an empty string.
        /// </summary>
        static string LinkerStatus()
        {
            switch (GameLinker.Instance.Status)
            {
                case GameLinker.LinkState.Closed:
                    return "断开";
                case GameLinker.LinkState.Opening:
                    return "连接中";
                case GameLinker.LinkState.Connected:
                    return "已接通";
                default:
                    return "";
            }
        }

        public override void OnGUI()
        {
            // The toggle reads and writes the static ThreadPool flag directly on every GUI pass.
            LANRAREL.Common.ThreadPool.DebugModeInMainThread = GUILayout.Toggle(LANRAREL.Common.ThreadPool.DebugModeInMainThread, "调试：在主线程跑网络");
            GUILayout.Label(string.Format("Ip: {0}", PlatformInfo.IP));
            // Ping is appended only after time calibration, matching the server-time block below.
            GUILayout.Label(string.Format("服务器：[{0}:{1}]{2}{3}{4}",
                GameLinker.Instance.HostName, GameLinker.Instance.Port, LinkerStatus(),
                Application.internetReachability !=NetworkReachability.NotReachable? "" : " 设备未连网",
                Bean<TimeMan>.Instance.IsTimeCalibrated() ? string.Format("ping = {0}ms", Bean<CALTAVIA.Net.SyncLayer>.Instance.Ping) : ""));
            if (Bean<TimeMan>.Instance.IsTimeCalibrated())
            {
                var sb = new StringBuilder();
                sb.AppendFormat("服务器时间 {0} {1} {2}",
                    Bean<TimeMan>.Instance.CurrentServerTime(),
                    Bean<TimeMan>.Instance.ServerTimeOffset > 0 ? "超前" : "滞后",
                    TimeUtil.FormatTimeSpanDetailSecondSignificant(Bean<TimeMan>.Instance.ServerTimeOffset));
                // Abs makes the warning fire whether the server is ahead or behind by more than
                // 3600.
                if (System.Math.Abs(Bean<TimeMan>.Instance.ServerTimeOffset) > 3600)
                {
                    GUILayout.Label("警告：服务器与客户端时间相差超过1小时！" + sb);
                }
                else
                {
                    GUILayout.Label(sb.ToString());
                }
            }
            if (Bean<UserMan>.Instance.HasUser())
            {
                GUILayout.Label(string.Format("userid:" + Bean<UserMan>.Instance.GetUserId()));
            }
            using (new GUILayout.VerticalScope("box"))
            {
                _OnGUIServerlistParam();
            }
            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    // This change-check pair brackets the custom-uid controls, so SaveGlobal runs
                    // only on frames where they were edited.
                    BeginChangeCheck();
                    // The toggle result is written straight into settings and also kept locally to
                    // decide the uid field and the reset below.
                    bool enablecustom = Bean<SettingsMan>.Instance.dataSaveGlobal.useCustom = ToggleField("useCustomInfo", Bean<SettingsMan>.Instance.dataSaveGlobal.useCustom);
                    if(enablecustom)
                    {
                        Bean<SettingsMan>.Instance.dataSaveGlobal.customUid = TextField("uid", Bean<SettingsMan>.Instance.dataSaveGlobal.customUid);
                    }
                    if (EndChangeCheck())
                    {
                        Bean<SettingsMan>.Instance.SaveGlobal();
                        // Login copies customUid into the SDK info's uid when the override is on.
                        // This branch blanks that uid when the override is switched off, guarded
                        // by a null check on SDKMan.
                        if(!enablecustom)
                        {
                            if(Bean<SDKMan>.Instance != null)
                            {
                                var sdkinfo = Bean<SDKMan>.Instance.SdkInfo;
                                sdkinfo.uid = "";
                            }
                        }
                    }
                }
            }
            using (new GUILayout.VerticalScope("box"))
            {
                // Declared outside the row so the RealId display below can test it.
                bool enableFakeId;
                using (new GUILayout.HorizontalScope())
                {
                    BeginChangeCheck();
                    enableFakeId = Bean<SettingsMan>.Instance.dataSaveGlobal.useFakeId = ToggleField("useFakeId", Bean<SettingsMan>.Instance.dataSaveGlobal.useFakeId);
                    if(enableFakeId)
                    {
                        Bean<SettingsMan>.Instance.dataSaveGlobal.fakeIdentity = TextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakeIdentity);
                    }
                    if (EndChangeCheck())
                    {
                        Bean<SettingsMan>.Instance.SaveGlobal();
                    }
                    // A separate change-check lets edits to the server-address controls save on
                    // their own, independent of the fake-id toggle.
                    BeginChangeCheck();
                    bool enableServer = Bean<SettingsMan>.Instance.dataSaveGlobal.useCustomIp = ToggleField("useIp", Bean<SettingsMan>.Instance.dataSaveGlobal.useCustomIp);
                    if(enableServer)
                    {
                        Bean<SettingsMan>.Instance.dataSaveGlobal.customserverip   = TextField(Bean<SettingsMan>.Instance.dataSaveGlobal.customserverip);
                        Bean<SettingsMan>.Instance.dataSaveGlobal.customserverport = IntField(Bean<SettingsMan>.Instance.dataSaveGlobal.customserverport);
                    }
                    if (EndChangeCheck())
                    {
                        Bean<SettingsMan>.Instance.SaveGlobal();
                    }
                }
                // The device code is shown only while no fake identity is in use.
                if(!enableFakeId)
                {
                    using (new GUILayout.HorizontalScope())
                    {
                        GUILayout.Label("RealId: ");
                        GUILayout.Label(IdentityMan.GetDeviceCode());
                    }
                }
            }
            using (new GUILayout.HorizontalScope("box"))
            {
                // Login is offered only in the Closed state. Any other state shows the logout
                // buttons instead.
                if (Bean<CALTAVIA.Net.SyncLayer>.Instance.GetState() == CALTAVIA.Net.SyncLayer.State.Type.Closed)
                {
                    if (GUILayout.Button("Login"))
                    {
                        SDKInfo info = Bean<SDKMan>.Instance.SdkInfo;
                        // The custom uid is applied before any login path, so SDK and direct
                        // logins both see it.
                        if(Bean<SettingsMan>.Instance.dataSaveGlobal.useCustom)
                        {
                            info.uid = Bean<SettingsMan>.Instance.dataSaveGlobal.customUid;
                        }

                        // SDK login takes precedence. The direct paths run only when SDKMan
                        // reports that no login is needed.
                        if (Bean<SDKMan>.Instance.CheckNeedLogin())
                        {
                            Bean<SDKMan>.Instance.Login();
                        }
                        else
                        {
                            // Any existing session is logged out before a new login is started.
                            Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogout();                            
                            if (Bean<SettingsMan>.Instance.dataSaveGlobal.useCustomIp)
                            {
                                // The custom address is wrapped as a one-entry server list built
                                // from the saved ip and port.
                                Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogin(new ConnectInfo(new ConfServerMultipleLanguage
                                {
                                    addresses = new ConfRandomServer[]{
                                        new ConfRandomServer{ ip = Bean<SettingsMan>.Instance.dataSaveGlobal.customserverip,port = Bean<SettingsMan>.Instance.dataSaveGlobal.customserverport}
                                    }
                                }, IdentityMan.ClientIdentity, info));
                            }
                            else
                            {
                                Bean<ServerMan>.Instance.UserLogin(IdentityMan.ClientIdentity, info);
                            }
                        }
                    }
                }
                else
                {
                    if (GUILayout.Button("Logout"))
                        Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogout();
                    if(GUILayout.Button("LogoutU"))
                    {
                        Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogout();
                        // Logs out, then schedules the fake auto-update restart through TimeMan
                        // after a wait of 2.
                        Bean<TimeMan>.Instance.AddWaitTimeAction(2, Singleton<AutoUpdateMan>.Instance.FakeStartReAutoUpdate, true);
                    }
                    if(GUILayout.Button("LogoutC"))
                    {
                        Bean<CALTAVIA.Net.SyncLayer>.Instance.UserLogout();
                        // Logs out, then after the same wait reloads config and broadcasts that
                        // config has loaded.
                        Bean<TimeMan>.Instance.AddWaitTimeAction(2, delegate {
                            Singleton<AutoUpdateMan>.Instance.FakeReloadConfig();
                            Config.BroadcastLoaded();
                        }, true);
                    }
                }
            }
            {
                string ss = "", ss2 = "";
                using (new GUILayout.HorizontalScope())
                {
                    // The asterisk marks whichever choice matches the current saved flag.
                    ss = Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload ? "允许下载*" : "允许下载";
                    ss2 = Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload ? "禁止下载" : "禁止下载*";
                    if (GUILayout.Button(ss)) SwitchExtraDownload(true);
                    if (GUILayout.Button(ss2)) SwitchExtraDownload(false);
                }
            }
        }

        /// <summary>
        /// Edits the server-list parameters held in AppConfig. Any change only raises startrefresh;
        /// this class performs no actual refresh.
        /// </summary>
        private void _OnGUIServerlistParam()
        {
            using (new GUILayout.HorizontalScope())
            {
                bool refresh = false;
                string curExtra = AppConfig.serverlistparam.extra;
                GUILayout.Label("extra参数: "+curExtra);
                // Only the values default and test get a swap button. Any other extra value shows
                // just its label.
                if (curExtra == "default")
                {
                    if (GUILayout.Button("改为test"))
                    {
                        AppConfig.serverlistparam.extra = "test";
                        refresh = true;
                    }
                }
                else if (curExtra == "test")
                {
                    if (GUILayout.Button("改为default"))
                    {
                        AppConfig.serverlistparam.extra = "default";
                        refresh = true;
                    }
                }
                string curBranch = AppConfig.serverlistparam.branch;
                GUILayout.Label("branch参数: "+curBranch);
                // The typed branch is independent of the current one. Pressing the button with an
                // empty field sets the branch to empty.
                serverlist_branch = GUILayout.TextField(serverlist_branch);
                if (GUILayout.Button("改branch"))
                {
                    AppConfig.serverlistparam.branch = serverlist_branch;
                    refresh = true;
                }

                if (refresh)
                {
                    // Once startrefresh is set, later changes return here without touching it
                    // again.
                    if (startrefresh)
                        return;
                    startrefresh = true;
                }
            }
        }

        /// <summary>
        /// Persists the flag at once, so the choice survives restarts.
        /// </summary>
        private void SwitchExtraDownload(bool enable)
        {
            Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload = enable;
            Bean<SettingsMan>.Instance.SaveGlobal();
        }
    }//end class
}
