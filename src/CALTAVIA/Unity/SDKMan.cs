/*
 * Connects the game to a native SDK. It sets up the SDK, handles login and logout, reports role
 * events and runs payments from creating the order to the server confirming it. Static state holds
 * the init state, the SDKInfo record and the native interface. Init_Success fills that state, and
 * every channel or SDK-type check reads it. A payment goes through PayCash, then one native result
 * callback, then SendBillingToServer, and finally RecvBillingNotify when the server confirms. A
 * shared UI lock stays held through this until the order settles or times out. Handlers registered
 * in OnInit pass role creation, role login, level-up, rename and VIP changes on to the SDK.
 */
using CALTAVIA.Game;
using CALTAVIA.Net;
using LANRAREL.Realm;
using LitJson;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using Anim;
using Unique;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// The single instance is reached as Bean&lt;SDKMan&gt;.Instance, which PayOrder.Amount and
    /// Login_Success use to call back into this class.
    /// </summary>
    public class SDKMan : Bean<SDKMan>
    {
        //airWatch以及sdk组提供的sdkconfig.xml的iOS系统的配置是appstore_official, disable_in_house, disable_jailbreak三个字符串的任意组合，具体如下：

        //appstore_official android 盗版安卓

        //appstore_official disable_jailbreak ios商店版越狱512闭月

        //disable_in_house disable_jailbreak ios商店版不越狱128闭月

        //disable_in_house ios栗子版

        public readonly Dictionary<int, string> channelMap = new Dictionary<int, string>
        {
            { ChannelConst.None, "none" },
            { ChannelConst.NinetyOne, "91" },
            { ChannelConst.Uc, "uc" },
            { ChannelConst.Qihoo360, "360" },
            { ChannelConst.Dangle, "dangle" },
            { ChannelConst.Baidu, "bddk" },
            { ChannelConst.Xiaomi, "xiaomi" },
            { ChannelConst.Huawei, "hw" },
            { ChannelConst.Oppo, "oppo" },
            { ChannelConst.Laohu, "laohu" },
            { ChannelConst.Pp, "pp" },
            { ChannelConst.ChinaMobile, "cm" },
            { ChannelConst.Tbt, "tbt" },
            { ChannelConst.Wdj, "wdj" },
            { ChannelConst.Anzhi, "anzhi" },
            { ChannelConst.Ky, "ky" },
            { ChannelConst.Kugou, "kugou" },
            { ChannelConst.Itools, "itools" },
            { ChannelConst.XyWan, "178" },
            { ChannelConst.Muzhiwan, "muzhiwan" },
            { ChannelConst.Yyh, "yyh" },
            { ChannelConst.Zongheng, "zongheng" },
            { ChannelConst.Yy, "yy" },
            { ChannelConst.Sw4399, "4399" },
            { ChannelConst.Pptv, "pptv" },
            { ChannelConst.I4, "i4" },
            { ChannelConst.Haima, "haima" },
            { ChannelConst.Xy, "xy" },
            { ChannelConst.Renren, "renren" },
            { ChannelConst.Pps, "pps" },
            { ChannelConst.Ledou, "ledou" },
            { ChannelConst.Sy07073, "07073sy" },
            { ChannelConst.Yymobile, "yymobile" },
            { ChannelConst.Gfan, "gfan" },
            { ChannelConst.Kuwo, "kuwo" },
            { ChannelConst.Yywan, "yywan" },
            { ChannelConst.Mogoo, "mogoo" },
            { ChannelConst.Zhangyue, "zhangyue" },
            { ChannelConst.Vivo, "vivo" },
            { ChannelConst.Sdo37, "37" },
            { ChannelConst.Lenovo, "lenovo" },
            { ChannelConst.Yxtt, "yxtt" },
            { ChannelConst.Lff, "lff" },
            { ChannelConst.Amigo, "amigo" },
            { ChannelConst.Coolpad, "coolpad" },
            { ChannelConst.Sogou, "sogou" },
            { ChannelConst.Youku, "youku" },
            { ChannelConst.Xinwo, "xinwo" },
            { ChannelConst.Anqu, "anqu" },
            { ChannelConst.Sdo, "sdo" },
            { ChannelConst.Ewanh, "ewanh" },
            { ChannelConst.Ewanvga, "ewanv" },
            { ChannelConst.Sina, "sina" },
            { ChannelConst.Egame, "egame" },
            { ChannelConst.Sohu49You, "49you" },
            { ChannelConst.Nibiru, "nibiru" },
            { ChannelConst.StarGame, "stargame" },
            { ChannelConst.Msdk, "msdk" },
            { ChannelConst.Yaowan, "yaowan" },
            { ChannelConst.Lewan, "lewan" },
            { ChannelConst.Channel8090, "8090" },
            { ChannelConst.Iiapple, "iiapple" },
            { ChannelConst.Guopan, "guopan" },
            { ChannelConst.Shando, "shando" },
            { ChannelConst.Ttyx, "ttyx" },
            { ChannelConst.Letv, "letv" },
            { ChannelConst.Kaop, "kaop" },
            { ChannelConst.Qihu360NoFee, "360nofee" },
            { ChannelConst.MeizuFlyme, "flyme" },
            { ChannelConst.ASYX, "asyx" },
            { ChannelConst.TongBuLv, "tongbulv" },
            { ChannelConst.Mmw, "xmw" },
            { ChannelConst.Songguo, "songguo" },
            { ChannelConst.Linnyou, "linnyou" },
            { ChannelConst.Paojiao, "paojiao" },
            { ChannelConst.Youlong, "youlong" },
            { ChannelConst.Qxz, "qxz" },
            { ChannelConst.Lba, "lbyx" },
            { ChannelConst.Tt52, "52tt" },
            { ChannelConst.TouTiao, "toutiao" },
            {ChannelConst.Shunwang,"shunwang"},
            { ChannelConst.DouYuYouXi, "douyu" },
            { ChannelConst.YXD, "yxd"},
            { ChannelConst.SinaEver, "sinaever"},
            { ChannelConst.nubia, "nubia"},
            { ChannelConst.ZHANGYUERH, "zhangyuerh"},
            { ChannelConst.X7sy, "x7sy"},
            { ChannelConst.Iwplay, "iwplay" },
            { ChannelConst.Ralvilor_Indo, "ralvilor.indo"},
            { ChannelConst.Ralvilor_Malay, "ralvilor.malay"},
            { ChannelConst.Ralvilor_Thai, "ralvilor.thai"},
            { ChannelConst.Ralvilor_Viet, "ralvilor.viet"},
            { ChannelConst.Iwplay_Thirdpay, "iwplay.thirdpay"},
            { ChannelConst.Ralvilor_Indo_Thirdpay, "ralvilor.indo.thirdpay"},
            { ChannelConst.Ralvilor_Indo_Fourthpay, "ralvilor.indo.fourthpay"},
            { ChannelConst.Korea_Google, "korea.google"},
            { ChannelConst.Korea_One, "korea.one"},
            { ChannelConst.Korea_IOS, "korea.ios"},
            { ChannelConst.Oasis_ENAU, "oasis.enau"},
            { ChannelConst.Oasis_RU, "oasis.ru"},
            { ChannelConst.Oasis_TR, "oasis.tr"},
            { ChannelConst.Oasis_ESSA, "oasis.essa"},
            { ChannelConst.Oasis_PTSA, "oasis.ptsa"},
            { ChannelConst.Oasis_AE, "oasis.ar"}
        };

        #region OS Const
        /// <summary>
        /// Values for sdkInfo.os, chosen by the Os property. An iPhone build picks one of three,
        /// based on the native interface's in-house and App Store flags.
        /// </summary>
        private const string OS_IOS_OFFICIAL = "ios_official";
        private const string OS_IOS_JAILBREAK = "ios_jailbreak";
        private const string OS_IOS_INHOUSE = "ios_inhouse";
        private const string OS_ANDROID = "android";
        private const string OS_WINDOWS = "windows";
        #endregion

        /// <summary>
        /// Login compares this with the difference of two TimeMan.Now readings. A repeat Login call
        /// made later than this, while the first is still unanswered, shows the restart prompt
        /// instead of calling the SDK again.
        /// </summary>
        private const long LOGIN_INTERVAL_TIME = 1L;

        // 允许客户端注销的渠道
        private static readonly HashSet<int> channelsThatAllowLogout = new HashSet<int>
        {
            ChannelConst.Sdo37, ChannelConst.Ralvilor_Indo, ChannelConst.Ralvilor_Malay, ChannelConst.Ralvilor_Thai, ChannelConst.Ralvilor_Viet, ChannelConst.Ralvilor_Indo_Thirdpay, ChannelConst.Ralvilor_Indo_Fourthpay, ChannelConst.Korea_One, ChannelConst.Korea_Google,ChannelConst.Korea_IOS,
            ChannelConst.Oasis_ENAU,ChannelConst.Oasis_RU,ChannelConst.Oasis_TR,ChannelConst.Oasis_ESSA,ChannelConst.Oasis_PTSA,ChannelConst.Oasis_AE
        };

        /// <summary>
        /// Channel groups used by IsRalviLor and IsOasis. IsRalviLor also decides whether PayOrder.Amount
        /// is sent unscaled.
        /// </summary>
        private static readonly HashSet<int> ralvilor_channels = new HashSet<int>
        {
            ChannelConst.Ralvilor_Indo, ChannelConst.Ralvilor_Malay, ChannelConst.Ralvilor_Thai, ChannelConst.Ralvilor_Viet, ChannelConst.Ralvilor_Indo_Thirdpay, ChannelConst.Ralvilor_Indo_Fourthpay
        };

        /// <summary>
        /// Has the same members as the Oasis entries of channelsThatAllowLogout. IsOasis reads it.
        /// </summary>
        private static readonly HashSet<int> oasis_channels = new HashSet<int>
        {
            ChannelConst.Oasis_ENAU,ChannelConst.Oasis_RU,ChannelConst.Oasis_TR,ChannelConst.Oasis_ESSA,ChannelConst.Oasis_PTSA,ChannelConst.Oasis_AE
        };
        //UI屏蔽队列，在充值中屏蔽其他充值的key记录于此
        private readonly UIWaitingLock uiWaitingLock = new UIWaitingLock(UIWaitingLock.Reason.CommitImmediate);

        /// <summary>
        /// Game order ids that RecvBillingNotify has confirmed. StartWaitOrderValidate checks this
        /// list, so a pay callback for an order already confirmed unlocks at once. Nothing in this
        /// class removes entries.
        /// </summary>
        private List<string> finishGameOrderIdList = new List<string>();
        /// <summary>
        /// The game order id now waiting for server confirmation. Empty means no wait, and
        /// CheckWaitPay and ExecuteCancleWaitPay drop the UI lock only in that case.
        /// </summary>
        private string waitValidateGameOrderId = string.Empty;
        /// <summary>
        /// Levels already reported by OnRoleLevelUp. A second level-up to the same level is sent
        /// only once, and this class never clears the list.
        /// </summary>
        private List<int> submitRoleLevels = new List<int>();

        /// <summary>
        /// Lowest local_sdk_version.sdkVersion that CheckSDKCompatibility accepts.
        /// </summary>
        private static int androidSdkVersion = 1;

        private bool waitSDKLogin = false;        //等待SDK登陆，渠道在没有登出的功能的情况下
        /// <summary>
        /// Time of the last sdkInterface.Login call. Login reads it to decide whether a repeat
        /// attempt should offer a restart.
        /// </summary>
        private long sdkLoginStartTime = 0;

        /// <summary>
        /// OnRoleCreateSuccess sets this and the next OnRoleLoginSuccess consumes it, so that login
        /// reports create-role info instead of plain login info.
        /// </summary>
        private bool createRole = false;

        public string ChannelName
        {
            get
            {
                // An id missing from channelMap yields "none", the same name as ChannelConst.None.
                // For example, a channel added to ChannelConst but not to the map reads as "none".
                if (channelMap.ContainsKey(sdkInfo.channel))
                {
                    return channelMap[sdkInfo.channel];
                }
                else
                {
                    return "none";
                }
            }
        }

        public void ShowGoogleAchivement()
        {
            if (!IsKorea()) return;

            // For this SDK type, Login_Success sets extra_2 from the login msg, and the ad-data
            // callbacks can also overwrite it. Only the exact text "7" sends the achievement
            // message; any other value shows a localized notice.
            if (SdkInfo.extra_2 == "7")
            {
                SendCustomMessage("google_achivement", "");
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.google.account.accquired"));
            }
        }

        public void OnAchivementUnlocked(string achivement)
        {
            if (!IsKorea()) return;

            sdkInterface.SubmitAchivement(achivement);
        }

        public void SetRemovePushEnabled(bool push_enabled)
        {
            if (!IsKorea()) return;

            // The flag is sent as the text "true" or "false", the same text GetRemotePushEnabled
            // compares the reply with.
            SendCustomMessage("set_push_enabled", push_enabled ? "true" : "false");
        }

        /// <summary>
        /// NOTE!!!: 这个Api在Android上会影响主线程、有ANR崩溃风险
        /// </summary>
        /// <returns></returns>
        public bool GetRemotePushEnabled()
        {
            if (!IsKorea()) return false;
            // Only an exact "true" reply counts as enabled. Empty or any other text reads as
            // false.
            return SendCustomMessage("get_push_enabled", "") == "true";
        }

        public void FlushRemotePush()
        {
            if (!IsKorea()) return;
            // Reads the native push setting and writes the same value back, so the SDK applies its
            // current state again. Each inner call repeats the SDK-type check.
            bool push_enabled = GetRemotePushEnabled();
            SetRemovePushEnabled(push_enabled);
        }

        public void OpenNaverCafe()
        {
            if (!IsKorea()) return;
            SendCustomMessage("navigate_to_naver", "");
        }

        public void OpenIgaworksPopupNotice()
        {
            if (!IsKorea()) return;
            // The argument picks which notice popup opens. Login_Success calls the "notice"
            // variant after every successful login.
            SendCustomMessage("show_notice", "notice");
        }

        public void OpenIgaworksPopupIngame()
        {
            if (!IsKorea()) return;
            SendCustomMessage("show_notice", "ingame");
        }

        public void OpenIgaworksPopupSales()
        {
            if (!IsKorea()) return;
            SendCustomMessage("show_notice", "sales");
        }

        public void ShowBBS()
        {
            // Unlike the popups above, these three messages are sent without any SDK-type or
            // channel check.
            SendCustomMessage("show_bbs", "");
        }

        public void ShowCustomerService()
        {
            SendCustomMessage("show_customer_service", "");
        }

        public void ShowPersonalCenter()
        {
            SendCustomMessage("show_personal_center", "");
        }

        public void OpenThirdPay(string payType)
        {
            LogMan.Log("OpenThirdPay, channel:{0}", sdkInfo.channel);
            // Only the Ralvilor_Viet channel opens third-party pay. The zero price, product id and
            // type go through PayCash, so the order id and amount built from them are zero-based.
            if (sdkInfo.channel != ChannelConst.Ralvilor_Viet)
                return;

            PayCash(0, 0, 0, "", "", payType);
        }

        /// <summary>
        /// Builds one flat JSON object with LitJson, pairing keys[i] with values[i] and writing
        /// every value as a string. values must be at least as long as keys. For example, keys
        /// {"payType"} and values {"PAY_GOOGLE"} give {"payType":"PAY_GOOGLE"}.
        /// </summary>
        private static string BuildJsonString(string[] keys, string[] values)
        {
            StringBuilder builder = new StringBuilder();
            JsonWriter writer = new JsonWriter(builder);

            writer.WriteObjectStart();
            for (int i = 0; i < keys.Length; ++i)
            {
                writer.WritePropertyName(keys[i]);
                writer.Write(values[i]);
            }
            writer.WriteObjectEnd();

            return builder.ToString();
        }

        /// <summary>
        /// Get 玩家的手机是否有登录过
        /// </summary>
        public bool LoginSuccessed
        {
            get { return loginsuccessed; }
        }
        
        /// <summary>
        /// Set to true at the end of Login_Success and back to false at the end of Logout_Success.
        /// </summary>
        private bool loginsuccessed = false;

        #region sdk

        /// <summary>
        /// Static so the static Init_Success and Init_Fail can write it. It stays Initing until one
        /// of them runs.
        /// </summary>
        private static SDKInitState sdkInitState = SDKInitState.Initing;
        private static readonly SDKExternInterface sdkInterface = new SDKExternInterface();

        /// <summary>
        /// Holds the channel, app id, SDK type, os, uid, token and extra_0 to extra_2. Static, so
        /// every instance method and the static init callbacks share one record.
        /// </summary>
        private static SDKInfo sdkInfo = new SDKInfo();

        public bool IsIwplay()
        {
            // Matches the plain Iwplay channel and its third-pay variant. IsRalletix simply
            // returns this.
            return sdkInfo != null && (sdkInfo.channel == ChannelConst.Iwplay || sdkInfo.channel == ChannelConst.Iwplay_Thirdpay);
        }

        /// <summary>
        /// Returns false when local_sdk_version is missing or its sdkVersion is below
        /// androidSdkVersion. With the value 1, version 0 fails and 1 or higher passes.
        /// UnityIsReady, CheckSDKInitState and both native pay calls use this check.
        /// </summary>
        public static bool CheckSDKCompatibility()
        {
            // #0_IOS_SDK_Material
            // !!!此处不要打印LogError
            // ios客户端初始化流程中需要检查sdk，此时登录界面还没有初始化，没有notice ui，打印logerr会导致Exception exit，
            if (InternalConfig.local_sdk_version == null) { LogMan.Log("local sdkVersion is null!"); return false; }
            if (InternalConfig.local_sdk_version.sdkVersion < androidSdkVersion) { LogMan.Log("local sdkVersion is low!"); return false; }
            return true;
        }

        public static void UnityIsReady(string mainGameObject)
        {
            // The native side gets the main GameObject name only when the version check passes;
            // otherwise no call is made.
            if (CheckSDKCompatibility()) sdkInterface.UnityIsReady(mainGameObject);
        }

        private string Os
        {
            get
            {
                // Platforms other than Android and iPhone report "windows". On iPhone the in-house
                // flag wins; otherwise the App Store flag picks official or jailbreak.
                if (PlatformInfo.Platform == Platform.Android)
                    return OS_ANDROID;

                if (PlatformInfo.Platform == Platform.iPhone)
                {
                    if (sdkInterface.IsInhouse)
                        return OS_IOS_INHOUSE;
                    else
                        return sdkInterface.IsAppStoreOfficial ? OS_IOS_OFFICIAL : OS_IOS_JAILBREAK;
                }

                return OS_WINDOWS;
            }
        }

        public SDKInfo SdkInfo
        {
            get { return sdkInfo; }
        }

        public SDKInitState InitState
        {
            get { return sdkInitState; }
            set { sdkInitState = value; }
        }

        public override void OnInit()
        {
            // Os is read once here, so later changes to the native flags do not reach sdkInfo.os.
            sdkInfo.os = Os;

            // Initialize Svn State
            if (PlatformInfo.IsStandalone)
            {
                // Standalone builds need the svn state. A null result logs an error and quits the
                // application.
                SvnState state = PlatformInfo.QueryEditorSvnState;
                if (state == null)
                {
                    LogMan.Error("请重新安装 svn 并且勾选 command line tools.");
                    Application.Quit();
                }
                else
                {
                    LogMan.Log("Svn State: " + state.svninfo);
                }
            }

            // 添加处理服务器支付专属返回数据的后台任务BGTaskBilling
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskBilling>.CreateInstance());
            // These two background tasks carry server billing notices to RecvBillingNotify and
            // role-info syncs to RecvBillingRoleInfoNotify, through the callbacks assigned just
            // below.
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskBillingRoleInfoSync>.CreateInstance());

            // 设置消息处理BGTaskBilling、BGTaskBillingRoleInfoSync的回调
            BackgroundSingletonTask<BGTaskBilling>.Instance.OnBillingNotifyRecv =
                new Action<BillingNotify>(RecvBillingNotify);

            BackgroundSingletonTask<BGTaskBillingRoleInfoSync>.Instance.OnBillingRoleInfoNotify =
                new Action<BillingRoleInfoSync>(RecvBillingRoleInfoNotify);

            // Login failures and server-side logouts both go through CheckTokenInvalid, so a
            // rejected token clears the cached uid and token.
            Bean<SyncLayer>.Instance.OnUserLoginFailed += OnUserLoginFailed;
            Bean<SyncLayer>.Instance.OnUserLogout += OnUserLogout;

            // The handlers below pass role and VIP events on to the native SDK. This class never
            // removes these subscriptions.
            Bean<UserMan>.Instance.OnRoleCreateSuccess += OnRoleCreateSuccess;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLoginSuccess;
            Bean<UserMan>.Instance.OnRoleDeleteSuccess += OnRoleDeleted;
            Bean<RoleMan>.Instance.OnRoleLevelUp += OnRoleLevelUp;
            Bean<UserMan>.Instance.onRoleRenameReturn += OnRoleRenameReturn;
            Bean<VIPMan>.Instance.OnVIPLevelChanged += OnVipLevelChanged;
            LogMan.Log("SDKMan init success!!");

            // If the native SDK already reports a successful init, Init_Success fills channel, app
            // id and SDK type here without a call to Init.
            CheckSDKInitState();
        }

        public void downloadApkAndInstall(string url)
        {
            sdkInterface.downloadApkAndInstall(url);
        }

        public void openUrl(string url)
        {
            // Opens the URL through Unity directly, not through the SDK interface.
            Application.OpenURL(url);
        }

        public bool AllowLogout()
        {
            return channelsThatAllowLogout.Contains(sdkInfo.channel);
        }

        public bool IsRalviLor()
        {
            return ralvilor_channels.Contains(sdkInfo.channel);
        }

        /// <summary>
        /// The publisher's own channels: SyncLayer names the third-pay channel 1006 (Iwplay_Thirdpay,
        /// sent as 1001, Iwplay) ralletix's, so these are the two Iwplay channels.
        /// </summary>
        public bool IsRalletix()
        {
            return IsIwplay();
        }

        public bool IsOasis()
        {
            return oasis_channels.Contains(sdkInfo.channel);
        }

        public bool IsViet()
        {
            return sdkInfo.channel == ChannelConst.Ralvilor_Viet;
        }

        public bool IsKorea()
        {
            // Unlike the checks around it, this one tests the SDK type, not the channel id.
            return sdkInfo.sdkType == SDKType.Type_Feiliu;
        }

        public bool IsOversea()
        {
            // Any channel id of 1000 or more counts as overseas. For example, 999 returns false
            // and 1000 returns true.
            return sdkInfo.channel >= 1000;
        }

        public void CheckSDKInitState()
        {
            if (CheckSDKCompatibility() && sdkInterface.InitIsSuccess())
            {
                Init_Success();
            }
        }

        public void Init()
        {
            // Runs only on mobile and only when init has not yet succeeded. It resets the state to
            // Initing, and the result is recorded when Init_Success or Init_Fail is called.
            if (!PlatformInfo.IsMobile)
                return;

            if (sdkInitState == SDKInitState.Success)
                return;

            sdkInitState = SDKInitState.Initing;
            sdkInterface.InitSDK();
        }

        public static void Init_Success()
        {
            LogMan.Log("SDK init success!!");

            sdkInitState = SDKInitState.Success;

            // The native int is cast straight to SDKType. No-SDK builds force the channel to 0
            // whatever the native side reports.
            sdkInfo.sdkType = (SDKType)sdkInterface.GetSDKType();
            sdkInfo.appId = sdkInterface.GetAppID();
            sdkInfo.channel = PlatformInfo.IsNosdk ? 0 : sdkInterface.GetChannelID();
            LogMan.Log("Channel: " + sdkInfo.channel);
        }

        public static void Init_Fail(string msg)
        {
            // Records the failure only. Init can run again, because the state is no longer
            // Success.
            sdkInitState = SDKInitState.Fail;

            LogMan.Log("SDK init failed: {0}", msg);
        }
        
        public bool CheckNeedLogin()
        {
            bool needLogin = false;
            // UC needs only a token, other channels need both uid and token, and ChannelConst.None
            // never needs login. For example, uid "u1" with an empty token returns true on every
            // channel except None.
            switch (sdkInfo.channel)
            {
                case ChannelConst.None:     // None SDK    传null过去
                    break;
                case ChannelConst.Uc:
                    needLogin = string.IsNullOrEmpty(sdkInfo.token);
                    break;
                default:       // 如果没有登录成功则需要登录
                    needLogin = string.IsNullOrEmpty(sdkInfo.uid) || string.IsNullOrEmpty(sdkInfo.token);
                    break;
            }
            LogMan.Info("CheckNeedLogin:{0}", needLogin);
            return needLogin;     // null sdk have not login 
        }


        //LOGIN system 
        public void Login()
        {
            // Does nothing off mobile or before SDK init has succeeded.
            if (PlatformInfo.IsMobile && sdkInitState == SDKInitState.Success)
            {
                LogMan.StackDebugLog("SDKMan.Login, waitSDKLogin:{0}", waitSDKLogin);

                // While an earlier SDK login is unanswered, a repeat call within
                // LOGIN_INTERVAL_TIME does nothing. A later one offers only an app restart.
                if(waitSDKLogin)
                {
                    if(Bean<TimeMan>.Instance.Now - sdkLoginStartTime > LOGIN_INTERVAL_TIME)
                    {
                        Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L("ui.sdk.text.login.exception"), Locale.L("ui.sdk.text.ok"), RestartApp);
                    }
                }
                else
                {
                    // Channels that allow logout keep waitSDKLogin false, so each call reaches the
                    // SDK. On other channels the flag blocks repeat calls until a login callback
                    // clears it.
                    sdkInterface.Login();

                    // 在不支持显示登陆界面的渠道上，无callback不请求新的接口
                    if (!AllowLogout())
                        waitSDKLogin = true;

                    sdkLoginStartTime = Bean<TimeMan>.Instance.Now;
                }
            }
        }

        public void Login_Success(string userId, string token, string password, string msg, bool isThirdPay)
        {
            // Success, failure and cancel all clear the wait flag, so Login can call the SDK
            // again.
            waitSDKLogin = false;

            string realUserId = userId;
            {
                LogMan.Log("SDK login userId: {0}, msg {1}, isThirdPay:{2}", userId, msg, isThirdPay);

                // 登录用户异常
                if (!sdkInfo.uid.IsNullOrEmpty() || !sdkInfo.token.IsNullOrEmpty())
                {
                    if (sdkInfo.uid != realUserId || sdkInfo.token != token)
                    {
                        LogMan.Log("SDK登陆信息不一致，强制logout");
                        Bean<TimeMan>.Instance.AddWaitTimeAction(0.01f, Logout, true);
                        return;
                    }
                }

                sdkInfo.uid = realUserId;
                sdkInfo.token = token;

                // For Ralvilor and Feiliu, extra_0 and extra_1 carry the password and the token to the
                // server.
                if (sdkInfo.sdkType == SDKType.Type_Ralvilor || sdkInfo.sdkType == SDKType.Type_Feiliu)
                {
                    sdkInfo.extra_0 = password;
                    sdkInfo.extra_1 = token;
                }

                // iwplay
                if (IsIwplay())
                {
                    // These assignments replace the extra values set above. extra_0 becomes the
                    // token. extra_1 is "1" on iPhone, "2" on Android, or "3" for Android
                    // third-pay; other platforms keep the old extra_1.
                    sdkInfo.extra_0 = sdkInfo.token;

                    if (PlatformInfo.Platform == Platform.iPhone)
                        sdkInfo.extra_1 = "1"; // os = ios

                    else if(PlatformInfo.Platform == Platform.Android)
                        sdkInfo.extra_1 = isThirdPay ? "3" : "2"; // os = android

                    // platform??启动游戏前调用_platform=0登录前，_platform=1登录后_platform=2充值 渠道更改： 现在厂商修改为没有平台概念的操作。platform我都统统传1。
                    sdkInfo.extra_2 = "1";

                    // ADID需求
                    Bean<SDKMan>.Instance.GetAdData();
                }

                if (sdkInfo.sdkType == SDKType.Type_Feiliu)
                {
                    // ShowGoogleAchivement later tests this stored login type for "7".
                    sdkInfo.extra_2 = msg;  // login type
                }
            }
                // Listeners run before loginsuccessed becomes true, so during their call
                // LoginSuccessed still reads false.
                if (onLoginSuccess != null)
            {
                onLoginSuccess();
            }

            loginsuccessed = true;

            if (IsKorea())
            {
                FFAdjustHelper.TrackEvent("login_success");
            }

            // Opens the notice popup only for the Korea SDK type; otherwise the call returns at
            // once.
            OpenIgaworksPopupNotice();

            if (GetQuickActionType() >= 0)
                Bean<EnterMan>.Instance.DoAutoLogin(); // 带启动参数打开游戏
        }

        public void Login_Fail(string msg)
        {
            waitSDKLogin = false;

            // The retry button calls Login again. The call goes straight to the SDK, because the
            // wait flag has just been cleared.
            Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L("ui.sdk.text.login.failed"), Locale.L("ui.sdk.text.retry"), () => { Login(); });

            LogMan.Log("SDK login failed: {0}", msg);
        }

        public void Login_Canceled()
        {
            waitSDKLogin = false;

            LogMan.Log("SDK login canceled");
        }

        public void Logout()
        {
            // Skipped off mobile or when there is no channel. A held pay lock is released first so
            // the UI is not left blocked. The uid and token are cleared only later, when
            // Logout_Success is called.
            if (PlatformInfo.IsMobile && sdkInfo.channel != ChannelConst.None)
            {
                if (uiWaitingLock.Locked)
                {
                    uiWaitingLock.Unlock();
                }

                sdkInterface.Logout();
                LogMan.Info("SDKMan.Logout, sdkInfo.channel:{0}", sdkInfo.channel);
            }
        }

        public void Logout_Success()
        {
            LogMan.Log("SDK logout success");

            // With uid and token cleared, CheckNeedLogin returns true again.
            sdkInfo.uid = "";
            sdkInfo.token = "";

            // 不然发logout消息
            if (Bean<SyncLayer>.Instance.GetState() != CALTAVIA.Net.SyncLayer.State.Type.Closed)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.01f, ExecuteLogout, true);
            }

            // Listeners run while LoginSuccessed still reads true; the flag is cleared after them.
            if (onLogoutSuccess != null) onLogoutSuccess();

            loginsuccessed = false;
        }

        public void ExecuteLogout()
        {
            Bean<SyncLayer>.Instance.UserLogout();
        }

        private void OnRoleCreateSuccess(long roleid)
        {
            createRole = true;
            if(IsKorea())
            {
                FFAdjustHelper.TrackEvent("create_role");
            }
        }

        private void OnRoleLoginSuccess(NetRoleData income)
        {
            if (PlatformInfo.IsMobile && sdkInfo.channel != ChannelConst.None)
            {
                // After a role creation only the create-role info is sent, and the flag resets so
                // the next role login reports login info.
                if (createRole)
                {
                    createRole = false;

                    sdkInterface.SubmitCreateRoleInfo(GetRoleInfo());

                    // pps渠道不仅仅提交创建角色的日志还需要提交进入角色日志
                    if (ChannelConst.Pps == sdkInfo.channel)
                    {
                        sdkInterface.SubmitLoginInfo(GetRoleInfo());
                    }
                }
                else
                {
                    sdkInterface.SubmitLoginInfo(GetRoleInfo());
                }
            }
        }

        private void OnRoleDeleted(long userid)
        {
            // Role deletion is treated as a finished SDK logout. uid and token are cleared and an
            // open server session is closed, but the native Logout is never called.
            Logout_Success();
        }

        private void OnUserLoginFailed(RejectReason reason)
        {
            CheckTokenInvalid(reason);
        }

        /// <summary>
        /// 登录成功进入游戏以后，端开掉线
        /// </summary>
        /// <param name="reason"></param>
        private void OnUserLogout(RejectReason reason)
        {
            // After the token check, all animations are stopped before the game state machine
            // receives the UserLogout event.
            CheckTokenInvalid(reason);

            // 杀掉所有动画
            AnimManager.Instance.KillAllAnims();

            Singleton<CALTAVIA.Game.Game>.Instance.FSM.Input(new GameEvent(GameEventType.UserLogout));

            ResetQuickActionType();
        }

        private void CheckTokenInvalid(RejectReason reason)
        {
            // Only a retcode rejection carrying ERR_INVALID_TOKEN clears the cache. Any other
            // reason keeps uid and token, so CheckNeedLogin still sees a logged-in user.
            if (reason.reason == FFResult.RejectByRetcode && reason.retcode == (int)ErrorCodes.ERR_INVALID_TOKEN)
            {
                // token失效，清空缓存
                sdkInfo.uid = "";
                sdkInfo.token = "";
            }
        }

        private void OnRoleLevelUp(RoleLevelUpInfo levelUpInfo)
        {
            LogMan.Log("OnRoleLevelUp, sdkInfo.channel:{0}, " +                     
                "oldLv:{1} newLv:{2} " +
                "roleInfo:{3} " +
                "submitRoleLevels.Contains(levelUpInfo.newLevel):{4}",
                sdkInfo.channel,
                levelUpInfo.oldLevel, levelUpInfo.newLevel,
                GetRoleInfo(),
                submitRoleLevels.Contains(levelUpInfo.newLevel));

            // For example, level-ups to 5, then 6, then 6 again submit two changes; the second 6
            // is skipped. Each level is recorded before the submit call.
            if (PlatformInfo.IsMobile && sdkInfo.channel != ChannelConst.None)
            {
                // 检查是否已经提交过该等级的升级消息
                if (!submitRoleLevels.Contains(levelUpInfo.newLevel))
                {
                    submitRoleLevels.Add(levelUpInfo.newLevel);
                    sdkInterface.SubmitRoleLevelChange(GetRoleInfo(), levelUpInfo.oldLevel, levelUpInfo.newLevel);
                }
            }
        }

        private void OnRoleRenameReturn(bool success, string newName)
        {
            // Failed renames, and renames on every channel except Laohu, send nothing.
            if (success)
            {
                if (sdkInfo.channel == ChannelConst.Laohu)
                {
                    // 改名需要重新提交角色信息
                    sdkInterface.SubmitLoginInfo(GetRoleInfo());
                }
            }
        }

        public void Logout_Fail(string msg)
        {
            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.sdk.text.logout.failed"));
            LogMan.Log("SDK logout fail: {0}", msg);
        }

        /// <summary>
        /// A single reusable order record. PayCash overwrites its fields for each purchase, and the
        /// pay callbacks and SendBillingToServer all read this same instance.
        /// </summary>
        public class PayOrder
        {
            public float price;
            public int prdId;
            public int type;
            public string product;
            public string productDesc;
            public string payType;
            public int serverId;
            public string serial;

            /// <summary>
            /// Ralvilor channels send the price rounded to a whole unit, and all others send
            /// hundredths. Example: price 4.99 gives 5 for Ralvilor and 499 otherwise.
            /// </summary>
            public int Amount
            {
                get
                {
                    if (Bean<SDKMan>.Instance.IsRalviLor())
                    {
                        return Mathf.RoundToInt(price);
                    }
                    else
                        return Mathf.RoundToInt(price * 100);
                }
            }

            /// <summary>
            /// Built on first read as roleId_type_prdId_now and then kept in serial until PayCash
            /// resets it to null. For example, role 42, type 1 and product 7 at time 1000 give
            /// "42_1_7_1000". RecvBillingNotify splits this on '_', expects four parts and reads
            /// the type from the second.
            /// </summary>
            public string GameOrderId
            {
                get
                {
                    if (string.IsNullOrEmpty(serial))
                    {
                        serial = Bean<RoleMan>.Instance.RoleId + "_" + type + "_"
                            + prdId + "_" + Bean<TimeMan>.Instance.Now;
                    }

                    return serial;
                }
            }

            public override string ToString()
            {
                // Reading GameOrderId here creates the serial if it is missing, so logging an
                // order fixes its id.
                return string.Format("PayOrder:<prdId:{0}, prdName:{1}, prdDesc:{2}, prdType:{3}, prdPrice:{4}, serverId:{5}, orderId:{6}, extra:{7}>"
                    , prdId, product, productDesc, type, price, serverId, GameOrderId, extra);
            }

            /// <summary>
            /// JSON sent with each billing call. It holds payType, the product id as text and the
            /// diamond total as text, for example
            /// {"payType":"PAY_GOOGLE","orginalProId":"7","totalDiamonds":"60"}. The total is
            /// recomputed on every read.
            /// </summary>
            public string extra
            {
                get
                {
                    return SDKMan.BuildJsonString(
                    new string[] { "payType", "orginalProId", "totalDiamonds" },
                    new string[] { this.payType, prdId + "", "" + GetTotalDiamonds() });
                }
            }

            /// <summary>
            /// Diamond total reported in extra. It is the cash amount from the chargecommidties
            /// config for prdId, plus a bonus picked from extraAmount by the value of times.
            /// </summary>
            private int GetTotalDiamonds()
            {
                var role = Bean<RoleMan>.Instance.GetRole();
                int times = 0;
                if (!role.chargeGoodsBoughtTimesMap.TryGetValue(prdId, out times)
                    || role.chargeGiftBoughtTimesMap.TryGetValue(prdId, out times))
                {
                    return 0;
                }
                else
                {
                    var config = Config.chargecommidties[prdId];
                    int[] extraDiamondArr = config.extraAmount;
                    // A times value below the array length picks that bonus; otherwise the last
                    // bonus is used, or none if the array is empty. For example, cashAmount 60
                    // with extraAmount {60,10} gives 120 for times 0 and 70 for times 5.
                    if (times < extraDiamondArr.Length)
                    {
                        return config.cashAmount + extraDiamondArr[times];
                    }
                    else
                        return config.cashAmount + (extraDiamondArr.Length == 0 ? 0 : extraDiamondArr[extraDiamondArr.Length - 1]);
                }
            }
        }

        /// <summary>
        /// Null until the first PayCash, which creates it once and reuses it from then on.
        /// </summary>
        public PayOrder payOrder = null;

        /// <summary>
        /// Called by Login_Success, Logout_Success and On3DTouchCommand when set.
        /// </summary>
        public FFAction onLoginSuccess;
        public FFAction onLogoutSuccess;
        public FFAction on3DTouchCommand;

        /// <summary>
        /// Called from PayFinish only for TimeLimitedCharge, and only when that type's ChargeMan
        /// handler is set.
        /// </summary>
        public FFAction OnPayFinished;

        // NOTE: only Android: Extras(e.g. SDK_Type@UCSDK_Type_8_17, SDK_SDKVersion@2.3.8)  
        public void PayCash(float price, int prdId, int type, string product, string productDesc, string payType = "PAY_GOOGLE")
        {
            // Does nothing off mobile or when there is no channel.
            if (!PlatformInfo.IsMobile || sdkInfo.channel == ChannelConst.None)
                return;

            //在禁止地区禁止充值
            if(Bean<EnterMan>.Instance.isChargeForbidden())
            {
                // Shows a localized warning that names the channel through the key
                // sdk_name_<channel>; for example, channel 12 uses "sdk_name_12". It returns
                // before the UI is locked.
                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat("sdk_name_{0}", SdkInfo.channel);
                var nameStr = sb.ToString();
                ObjectPool<StringBuilder>.Dealloc(sb);
                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("sdk_forbidden_warning", Locale.L(nameStr)));
                return;
            }

            // Drops any pending cancel from CheckWaitPay, so it cannot unlock the UI during this
            // new purchase.
            Bean<TimeMan>.Instance.RemoveWaitTimeAction(ExecuteCancleWaitPay);

            // 锁住UI系统
            uiWaitingLock.Lock();

            if (payOrder == null)
            {
                payOrder = new PayOrder();
            }

            payOrder.price = price;
            payOrder.prdId = prdId;
            payOrder.type = type;
            payOrder.product = product;
            payOrder.productDesc = productDesc;
            payOrder.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
            payOrder.payType = payType;
            payOrder.serial = null; // 重置serial，重新生成(when generate GameOrderId)

            // UC first asks the server for an encrypted uid and cipher, and the native pay call
            // happens in RecvBillingUcEncryption. Other channels pay at once with empty strings
            // for those two values. The UC amount is the price with two decimals; for example,
            // 4.99 gives "4.99".
            if (sdkInfo.channel == ChannelConst.Uc && CheckSDKCompatibility())
            {
                var selectserver = Bean<ServerMan>.Instance.GetSelectedServer();
                var role = Bean<RoleMan>.Instance.GetRole();

                {
                    TaskBillingUcEncryption task = new TaskBillingUcEncryption(
                        roleId: role.id.ToString(),
                        roleName: role.name,
                        grade: role.level.ToString(),
                        serverId: selectserver.serverid.ToString(),
                        amount: payOrder.price.ToString("F2"),
                        notifyUrl: "",
                        callbackInfo: null,
                        cpOrderId: payOrder.GameOrderId);

                    NetCommitTaskTools.CommitTask<TaskBillingUcEncryption>(task, RecvBillingUcEncryption);
                }
            }
            else
            {
                sdkInterface.Pay(sdkInfo.channel, payOrder, GetRoleInfo(), "", "", CheckSDKCompatibility());
            }
        }

        public void RecvBillingUcEncryption(NetworkTask t)
        {
            // A null result becomes Pay_Fail. That unlocks the UI and sends a billing record using
            // the game order id as the SDK order id.
            var ret = NetCommitTaskTools.Recv<TaskBillingUcEncryption, TaskBillingUcEncryption.Result>(t);
            if (ret == null)
            {
                // 加密失败
                Pay_Fail(payOrder.GameOrderId, "uc encryption failed");
            }
            else
            {
                sdkInterface.Pay(sdkInfo.channel, payOrder, GetRoleInfo(), ret.uid, ret.cipher, CheckSDKCompatibility());
            }
        }

        private void RecvBillingRoleInfoNotify(BillingRoleInfoSync t)
        {
            LogMan.Log("SDK收到BillingRoleInfoSync：同步数据 {0}", t.billingRoleInfo.ToString());
            Bean<ChargeMan>.Instance.SyncBoughtDataForSimpleSync(t.billingRoleInfo);
            LogMan.Log("SDK收到BillingRoleInfoSync，处理完成！");
        }

        /// <summary>
        /// 服务器对于这次发送的订单"支付通知"
        /// NOTE：用于处理平台支持同步提供给服务器的订单校验后的数据结果
        /// </summary>
        /// <param name="t"></param>
        private void RecvBillingNotify(BillingNotify t)
        {
            LogMan.Log("收到服务器的支付通知，开始处理！info: " + t);

            // 这里订单必定是对应上的
            string orderId = t.appOrder;
            // An appOrder already in finishGameOrderIdList is skipped here, so a repeated notice
            // does not sync bought data or fire pay-finish a second time.
            if (!finishGameOrderIdList.Contains(orderId))
            {
                // 订单校验已经完成
                OrderValidateFinish(orderId);

                LogMan.Log("SDK支付成功：同步数据 {0}", t.billingRoleInfo.ToString());
                Bean<ChargeMan>.Instance.SyncBoughtData(t.billingRoleInfo);

                // 发送通知支付成功后显示充值UI
                string[] split = t.appOrder.Split('_');
                // appOrder is a GameOrderId, and its second part selects the BuyType. For example,
                // "42_3_7_1000" calls PayFinish with type 3 and success true. Ids with a different
                // number of parts, or a non-numeric type, skip this call.
                if (split.Length == 4)
                {
                    int type = 0;
                    if (int.TryParse(split[1], out type))
                    {
                        PayFinish((ChargeMan.BuyType)type, true);
                    }
                }
                // Runs for every newly confirmed order, whether or not the id parsed.
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CHARGE,
                    0,
                    1);
            }
            if(IsKorea())
            {
                // Revenue is tracked only for product ids in this fixed set. It uses
                // payOrder.prdId, the order last started by PayCash, and runs outside the
                // repeated-notice check above.
                var iapSet = new HashSet<int>()
                {
                    1011, 1012, 1013, 1014, 1015, 1016,
                    2011, 2012, 2013, 2014,
                    3001, 3002, 3003, 3004, 3005, 3006,
                    6001, 6002, 6003, 6004, 6005,
                    6501, 6506, 6502, 6507, 6503, 6508, 6504, 6509, 6505, 6510,
                    7001, 7002, 7003, 7004, 7005, 7006, 7007, 7008, 7009, 7010, 7011, 7012
                };

                if (iapSet.Contains(payOrder.prdId))
                    FFAdjustHelper.TrackRevenueEvent("pid" + payOrder.prdId, t.amount);
            }
            
            LogMan.Log("收到服务器的支付通知，处理完成！");
        }

        /// <summary>
        /// native端回调函数Pay_Success(amount, currency, orderId, msg)
        /// </summary>
        /// <param name="orderId"></param>
        public void Pay_Success(string orderId, string msg)
        {
            LogMan.Log("Pay success: orderId={0} msg={1}", orderId, msg);

            // Takes the lock again if something released it after PayCash, so it stays held until
            // validation ends.
            if (!uiWaitingLock.Locked)
            {
                uiWaitingLock.Lock();
            }

            // Waits on the game order id, not the SDK's orderId. The timeout starts only if the
            // server has not already confirmed that order.
            StartWaitOrderValidate(payOrder.GameOrderId);

            // 服务器验证订单,发送验证消息给服务器
            SendBillingToServer(orderId);
        }

        /// <summary>
        /// native端回调函数Pay_Fail(orderId, msg)
        /// </summary>
        /// <param name="orderId"></param>
        public void Pay_Fail(string orderId, string msg)
        {
            LogMan.Log("Pay fail: orderId={0} msg={1}", orderId, msg);


            // Failure, cancel and ordered results all unlock at once and report false to the
            // ChargeMan listener for the order's type. They still send the billing record, so the
            // server receives the outcome.
            uiWaitingLock.Unlock();

            // payOrder.type is cast straight to BuyType; a value with no matching case does
            // nothing in PayFinish.
            PayFinish((ChargeMan.BuyType)payOrder.type, false);

            SendBillingToServer(orderId);
        }

        /// <summary>
        /// native端回调函数Pay_Canceled(orderId, msg)
        /// 
        /// NOTE: Android only Ucsdk
        /// </summary>
        /// <param name="orderId"></param>
        public void Pay_Canceled(string orderId, string msg)
        {
            LogMan.Log("Pay cancel: orderId={0} msg={1}", orderId, msg);

            uiWaitingLock.Unlock();

            PayFinish((ChargeMan.BuyType)payOrder.type, false);

            SendBillingToServer(orderId);
        }

        /// <summary>
        /// native端回调函数Pay_Ordered(orderId, msg)
        /// </summary>
        /// <param name="orderId"></param>
        public void Pay_Ordered(string orderId, string msg)
        {
            LogMan.Log("Pay ordered: orderId={0} msg={1}", orderId, msg);
            // Ordered is handled like a failure on the client, and no validation wait starts.
            uiWaitingLock.Unlock();

            PayFinish((ChargeMan.BuyType)payOrder.type, false);

            SendBillingToServer(orderId);
        }

        public void PayFinish(ChargeMan.BuyType type, bool success)
        {
            // Passes the result to the ChargeMan callback for the buy type. Unset callbacks, and
            // types with no case, do nothing.
            if (null != Bean<ChargeMan>.Instance)
            {
                switch (type)
                {
                    case ChargeMan.BuyType.Good:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayGoodFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayGoodFinish(success);
                            }
                            break;
                        }
                    case ChargeMan.BuyType.MonthCard:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayMonthCardFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayMonthCardFinish(success);
                            }
                            break;
                        }
                    case ChargeMan.BuyType.GiftBag:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayGiftBagFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayGiftBagFinish(success);
                            }

                            // GiftBag also calls a second, debug callback after the main one.
                            if (Bean<ChargeMan>.Instance.OnPayGiftBagFinishDebug != null)
                            {
                                LogMan.Log("execute ChargeMan.Instance.OnPayGiftBagFinishDebug");
                                Bean<ChargeMan>.Instance.OnPayGiftBagFinishDebug(success);
                            }
                            break;
                        }
                    case ChargeMan.BuyType.Promotion:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayPromotionFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayPromotionFinish(success);
                            }
                            break;
                        }
                    case ChargeMan.BuyType.LuHanFeatrue:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayLuHanFeatrueFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayLuHanFeatrueFinish(success);
                            }
                            break;
                        }
                    case ChargeMan.BuyType.Subscribe:
                        {
                            if (Bean<ChargeMan>.Instance.OnPaySubcribeFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPaySubcribeFinish(success);
                            }
                            break;
                        }
                    case ChargeMan.BuyType.TimeLimitedCharge:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayTimeLimitedChargeFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayTimeLimitedChargeFinish(success);

                                // Send Emaile
                                if (OnPayFinished != null)
                                    OnPayFinished();
                            }
                            break;

                        }
                    case ChargeMan.BuyType.FortuneLoginGift:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayLoginGiftFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayLoginGiftFinish(success);
                            }
                        }
                        break;
                    case ChargeMan.BuyType.DailyTaskGift:
                        {
                            if (Bean<ChargeMan>.Instance.OnPayDailyGiftFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPayDailyGiftFinish(success);
                            }
                        }
                        break;
                    case ChargeMan.BuyType.SurpriseShopBuy:
                        {
                            if (Bean<ChargeMan>.Instance.OnPaySurpriseShopFinish != null)
                            {
                                Bean<ChargeMan>.Instance.OnPaySurpriseShopFinish(success);
                            }
                        }
                        break;
                }
            }
        }
        #endregion


        /// <summary>
        /// check订单校验遮罩是为了处理sdk返回，服务器没返回，用户退出游戏导致的卡死现象
        /// </summary>
        public void CheckWaitPay()
        {
            // Acts only when the UI is locked and no order is awaiting validation. The unlock
            // waits 0.2 and is checked again in ExecuteCancleWaitPay, and PayCash removes this
            // pending action when a new purchase starts.
            if (uiWaitingLock.Locked && string.IsNullOrEmpty(waitValidateGameOrderId))
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, ExecuteCancleWaitPay);
            }
        }

        public void ExecuteCancleWaitPay()
        {
            // Checked again because Pay_Success may have started a validation wait during the
            // delay.
            if (uiWaitingLock.Locked && string.IsNullOrEmpty(waitValidateGameOrderId))
            {
                LogMan.Log("ExecuteCancleWaitPay");
                uiWaitingLock.Unlock();
            }
        }

        public int GetQuickActionType()
        {
            return -1;
        }

        public void ResetQuickActionType()
        {
        }

        public string GetChannelName()
        {
            // Asks the native SDK directly, unlike ChannelName, which maps sdkInfo.channel through
            // channelMap.
            return sdkInterface.GetChannelName();
        }

        public void ShowRoleInfo(string serverIdStr, string roleIdStr)
        {
            // 数据转换
            int serverId = int.Parse(serverIdStr);
            long roleId = long.Parse(roleIdStr);

            // 显示玩家信息
            RemotePlayerTool.ShowInfo(roleId, serverId, CALTAVIA.CmdID.CmdSimplePlayerInfo);
        }

        public void Share(string channel, string content, string imagePath, string shareLinkUrl)
        {
            sdkInterface.Share(channel, content, imagePath, shareLinkUrl);
        }

        public void OnShareComplete(string sharePlatform, ResponseState shareState)
        {
            try
            {
                // The platform name is matched to PlatformType without regard to case. An unknown
                // or empty name throws and is logged, and ShareMan is not told.
                var shareChannel = (PlatformType)Enum.Parse(typeof(PlatformType), sharePlatform, true);
                Bean<ShareMan>.Instance.OnShareComplete(0, shareState, shareChannel, null);
            }
            catch (Exception ex)
            {
                LogMan.Error("Exception in ShareImageSuccess channel {0}, message {1}", string.IsNullOrEmpty(sharePlatform) ? "empty" : sharePlatform, ex.Message);
            }
        }


        public void GetAdData()
        {
            // native端调onGetAdDataSuccessIOS(adid, area,channel, code, device_id, errorInfo, expire, message, os, platform, shouldCache,source)
            // 或者调onGetAdDataFailedIOS(errorInfo)
            LogMan.Log("iwplay GetAdData called");
            // Login_Success calls this for the Iwplay channels. The results arrive through the
            // OnGetAdData methods below.
            sdkInterface.GetAdData();
        }

        // NOTE:  not only once
        public void OnGetAdDataSuccessIOS(string adid, string area, string channel, string code,
            string device_id, string errorInfo, string expire, string message,
            string os, string platform, string shouldCache, string source)
        {
            LogMan.Log("OnGetAdDataSuccessIOS, adid:{0}, area:{1}, channel:{2}, code:{3}, device_id:{4}, errorInfo:{5}, expire:{6}, message:{7}, os:{8}, platform:{9}, shouldCache:{10}, source:{11}",
                adid, area, channel, code, device_id, errorInfo, expire, message, os, platform, shouldCache, source);

            // SDKInfo信息改一下

            sdkInfo.extra_0 = adid;
            // A success overwrites the extra_0 to extra_2 values that Login_Success set for
            // Iwplay. adid, os and platform replace the token, the platform code and "1". This can
            // happen more than once.
            sdkInfo.extra_1 = os;
            sdkInfo.extra_2 = platform;
        }

        public void OnGetAdDataFailedIOS(string errorInfo)
        {
            // A failure only logs, so the login values in extra_0 to extra_2 stay.
            LogMan.Log("OnGetAdDataFailedIOS, errorInfo:{0}", errorInfo);
        }

        public void OnGetAdDataSuccessAndroid(string adid, string area, string channel, string os, string platform, string source)
        {
            LogMan.Log("OnGetAdDataSuccessAndroid, adid:{0}, area:{1}, channel:{2}, os:{3}, platform:{4}, source:{5}",
                adid, area, channel, os, platform, source);

            sdkInfo.extra_0 = adid;
            sdkInfo.extra_1 = os;
            // Same replacement as the iOS success handler, from the Android parameters.
            sdkInfo.extra_2 = platform;
        }

        public void OnGetAdDataFailedAndroid(string code, string adid, string os, string platform)
        {
            LogMan.Log("OnGetAdDataFailedAndroid, code:{0}, adid:{1}, os:{2}, platform:{3}", code, adid, os, platform);
        }

        private void SendBillingToServer(string sdkOrderId)
        {
            LogMan.Log("SendBillingToServer:<channel:{0}, uid:{1}, serverID:{2}, appID:{4}, gameOrderId:{5}, sdkOrderId:{6}, amount:{7}, extra:{8}>",
                sdkInfo.channel, sdkInfo.uid, payOrder.serverId, 0, sdkInfo.appId, payOrder.GameOrderId, sdkOrderId, payOrder.Amount, payOrder.extra);
            // Every pay outcome sends through here using the shared payOrder. GameOrderId and
            // extra are computed on read, so extra carries the diamond total as it is at send
            // time.
            BackgroundSingletonTask<BGTaskBilling>.Instance.SendBilling(sdkInfo.channel, sdkInfo.uid, payOrder.serverId,
                sdkInfo.appId, payOrder.GameOrderId, sdkOrderId, payOrder.Amount, payOrder.extra);
        }

        /// <summary>
        /// RoleInfo 如下规则构成：
        ///	serverId;serverName;roleId;roleName;roleLevel;roleVIP;gresCount;guildName;createTime
        /// 以;分隔,(是RoleInfo的数据拼接而成)
        ///RoleInfo::	int serverId;
        ///			string serverName;
        ///			long roleId;
        ///			string roleName;
        ///			int roleLevel;
        ///			int roleVIP;
        ///			int gresCount;
        ///			string guildName;
        ///			long createTime;
        /// </summary>
        /// <returns></returns>
        public string GetRoleInfo(int lv = 0, int vipLv = 0)  // Dirty Code
        {
            // A missing server, role or faction gives 0 or an empty field, so every field is still
            // present. lv and vipLv of 0 mean the role's own level and VIP are used. For example,
            // server 3 "S3", role 42 "Hero" at level 10, VIP 2 and cash 500, with no faction and
            // created at 1600, gives "3;S3;42;Hero;10;2;500;;1600".
            var serverinfo = Bean<ServerMan>.Instance.GetSelectedServer();
            var role = Bean<RoleMan>.Instance.GetRole();
            var faction = Bean<LocalUserFactionMan>.Instance.MyFaction;

            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.Append(serverinfo == null ? 0 : serverinfo.serverid).Append(";")
                .Append(serverinfo == null ? "" : serverinfo.Name).Append(";")
                .Append(role == null ? 0L : role.id).Append(";")
                .Append(role == null ? "" : role.name).Append(";")
                .Append(role == null ? 0 : (lv == 0 ? role.level : lv)).Append(";")
                .Append(role == null ? 0 : (vipLv == 0 ? role.vip : vipLv)).Append(";")
                .Append(role == null ? 0 : role.cash).Append(";")
                .Append(faction == null ? "" : faction.Name).Append(";")
                .Append(role == null ? 0L : role.createTime).ToString();

            var s = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);

            return s;
        }

        private void StartWaitOrderValidate(string gameOrderId)
        {
            // If the server notice for this order has already arrived, the wait is skipped and the
            // lock is released at once. Otherwise this order becomes the awaited one and the
            // timeout timer starts.
            if (!finishGameOrderIdList.Contains(gameOrderId))
            {
                waitValidateGameOrderId = gameOrderId;
                OrderValidateHandler(true);
            }
            else
            {
                uiWaitingLock.Unlock();
            }
        }

        private void OrderValidateFinish(string gameOrderId)
        {
            finishGameOrderIdList.Add(gameOrderId);

            // Ends the wait when nothing is awaited or the confirmed order is the awaited one. A
            // notice for another order is recorded but leaves the current wait running.
            if (string.IsNullOrEmpty(waitValidateGameOrderId) || waitValidateGameOrderId.Equals(gameOrderId))
            {
                OrderValidateHandler(false);

            }
        }

        private void WaitOrderValidateTimeOut()
        {
            // If the order was confirmed meanwhile, the lock just clears. Otherwise a prompt stays
            // over the lock and its confirm button calls CancelOrderValidateWait. The timer is not
            // started again, so the lock holds until then or until a notice arrives.
            if (string.IsNullOrEmpty(waitValidateGameOrderId) || finishGameOrderIdList.Contains(waitValidateGameOrderId))
            {
                OrderValidateHandler(false);
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L(Config.billingconst.time_out_hint), Locale.L("ui.common.button.sure"), CancelOrderValidateWait);
            }
        }

        private void CancelOrderValidateWait()
        {
            // Stops waiting. A later server notice for that order still syncs data, and
            // OrderValidateFinish then finds nothing awaited and unlocks again.
            Bean<TimeMan>.Instance.RemoveWaitTimeAction(WaitOrderValidateTimeOut);
            waitValidateGameOrderId = string.Empty;
            uiWaitingLock.Unlock();
        }

        private void OrderValidateHandler(bool needWait)
        {
            // Removing the timer first keeps at most one timeout pending. The delay comes from the
            // configured wait_server_time.
            Bean<TimeMan>.Instance.RemoveWaitTimeAction(WaitOrderValidateTimeOut);

            if (needWait)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(Config.billingconst.wait_server_time, WaitOrderValidateTimeOut);
            }
            else
            {
                waitValidateGameOrderId = string.Empty;
                uiWaitingLock.Unlock();
            }
        }

        public void On3DTouchCommand()
        {
            // Passes the call on to the on3DTouchCommand listener if one is set.
            if (on3DTouchCommand != null) on3DTouchCommand();
        }

        public void RestartApp()
        {
            // Also the button action of the stuck-login prompt in Login.
            sdkInterface.RestartApp();
        }

        public void ChangeLanguage(string language)
        {
            // Marks the Unity cache for cleaning before asking the SDK to switch language.
            CALTAVIA.Game.UnityCacheCleaner.MarkNeedCleanCache();
            sdkInterface.ChangeLanguage(language);
        }

        public string SendCustomMessage(string type, string args = "")
        {
            // Takes and returns plain strings. GetRemotePushEnabled compares the reply with
            // "true".
            return sdkInterface.SendCustomMessage(type, args);
        }

        public void OnFirstCharge()
        {
            // First-charge and VIP reports go to Ralvilor channels only. Resource-loaded reports go to
            // Ralvilor and Korea.
            if (!IsRalviLor())
                return;

            string roleInfo = GetRoleInfo();
            sdkInterface.SubmitFirstCharge(roleInfo);
        }

        private void OnVipLevelChanged()
        {
            if (!IsRalviLor())
                return;

            var roleInfo = GetRoleInfo();
            // Sends the previous and current VIP levels from VIPMan together with the role info,
            // which uses role.vip because no level override is passed.
            sdkInterface.SubmitRoleVipLevelChange(roleInfo, Bean<VIPMan>.Instance.LastVIPLevel, Bean<VIPMan>.Instance.CurrentVIPLevel);
        }

        public void OnResourceLoaded()
        {
            // Returns unless the channel is a Ralvilor one or the SDK type is Korea.
            if (!IsRalviLor() && !IsKorea())
                return;

            var roleInfo = GetRoleInfo();
            sdkInterface.SubmitResourceLoaded(roleInfo);
        }
    }
}
