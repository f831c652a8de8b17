/*
 * Acts as the persistent Unity entry object. Awake sets the static instance, runs synchronous
 * launcher setup and queues a sequence of launcher steps; Update then drives those steps frame by
 * frame until they finish and the game state machine starts. After that, Update ticks networking,
 * resources, game, time and other managers every frame. Native platform code reaches the game
 * through public string callbacks that split comma-separated messages and forward the fields to
 * the SDK manager. iOS sends everything through one handler keyed by an integer code. The inited
 * flag gates late update, pause and focus handling, and the quit hook sets IsExiting before
 * shutting managers down.
 */
using System.Threading;
using System;
using UnityEngine;
using CALTAVIA;
using Unique;
using Unique.Audio;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using CALTAVIA.Game;

public class App : MonoBehaviour
{
    public UITexture Splash;
    public Camera UICamera;

    /// <summary>
    /// Realtime at which the Android SDK init succeeded, or -1 when no splash-video removal is
    /// pending. Update compares it with the clock and resets it to -1 after 10.5 seconds, so the
    /// removal happens once per successful init.
    /// </summary>
    float sdkInitTime = -1;

    #region 单例

    /// <summary>
    /// Assigned once in Awake, which asserts that no earlier App has claimed it.
    /// </summary>
    static App instance;
    public static App Instance
    {
        get { return instance; }
    }
    /// <summary>
    /// Before Awake assigns instance, exiting is inferred from GUI3DRoot being gone; afterwards it
    /// comes from the flag set at the start of OnApplicationQuit. Outside play mode both branches
    /// give false.
    /// </summary>
    public static bool IsExiting
    {
        get
        {
            if (instance == null) // 改变Awake里面初始化instance之前被访问instance属性的行为
                return Application.isPlaying && GUI3DRoot.Instance == null;
            else
                return Application.isPlaying && (instance == null || instance.isExiting);
        }
    }
    #endregion

    /// <summary>
    /// Invoked from OnDestroy, between its two log lines.
    /// </summary>
    public System.Action OnAppDestroy;
    // 用于配置编辑器中的调试选项
    public ConfEditorDebug editorDebug = ConfEditorDebug.GetInstance();
    public ConfDeviceDebug deviceDebug = ConfDeviceDebug.GetInstance();
    //崩溃日志处理
    public bool send_crash_log = true;

    #region Splash

    /// <summary>
    /// Created lazily by OpenSplash and ticked by Update while not null. CloseSplash drops it, so
    /// the next OpenSplash builds a fresh worker.
    /// </summary>
    SplashWorker splashWorker;

    public void OpenSplash(bool delay = true)
    {
        // The callback passed to the worker asks the Android side to hide its splash video.
        if (splashWorker == null)
            splashWorker = new SplashWorker(UICamera, Splash, () => AndroidCaller.Call("hideSplashVideo"));
        splashWorker.Open(delay);
    }

    public void CloseSplash()
    {
        if (splashWorker != null)
            splashWorker.Close();
        splashWorker = null;
    }

    #endregion
    public bool adjustResolutionOn = false;

    #region android相关

    /// <summary>
    /// Raised by the native onPause and onResume callbacks below, not by Unity's own pause hook.
    /// </summary>
    public event Action androidOnPauseEvent;
    public event Action androidOnResumeEvent;
    public void OnLowMemory(string msg)
    {
        MemInfoHelper.Instance.PrintMemInfo("OnLowMemory");
    }
    public void OnTrimMemory(string msg)
    {
        string aa = string.Format("OnTrimMemory {0}", msg);
        MemInfoHelper.Instance.PrintMemInfo(aa);
    }

    /// <summary>
    /// If a subscriber throws, the remaining subscribers in the invocation list are skipped and the
    /// error is only logged, so one bad handler cannot crash the native callback.
    /// </summary>
    public void onPause(string msg)
    {
        try
        {
            if (androidOnPauseEvent != null)
                androidOnPauseEvent();
        }
        catch (System.Exception e)
        {
            LogMan.Error("App.onPause error!", e);
        }
    }
    public void onResume(string msg)
    {
        try
        {
            if (androidOnResumeEvent != null)
                androidOnResumeEvent();
        }
        catch (System.Exception e)
        {
            LogMan.Error("App.onResume error!", e);
        }
    }
    public void OnBuglyCrashHandleStart(string msg)
    {
        LogMan.Info("OnBuglyCrashHandleStart, {0}", msg);
    }
    // 成功返回code,
    public void InitSuccess(string msg)
    {
        // Starts the countdown that Update uses to remove the splash video 10.5 seconds later. The
        // iOS init path does not set this.
        sdkInitTime = Time.realtimeSinceStartup;
        SDKMan.Init_Success();
    }
    // 失败返回msg
    public void InitFailed(string msg)
    {
        SDKMan.Init_Fail(msg);
    }
    // 成功返回uid,apptoken,username,account,如果是第三方支付。则多一个是否是第三方支付标识，1表示是，0表示不是
    public void LoginSuccess(string msg)
    {
        // For channels below 1001 the split is capped at four parts, so everything after the third
        // comma stays in the account field: "u,t,n,a,b" gives "a,b" as the fourth value. Fewer
        // than four fields is logged as an error.
        if (Bean<SDKMan>.Instance.SdkInfo.channel < 1001)
        {
            string[] arr = msg.Split(new char[] { ',' }, 4);
            if (arr.Length == 4)
            {
                Bean<SDKMan>.Instance.Login_Success(arr[0], arr[1], arr[2], arr[3], false);
            }
            else
            {
                LogMan.Error("SDK登录成功返回数据有问题 count: {0}", arr.Length);
            }
        }
        else
        {
            // For channel 1001 and above the split is unlimited. Exactly four fields means no
            // third-party flag, and the login is passed with false.
            string[] arr = msg.Split(new char[] { ',' });
            if (arr.Length == 4)
            {
                Bean<SDKMan>.Instance.Login_Success(arr[0], arr[1], arr[2], arr[3], false);
            }
            else if (arr.Length > 4)
            {
                bool isThirdPay;
                // The flag is "1" or "0", or "True" or "False" in any case. Any other value makes
                // the whole login callback return without calling Login_Success.
                string thirdPayFlag = arr[arr.Length - 1];
                if (thirdPayFlag == "1")
                    isThirdPay = true;
                else if (thirdPayFlag == "0")
                    isThirdPay = false;
                else if (!bool.TryParse(thirdPayFlag, out isThirdPay))
                {
                    LogMan.Error("LoginSuccess can't parse \"isThirdPay\", count:{0}", arr.Length);
                    return;
                }

                // 2014/0121 #88 魅族SDK的accountname里存储了sign值，仅发现如果serialNumber为0会传入，故在此兼容
                string accountNameFull = MakeFullString(",", arr, 3, arr.Length - 2);
                Bean<SDKMan>.Instance.Login_Success(arr[0], arr[1], arr[2], accountNameFull, isThirdPay);
            }
            else
            {
                LogMan.Error("SDK登录成功返回数据有问题 count: {0}", arr.Length);
            }
        }
    }
    // 失败返回msg
    public void LoginFailed(string msg)
    {
        Bean<SDKMan>.Instance.Login_Fail(msg);
    }
    // 取消返回msg
    public void LoginCanceled(string msg)
    {
        Bean<SDKMan>.Instance.Login_Canceled();
    }

    /// <summary>
    /// Only messages starting with "suc" or "fail" are acted on; anything else is ignored without a
    /// log. For failures the first four characters are stripped, so "fail2" passes "2".
    /// </summary>
    public void Logout(string msg)
    {
        // 切换账号成功返回code,切换账号失败返回code,msg。
        // Unisdk 中实际返回都是 suc1 和 fail2
        if (msg.StartsWith("suc", StringComparison.Ordinal))
        {
            Bean<SDKMan>.Instance.Logout_Success();
        }
        else if (msg.StartsWith("fail", StringComparison.Ordinal))
        {
            Bean<SDKMan>.Instance.Logout_Fail(msg.Substring(4, msg.Length - 4));
        }
    }

    // 成功返回serialNumber
    public void PaySuccess(string msg)
    {
        // The first field is the serial number. All later fields are rejoined with commas so
        // message text containing commas survives: "S1,a,b" passes "S1" and "a,b". Fewer than two
        // fields is only logged, not treated as an error.
        string[] paramArray = msg.Split(new char[] { ',' });
        if (paramArray.Length >= 2)
        {
            Bean<SDKMan>.Instance.Pay_Success(paramArray[0], MakeFullString(",", paramArray, 1, paramArray.Length - 1));
        }
        else
        {
            LogMan.Log("支付成功数据返回错误 msg: {0}", msg);
        }
    }
    // 失败返回serialNumber,msg
    public void PayFailed(string msg)
    {
        // Same field split as PaySuccess: serial number first, the rest rejoined.
        string[] paramArray = msg.Split(new char[] { ',' });
        if (paramArray.Length >= 2)
        {
            Bean<SDKMan>.Instance.Pay_Fail(paramArray[0], MakeFullString(",", paramArray, 1, paramArray.Length - 1));
        }
        else
        {
            LogMan.Log("支付失败数据返回错误 msg: {0}", msg);
        }
    }
    // 取消返回serialNumber,msg
    public void PayCanceled(string msg)
    {
        // Same field split as PaySuccess: serial number first, the rest rejoined.
        string[] paramArray = msg.Split(new char[] { ',' });
        if (paramArray.Length >= 2)
        {
            Bean<SDKMan>.Instance.Pay_Canceled(paramArray[0], MakeFullString(",", paramArray, 1, paramArray.Length - 1));
        }
        else
        {
            LogMan.Log("支付被取消数据返回错误 msg: {0}", msg);
        }
    }

    // 支付下达的回调函数
    // 目前支付订单状态无法设计一个良好的位置来让外部调用获取，暂时这个回调调用目前还没有意义。（部分平台 GooglePlay 有异步反馈。）
    // 目前如果需要的话，只能在 SDKMan.Pay() 里面自己去调用。
    public void PayOrdered(string msg)
    {
        // Same field split as PaySuccess: serial number first, the rest rejoined.
        string[] paramArray = msg.Split(new char[] { ',' });
        if (paramArray.Length >= 2)
        {
            Bean<SDKMan>.Instance.Pay_Ordered(paramArray[0], MakeFullString(",", paramArray, 1, paramArray.Length - 1));
        }
        else
        {
            LogMan.Log("未知支付操作数据返回错误 msg: {0}", msg);
        }
    }

    public void QuitGame(string msg)
    {
        Singleton<Game>.Instance.ShowGameExitView();
    }

    public void ShowRoleInfo(string msg)
    {
        string[] paramArray = msg.Split(new char[] { ',' });
        // Needs exactly two fields, so a comma inside either value causes the message to be
        // rejected.
        if (paramArray.Length == 2)
        {
            Bean<SDKMan>.Instance.ShowRoleInfo(paramArray[0], paramArray[1]);
        }
        else
        {
            LogMan.Log("传入的玩家参数不对 msg: {0}", msg);
        }
    }

    public void ShareImageSuccess(string sharePlatform)
    {
        Bean<SDKMan>.Instance.OnShareComplete(sharePlatform, ResponseState.Success);
    }

    public void ShareImageCanceled(string sharePlatform)
    {
        Bean<SDKMan>.Instance.OnShareComplete(sharePlatform, ResponseState.Cancel);
    }

    public void ShareImageFailed(string sharePlatform)
    {
        Bean<SDKMan>.Instance.OnShareComplete(sharePlatform, ResponseState.Fail);
    }

    public void SDKLog(string msg)
    {
        LogMan.Log(msg);
    }

    #region 获取SDK_AdData回调
    /// <summary>
    /// android获取ADdata成功返回
    /// </summary> msg{ sdkversion , userId, appId, appToken , cliSeq, channelId  }
    public void OnGetAdDataSuccess(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            LogMan.Error("OnGetAdDataSuccess from android with empty msg");
            return;
        }
        // Needs exactly six fields, in the order listed in the summary. A comma inside any value
        // changes the count, and the message is then dropped with an error.
        string[] paramArray = msg.Split(new char[] { ',' });
        if (paramArray.Length != 6)
        {
            LogMan.Error("OnGetAdDataSuccess from android with incompatible msg, count:{0}", paramArray.Length);
            return;
        }
        string sdkversion = paramArray[0];
        string userId = paramArray[1];
        string appId = paramArray[2];
        string appToken = paramArray[3];
        string cliSeq = paramArray[4];
        string channelId = paramArray[5];

        Bean<SDKMan>.Instance.OnGetAdDataSuccessAndroid(sdkversion, userId, appId, appToken, cliSeq, channelId);
    }

    /// <summary>
    /// android获取ADdata失败返回
    /// </summary> msg{ sdkversion, userId, appId, appToken }
    public void OnGetAdDataFailed(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            LogMan.Error("OnGetAdDataFailed from android with empty msg");
            return;
        }
        string[] paramArray = msg.Split(new char[] { ',' });
        // Needs exactly four fields; any other count is dropped with an error.
        if (paramArray.Length != 4)
        {
            LogMan.Error("OnGetAdDataFailed from android with incompatible msg, count:{0}", paramArray.Length);
            return;
        }


        string sdkversion = paramArray[0];
        string userId = paramArray[1];
        string appId = paramArray[2];
        string appToken = paramArray[3];


        Bean<SDKMan>.Instance.OnGetAdDataFailedAndroid(sdkversion, userId, appId, appToken);
    }
    #endregion // 获取SDK_AdData回调

    #region iOS 平台 objC native 调用的 SDK 战旗标准接口

    /// <summary>
    /// iOS 平台统一的 native 调用 Unity
    /// </summary>
    /// <param name="argString">argString = Method, arg1, arg2...."</param>
    public void IOSMessageHandler(string argString)
    {
        string stringSeparater = ",";
        // The first field is an integer code cast to UNITY_MESSAGE. Cases that return were
        // handled. A case that breaks on a bad field count, a code with no case, or a non-numeric
        // first field all fall through to the final log line.
        string[] stringArgs = argString.Split(new string[] { stringSeparater }, StringSplitOptions.None);

        int intMethod;
        if (stringArgs.Length > 0 && int.TryParse(stringArgs[0], out intMethod))
        {
            switch ((UNITY_MESSAGE)intMethod)
            {
                // These two codes are accepted and ignored without logging.
                case UNITY_MESSAGE.MSG_PLATFORM_NO_SDK: return;
                case UNITY_MESSAGE.MSG_PLATFORM_HAS_SDK: return;

                case UNITY_MESSAGE.MSG_PLATFORM_INIT_SUCCESS:
                    // Unlike the Android InitSuccess, this does not record sdkInitTime, so the
                    // splash-video timer in Update never runs on this path.
                    CALTAVIA.Unity.SDKMan.Init_Success();
                    return;
                case UNITY_MESSAGE.MSG_PLATFORM_INIT_FAILED:
                    if (stringArgs.Length < 2)
                        break;
                    CALTAVIA.Unity.SDKMan.Init_Fail(MakeFullString(stringSeparater, stringArgs, 1, stringArgs.Length - 1));
                    return;

                case UNITY_MESSAGE.MSG_PLATFORM_LOGIN_SUCCESS:
                    // Fields 1 to 3 are passed as they are, and everything from field 4 on is
                    // rejoined as the account value: "4,u,t,n,a,b" gives "a,b". The third-party
                    // flag is always false here.
                    if (stringArgs.Length < 5)
                        break;
                    Bean<SDKMan>.Instance.Login_Success(
                        stringArgs[1],
                        stringArgs[2],
                        stringArgs[3],
                        MakeFullString(stringSeparater, stringArgs, 4, stringArgs.Length - 1),
                        false);
                    return;
                case UNITY_MESSAGE.MSG_PLATFORM_LOGIN_FAILED:
                    if (stringArgs.Length < 2)
                        break;

                    Bean<SDKMan>.Instance.Login_Fail(MakeFullString(stringSeparater, stringArgs, 1, stringArgs.Length - 1));
                    return;
                case UNITY_MESSAGE.MSG_PLATFORM_LOGIN_CANCELED:
                    Bean<SDKMan>.Instance.Login_Canceled();
                    return;

                case UNITY_MESSAGE.MSG_PLATFORM_LOGOUT_SUCCESS:
                    Bean<SDKMan>.Instance.Logout_Success();
                    return;
                case UNITY_MESSAGE.MSG_PLATFORM_LOGOUT_FAILED:
                    if (stringArgs.Length < 2)
                        break;
                    Bean<SDKMan>.Instance.Logout_Fail(MakeFullString(stringSeparater, stringArgs, 1, stringArgs.Length - 1));
                    return;

                case UNITY_MESSAGE.MSG_PLATFORM_PAY_SUCCESS:
                    // Field 1 is the serial number; all later fields are rejoined with commas into
                    // the message.
                    if (stringArgs.Length < 3)
                        break;
                    Bean<SDKMan>.Instance.Pay_Success(
                        stringArgs[1],
                        MakeFullString(stringSeparater, stringArgs, 2, stringArgs.Length - 1));

                    return;
                case UNITY_MESSAGE.MSG_PLATFORM_PAY_FAILED:
                    if (stringArgs.Length < 3)
                        break;
                    Bean<SDKMan>.Instance.Pay_Fail(
                            stringArgs[1],
                            MakeFullString(stringSeparater, stringArgs, 2, stringArgs.Length - 1));

                    return;
                case UNITY_MESSAGE.MSG_PLATFORM_QUICK_ACTION:
                    // Needs exactly two fields, although the second field is not passed on.
                    if (stringArgs.Length == 2)
                    {
                        Bean<SDKMan>.Instance.On3DTouchCommand();
                        return;
                    }
                    break;
                case UNITY_MESSAGE.MSG_PLATFORM_FRIEND_VISIT:
                    if (stringArgs.Length == 3)
                    {
                        Bean<SDKMan>.Instance.ShowRoleInfo(stringArgs[1], stringArgs[2]);
                        return;
                    }
                    break;
                case UNITY_MESSAGE.MSG_PLATFORM_SHARE_SUCCESS:
                    if (stringArgs.Length == 2)
                    {
                        Bean<SDKMan>.Instance.OnShareComplete(stringArgs[1], ResponseState.Success);
                        return;
                    }
                    break;
                case UNITY_MESSAGE.MSG_PLATFORM_SHARE_FAILED:
                    // Needs exactly three fields, but only field 1 is forwarded; the whole string
                    // goes to the log.
                    if (stringArgs.Length == 3)
                    {
                        Bean<SDKMan>.Instance.OnShareComplete(stringArgs[1], ResponseState.Fail);
                        LogMan.Log("Facebook分享失败 argString: {0}", argString);
                        return;
                    }
                    break;
                case UNITY_MESSAGE.MSG_PLATFORM_SHARE_CANCELED:
                    if (stringArgs.Length == 3)
                    {
                        Bean<SDKMan>.Instance.OnShareComplete(stringArgs[1], ResponseState.Cancel);
                        LogMan.Log("Facebook分享取消 argString: {0}", argString);
                        return;
                    }
                    break;
                case UNITY_MESSAGE.MSG_PLATFORM_GET_AD_DATA_SUCCESS:
                    {
                        LogMan.Log("MSG_PLATFORM_GET_AD_DATA_SUCCESS, argCount:{0}", stringArgs.Length);
                        // Needs the code plus twelve values; any other count breaks and is logged
                        // as unhandled.
                        if (stringArgs.Length == 13)
                        {
                            Bean<SDKMan>.Instance.OnGetAdDataSuccessIOS(
                                stringArgs[1],
                                stringArgs[2],
                                stringArgs[3],
                                stringArgs[4],
                                stringArgs[5],
                                stringArgs[6],
                                stringArgs[7],
                                stringArgs[8],
                                stringArgs[9],
                                stringArgs[10],
                                stringArgs[11],
                                stringArgs[12]);
                            return;
                        }
                    }
                    break;
                case UNITY_MESSAGE.MSG_PLATFORM_GET_AD_DATA_FAILED:
                    {
                        LogMan.Log("MSG_PLATFORM_GET_AD_DATA_FAILED, argArr:{0}",string.Join(",", stringArgs));
                        // Needs exactly two fields; the count is logged before it is checked.
                        if (stringArgs.Length == 2)
                        {
                            Bean<SDKMan>.Instance.OnGetAdDataFailedIOS(
                                stringArgs[1]);
                            LogMan.Log("获取AdData失败 argString: {0}", argString);
                            return;
                        }
                    }
                    break;
            }
        }

        LogMan.Log("IOSMessageHandler 接受到无法处理参数: {0}", argString);
    }


    /// <summary>
    /// Joins args[start] through args[end] inclusive: for ["a","b","c"] with start 1 and end 2 the
    /// count is 2, giving "b,c". It returns an empty string when start is past the last index, as
    /// when a message has no trailing part. Callers pass end as the last index.
    /// </summary>
    private static string MakeFullString(string separater, string[] args, int start, int end)
    {
        if (args == null || start >= args.Length)
            return string.Empty;

        return string.Join(separater, args, start, end - start + 1);
    }

    #endregion Unity 的 IOS 代码

    #endregion

    /// <summary>
    /// Calls to this method are removed at compile time unless DEBUG_HEAP_ALLOC is defined. It
    /// forces a garbage collection first, so the used size reflects live objects only.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG_HEAP_ALLOC")]
    public static void DEBUG_PrintHeap(string info)
    {
        GC.Collect();
        long used = UnityEngine.Profiler.GetMonoUsedSize();
        // PSS is reported in kilobytes; shifting left by 10 multiplies by 1024 to get bytes.
        long mem = MemoryInfo.GetMemoryPssKb() << 10;
        // Differences are taken against the sample kept in the static fields by the previous call,
        // so the first call compares against zero. Each difference is printed only when it is
        // positive.
        long usedDiff = used - DEBUG_lastUsedHeap;
        long memDiff = mem - DEBUG_lastMemory;
        string msg = string.Format("{0} Heap {1}/{2},     {3}\t\tMemory {4},     {5}",
            info,
            StringUtil.BytesFormatString(used),
            StringUtil.BytesFormatString(Profiler.GetMonoHeapSize()),
            usedDiff > 0 ? StringUtil.BytesFormatString(usedDiff) : "",
            StringUtil.BytesFormatString(mem),
            memDiff > 0 ? StringUtil.BytesFormatString(memDiff) : ""
            );
        LogMan.Log(msg);
        DEBUG_lastUsedHeap = used;
        DEBUG_lastMemory = mem;

    }

    static long DEBUG_lastUsedHeap = 0;
    static long DEBUG_lastMemory = 0;
    public static bool DEBUG_enableDebugHeapAlloc = false;

    void Awake()
    {
        // Crash reporting is set up first, so its exception handler is active before any later
        // startup code can throw.
        InitBugly();
        MemInfoHelper.Instance.PrintMemInfo("App Awake");
        Global.Assert(instance == null);
        // From here on, IsExiting reads the instance flag instead of checking GUI3DRoot.
        instance = this;

        // 关键瓶颈1,尽量加快这些函数的执行。

        GameLauncher.Launcher.InitLoadInternalConfig();

        GameLauncher.Launcher.InitAppPath_DebugConfig_LogMan();

        // SDKMan Bean
        GameLauncher.Launcher.InitCreateBeans();

        // Passes this GameObject's name to the SDK manager.
        SDKMan.UnityIsReady(gameObject.name);

        // Keeps this object, and the callback methods native code calls on it, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);

        // This only queues the steps in the listed order. Update starts the work and advances it
        // every frame until IsDone reports completion.
        GameLauncher.SetWork(new SequenceWork(null, new ILauncherWork[]
        {
            new AtomWork(GameLauncher.Launcher.InitAndroidUnzipTool, "InitAndroidUnzipTool", null),

            new AtomWork(GameLauncher.Configs.InitReadSavedGlobalSettings, "InitReadSavedGlobalSettings", null),

            new AtomWork(GameLauncher.Launcher.InitPlatformInfoAndDevicesInfo, "InitPlatformInfoAndDevicesInfo", null),

            new AtomWork(GameLauncher.Launcher.InitCachingFPSProfiler, "InitCachingFPSProfiler", null),

            new AtomWork(GameLauncher.Launcher.InitProfilers, "InitProfilers", null),

            new AtomWork(GameLauncher.UI.OpenSplash, "OpenSplash", null),

            new AtomWork(GameLauncher.Launcher.InitGameInstance, "InitGameInstance", null),

            new AtomWork(GameLauncher.Launcher.InitGameNotification, "InitGameNotification", null),

            new AtomWork(GameLauncher.Launcher.InitIOSSDKMan, "InitIOSSDKMan", null),
        }));
    }


    private void InitBugly()
    {
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
    }

    bool isExiting;
    void OnApplicationQuit()
    {
        // Set first, so IsExiting already reads true while the managers below shut down.
        isExiting = true;
        AudioEngine.OnApplicationQuit();
        // Each manager is null-checked because it may not exist when quit happens.
        if (Bean<NetworkMan>.Instance != null)
            Bean<NetworkMan>.Instance.OnApplicationQuit();

        if (Bean<LuaMan>.Instance != null)
            Bean<LuaMan>.Instance.OnApplicationQuit();

        if (Bean<AppMan>.Instance != null)
            Bean<AppMan>.Instance.Exit();

        Config.DisposeStreamReader();

        DisposeFightData();

        LogMan.Log("Application quit");
    }

    void DisposeFightData()
    {
        GFXActionDataManager.Instance.Dispose();
        SkillEditorDataManager.Instance.Dispose();
        EffectDataManager.Instance.Dispose();
    }

    void OnDestroy()
    {
        LogMan.Log("App Destroy");
        if (OnAppDestroy != null)
            OnAppDestroy();
        LogMan.Log("App Destroy Done");
    }

    bool inited;

    void Update()
    {
        // At 30 frames per second this logs about once a minute (1800 / 30 = 60 seconds).
        if (Time.frameCount % 1800 == 0) LogMan.Log("App Update frame {0}", Time.frameCount); // 没有太重要的信息，只是用来确认程序主循环仍在执行

        try
        {
            Singleton<LogSender>.Instance.Update();

            if (splashWorker != null) splashWorker.Update();
            // The -1 sentinel fails the greater-than-zero test. For example, an init at 3.0
            // seconds removes the splash video on the first frame after 13.5 seconds and then
            // resets the value.
            if (sdkInitTime > 0 && Time.realtimeSinceStartup - sdkInitTime > 10.5f)
            {
                sdkInitTime = -1;
                Singleton<Game>.Instance.RemoveSplashVideo();
            }

            // Until launch completes, only the launcher runs. It is started once, stepped with the
            // frame time, and when done sets inited and starts the game state machine on that same
            // frame.
            if (!inited)
            {
                if (!GameLauncher.IsStarted())
                    GameLauncher.StartWork();

                GameLauncher.Update(Time.deltaTime);
                // 关键瓶颈2,Game.Awake,Start, login CSAccountSign, NetworkMan Connect等逻辑都耗费了很多时间

                if (GameLauncher.IsDone())
                {
                    inited = true;
                    GameLauncher.Launcher.InitGameStartFSM();
                }
            }
            else
            {
                // Runs every frame after launch, in this fixed order. Exceptions other than
                // out-of-memory are not caught here and propagate out of Update.
                Singleton<GameNetworkMan>.Instance.Update();

                // 网络相关
                Bean<NetworkMan>.Instance.Update();

                LANRAREL.Common.ThreadPool.DebugTick();

                Singleton<ResourceManAsync>.Instance.Update();

                // 游戏
                Singleton<Game>.Instance.Tick(Time.deltaTime);

                //SystemEntity
                Bean<TimeMan>.Instance.Update(Time.realtimeSinceStartup);

                MemInfoHelper.Instance.Tick(Time.deltaTime);

                Bean<EnterMan>.Instance.Tick(Time.deltaTime);
            }
        }
        catch (OutOfMemoryException)
        {
            // Any failure while showing the dialog or quitting is swallowed, so the memory handler
            // itself never throws.
            try
            {
                Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(Locale.L("boot.not.enough.memory"), Locale.L("boot.confirm"), () =>
                {
                    try
                    {
                        LogMan.Log("Caught OutOfMemoryException, game will quit...");
                        Application.Quit();
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }
    }

    void LateUpdate()
    {
        // Skipped until the launcher has finished, like the pause and focus handlers.
        if (!inited)
            return;

        Singleton<Game>.Instance.LateTick(Time.deltaTime);
    }

    void OnApplicationPause(bool pause)
    {
        // Pause changes are ignored until launch finishes. On resume, the SDK manager is also
        // asked to check any pending payment.
        if (!inited)
            return;

        LogMan.Log("App.OnApplicationPause, pause:{0}", pause);
        AudioEngine.OnApplicationPause(pause);
        Bean<AppMan>.Instance.Pause(pause);

        if (!pause)
        {
            Bean<SDKMan>.Instance.CheckWaitPay();
        }
    }

    public void OnApplicationFocus(bool focus)
    {
        if (!inited)
            return;

        // Focus changes are ignored in the editor. Gaining focus clears local notifications and
        // refreshes the main town; losing focus registers them again.
        if (PlatformInfo.IsEditor)
            return;

        LogMan.Log("Application set focus {0}", focus);
        if (focus)
        {
            GameNotification.ClearLocalNotification();
            DeviceStatusChanged();
        }
        else
        {
            GameNotification.RegisterLocalNotification();
        }

        AudioEngine.OnApplicationFocus(focus);
        Bean<AppMan>.Instance.Focus(focus);
        Bean<ActivityMan>.Instance.OnApplicationFocus(focus);
    }

    void DeviceStatusChanged()
    {
        if (Bean<UIMan>.Instance != null)
        {
            // Runs only when the UI manager exists, and only updates the main-town contents
            // command.
            Bean<UIMan>.Instance.UpdateCmd<GUIMainTown.Cmd>(CmdID.CmdMainTownContents, cmd => cmd.DeviceStatusChanged());
        }
    }

    void OnReplaykitRecord(string message)
    {
        // Only these four exact strings are recognised, and each handler is invoked only when set.
        // Any other message is written to the error log.
        if(message == "ReplaykitRecordingStarted")
        {
            LogMan.Info("replaykit record start.");
            if (Bean<AppMan>.Instance.OnReplaykitRecord != null)
                Bean<AppMan>.Instance.OnReplaykitRecord(true);
        }            
        else if (message == "ReplaykitRecordingStopped")
        {
            LogMan.Info("replaykit record end.");
            if (Bean<AppMan>.Instance.OnReplaykitRecord != null)
                Bean<AppMan>.Instance.OnReplaykitRecord(false);
        }            
        else if (message == "ReplaykitBroadcastingStarted")
        {
            LogMan.Info("replaykit broadcasting start.");
            if (Bean<AppMan>.Instance.OnReplaykitBroadcasting != null)
                Bean<AppMan>.Instance.OnReplaykitBroadcasting(true);
        }
        else if (message == "ReplaykitBroadcastingStopped")
        {
            LogMan.Info("replaykit broadcasting end.");
            if (Bean<AppMan>.Instance.OnReplaykitBroadcasting != null)
                Bean<AppMan>.Instance.OnReplaykitBroadcasting(false);
        }
        else
        {
            LogMan.Error(message);
        }
    }

    public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        try
        {
            // ExceptionObject need not be an Exception, so non-exception objects are logged with a
            // generic message. Errors raised while logging are swallowed.
            System.Exception exceptionObject = e.ExceptionObject as System.Exception;
            if (exceptionObject != null)
            {
                LogMan.Crash("Unhandled Exception: {0}", exceptionObject);
            }
            else
            {
                LogMan.Crash("Unhandled Unknown Exception");
            }
        }
        catch (System.Exception)
        {
        }
    }

    void iOSApplicationDidReceiveMemoryWarning(string msg)
    {
        LogMan.Info("iOS receive applicationDidReceiveMemoryWarning");
    }

    /// <summary>
    /// 判断是否允许卸载资源
    /// </summary>
    /// <returns></returns>
    bool CanUnloadResources()
    {
        // Returns false while the game state machine does not exist yet, and true only in the main
        // city state.
        var fsm = Singleton<Game>.Instance.FSM;
        if (fsm == null) return false;
        var stateType = fsm.CurrentStateType;

        //主城可以释放资源
        if(stateType == GameFSMStateType.MainCity)
        {
            return true;
        }
        return false;
    }

    DateTime _lastUnloadTimestamp;
    /// <summary>
    /// 卸载无引用的资源
    /// </summary>
    void UnloadResources()
    {
        if (!CanUnloadResources()) return;
        // Unloads at most once every 10 seconds. _lastUnloadTimestamp starts at DateTime.MinValue,
        // so the first eligible call always unloads.
        if((DateTime.Now - _lastUnloadTimestamp).TotalSeconds >= 10)
        {
            _lastUnloadTimestamp = DateTime.Now;
            ResourceReleaseMan.Instance.UnloadUnusedReferencedAssets();
        }
    }

    /// <summary>
    /// The numeric values are the codes expected in the first field of IOSMessageHandler messages;
    /// changing a value changes which message it matches.
    /// </summary>
    public enum UNITY_MESSAGE
    {
        MSG_PLATFORM_NO_SDK = 0,
        MSG_PLATFORM_HAS_SDK = 1,
        MSG_PLATFORM_INIT_SUCCESS = 2,
        MSG_PLATFORM_INIT_FAILED = 3,
        MSG_PLATFORM_LOGIN_SUCCESS = 4,
        MSG_PLATFORM_LOGIN_FAILED = 5,
        MSG_PLATFORM_LOGIN_CANCELED = 6,
        MSG_PLATFORM_LOGOUT_SUCCESS = 7,
        MSG_PLATFORM_LOGOUT_FAILED = 8,
        MSG_PLATFORM_PAY_SUCCESS = 9,
        MSG_PLATFORM_PAY_FAILED = 10,
        MSG_PLATFORM_QUICK_ACTION = 11,
        MSG_PLATFORM_FRIEND_VISIT = 12,
        MSG_PLATFORM_SHARE_SUCCESS = 13,
        MSG_PLATFORM_SHARE_FAILED = 14,
        MSG_PLATFORM_SHARE_CANCELED = 15,
        MSG_PLATFORM_GET_AD_DATA_SUCCESS = 16,
        MSG_PLATFORM_GET_AD_DATA_FAILED = 17,
    }
}
