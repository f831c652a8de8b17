/*
 * Builds a debug console page with immediate-mode GUI controls for triggering test actions: server
 * debug commands, Lua debug switches, SDK and share calls, captain and title edits, animation
 * playback, bundle loading, log and crash tests, and a config inspector. OnGUI runs every GUI
 * event and switches between the normal page and a full-screen locale-picking mode. The input
 * fields keep their values in instance fields between frames, and button callbacks read those
 * fields when they fire. Most server-side actions follow one pattern: build a TaskDebugCommand,
 * queue one operation on it, and pass it to NetworkMan.SyncCommit. The locale picker is a small
 * state machine driven by localeFullScreen and the FullScreen flag.
 */
using CALTAVIA.Navigation;
using CALTAVIA.Unity;
using Metadata;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Console page registered under the name "test". Each control is redrawn every GUI pass, so
	/// field values persist only through the instance fields declared below.
	/// </summary>
	public  class ConsolePageTest : ConsolePage
    {
        /// <summary>
        /// Static flag flipped by the surprise-shop button. While it is true, the button label
        /// gains a leading asterisk.
        /// </summary>
        public static bool surpriseShopFakeCharge = false;
        public ConsolePageTest() : base("test")
        {
            // Settings for the config inspector drawn at the bottom of the page: list entries are
            // bucketed by ten, non-public fields are shown, and labels get a 350-pixel column.
            inspector.options.listBucketSize = 10;
            inspector.options.showNonPublicFields = true;
            inspector.options.labelWidth = 350;
            // Seeds the cached push state from the SDK so the toggle starts out showing the real
            // setting. The koreaPush setter then only calls the SDK when the toggle actually
            // changes.
            if (Bean<SDKMan>.Instance.IsKorea()) {
                _koreaPush = Bean<SDKMan>.Instance.GetRemotePushEnabled();
            }
        }

        private int stageID;
        private int weixinconfig;
        private int sinaweiboconfig;
        private bool share_debug;
        private bool postEventDebug;
        private string vietPayType;

        /// <summary>
        /// Backing value for koreaPush. Outside the Korea branch it stays false and is never read.
        /// </summary>
        private bool _koreaPush;
        /// <summary>
        /// Bound to a toggle that is reassigned on every GUI pass. The setter compares first so the
        /// SDK is called only on a real change, not once per frame.
        /// </summary>
        private bool koreaPush {
            get {
                return _koreaPush;
            }
            set {
                if (value != _koreaPush) {
                    Bean<SDKMan>.Instance.SetRemovePushEnabled(value);
                }
                _koreaPush = value;
            }
        }

        /// <summary>
        /// These fields hold the input values of the page's fields between frames; each button
        /// callback reads them at the moment it is pressed.
        /// </summary>
        private int animationId = 0;
        private int rollMsgId = 1;
        private long captainUuid = 0;
        private int captainItemId = 0;
        private int captainItemCount = 0;
        private int captainGrade = 0;
        private int topTournamentDan = 0;
        private int topTournamentFp = 0;
        private int topTournamentZone = 0;
        private int topTournamentCredit = 0;
        private int optAugiteId = 0;
        /// <summary>
        /// Raw text typed for a title id. _AddTitle parses it and ignores text that is not an
        /// integer.
        /// </summary>
        private string strTitleId = "";
        private int mailId = 1;

        /// <summary>
        /// Bundle name typed into the LoadBundle row and passed as-is to the async resource loader.
        /// </summary>
        private string testLoadBundle = string.Empty;

        // Wedding Session
        private long weddingRoleId = 178905182071578624L;
        /// <summary>
        /// Server id and config id sent together with weddingRoleId when entering the wedding test.
        /// </summary>
        private int weddingServerId = 0;
        private int weddingCfgId = 2;
        /// <summary>
        /// How many fake guests or partners the wedding Lua helpers are asked to spawn.
        /// </summary>
        private int weddingFakeRoleCount = 49;
        /* Locale debug */
        private enum LocaleFullScreen { PickWidget /* Says "Please click a label" */, PickWidgetAll, ShowAndWaitClick }
        /// <summary>
        /// Current step of the full-screen locale picker. It is only read while FullScreen is true.
        /// </summary>
        private LocaleFullScreen localeFullScreen;
        /// <summary>
        /// Single label chosen in PickWidget mode. When both pick results are set, ShowPickedText
        /// gives this one priority over localeListPicked.
        /// </summary>
        private UIWidget localePicked;
        private List<UIWidget> localeListPicked;

        /// <summary>
        /// Inspector instance reused across frames so its options and expand state persist.
        /// </summary>
        DataInspector.Inspector inspector = InspectorSystem.Create();
        /// <summary>
        /// Disposable handles returned when battle windows are hidden. A non-empty list means the
        /// windows are currently hidden, and ToggleBattleWindows uses that to pick its branch.
        /// </summary>
        readonly List<IDisposable> hiddenWindows = new List<IDisposable>();

        /// <summary>
        /// Entry point called for each GUI event. Pick and PickAll set FullScreen, which replaces
        /// the whole page with the picker until the user finishes with a second click.
        /// </summary>
        public override void OnGUI()
        {
            if (!FullScreen) OnGUIPage();
            else OnGUIFullScreen();            
        }
        public void OnGUIPage()
        {
            using (new GUILayout.HorizontalScope())
            {
                // Throws straight out of the button callback, so the exception goes through
                // whatever handler the console uses for callback errors.
                Button("C# Crash", () =>
                {
                    throw new Exception("Test Unity Performance Reporting");
                });
                Button("退出", () =>
                {
                    Application.Quit();
                });
                // Toggles the static fake-charge flag; the label itself shows the current state.
                Button(surpriseShopFakeCharge ? "*惊商fake" : "惊喜商店fake", () => {
                    surpriseShopFakeCharge = !surpriseShopFakeCharge;
                });
                // Opens the web navigator window with a fixed test page as its home.
                Button("打开测试网页", ()=>{
                    var cmd = new GUIWebNavigator.Cmd();
                    cmd.home = "https://games.example/test/index.html";
                    Bean<UIMan>.Instance.NavigateShow(cmd);
                });
            }
            // The Korea-only row appears only when the SDK reports that region, so these SDK calls
            // are never reached elsewhere.
            if (Bean<SDKMan>.Instance.IsKorea())
            {
                using (new GUILayout.HorizontalScope("box"))
                {
                    Button("测试谷歌成就", TestGoogleAchivement);
                    Button("打开Naver论坛", () => {
                        Bean<SDKMan>.Instance.OpenNaverCafe();
                    });
                    // The property setter pushes the change to the SDK when the value differs from
                    // the cached one.
                    koreaPush = ToggleField("开关推送", koreaPush);
                    Button("打开Igaworks登录公告", () => {
                        Bean<SDKMan>.Instance.OpenIgaworksPopupNotice();
                    });
                    Button("打开Igaworks主城公告", () => {
                        Bean<SDKMan>.Instance.OpenIgaworksPopupIngame();
                    });
                    Button("打开Igaworks充值公告", () => {
                        Bean<SDKMan>.Instance.OpenIgaworksPopupSales();
                    });
                }
            }
            using (new GUILayout.HorizontalScope())
            {
                // Uses GUILayout.Button directly instead of the page's Button helper, so the
                // action runs inline during this GUI pass.
                if (GUILayout.Button("GFX测试"))
                {
                    BeginTestGFX();
                }
                if (GUILayout.Button("测试功能"))
                {
                    // Commands are queued on the auto-test manager in order, so stage 101 is
                    // handled before stage 102.
                    Bean<AutoTestMan>.Instance.PushCommand("Stage 1 101");
                    Bean<AutoTestMan>.Instance.PushCommand("Stage 1 102");
                }
                if (GUILayout.Button("测试功能2"))
                {
                    // Queues a fixed sequence of animation ids; they run in the listed order.
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 443");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 490");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 489");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 452");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 491");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 614");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 448");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 613");
                    Bean<AutoTestMan>.Instance.PushCommand("Animation 615");
                }
            }
            using (new GUILayout.VerticalScope())
            {
                GUILayout.Label("本地化调试用。推荐用法：首先在Locale Debug中选择PickKey，静待故障文本出现，然后点击Pick或者PickAll查看文本来源。");
                // Locale debug mode is read and written straight through the global Locale.Debug,
                // so the choice affects text lookup right away.
                Locale.Debug = (Locale.DebugMode)EnumField("Locale Debug", Locale.Debug, 2);
                // Either button switches to full-screen mode. Pick collects one label and PickAll
                // collects a list; the chosen mode decides which field OnGUIFullScreen fills.
                if (GUILayout.Button("Pick"))
                {
                    this.FullScreen = true;
                    localeFullScreen = LocaleFullScreen.PickWidget;
                } else if (GUILayout.Button("PickAll"))
                {
                    this.FullScreen = true;
                    localeFullScreen = LocaleFullScreen.PickWidgetAll;
                }
            }

            using (new GUILayout.HorizontalScope())
            {
                using (new GUILayout.HorizontalScope("box"))
                {
                    Button("打开goolgeplay", TestOpenAndroidMarket);
                    Button("打开appstore", TestOpenIOSMarket);
                    // Checks each link of the chain for null, because SDKMan or its info may not
                    // be ready when the page draws.
                    if (Bean<SDKMan>.Instance != null && 
                        Bean<SDKMan>.Instance.SdkInfo != null && 
                        Bean<SDKMan>.Instance.SdkInfo.channel == 1005)// VietNam
                    {
                        // Fills in a default pay type the first time only, picked by platform;
                        // after that the text field keeps whatever the user typed.
                        if (string.IsNullOrEmpty(vietPayType))
                            vietPayType = PlatformInfo.Platform == Platform.iPhone ? "PAY_IOS_1" : "PAY_BM_CARD_MOBIFONE";
                        vietPayType = TextField("第三方类型", vietPayType);
                        Button("越南三方SDK", () => Bean<SDKMan>.Instance.OpenThirdPay(vietPayType));
                    }
                }

                if (GUILayout.Button("获得英雄界面"))
                {
                    List<long> ids = new List<long>();
                    // Takes the first hero in sorted order that is not the main hero and stops
                    // there. If only the main hero exists, an empty list is sent to the window.
                    foreach (var v in Bean<HeroMan>.Instance.GetSortedAll())
                    {
                        if (!v.IsMainHero)
                        {
                            ids.Add(v.uuid);
                            break;
                        }
                    }
                    Bean<UIMan>.Instance.NavigateShow(new GUIGetHero.Cmd { action = new GUIGetHero.CmdActionShowMultipleHeroes { Heroes = ids } });
                    // Folds the console so the opened hero window is not covered.
                    Bean<ConsoleCore>.Instance.SetFold(true);
                }

                Button("活动红点", () => {
                    Bean<DailyPlayMan>.Instance.DailyPlayHintTest();
                });
            }

            using(new GUILayout.HorizontalScope()) {
                Button("王者之战", () => Bean<TournamentMan>.Instance.TournamentTest());
                Button("测试bug report", () => Bean<BugReportMan>.Instance.SendBugReport(BugType.CoinLessThanZero, "auto test"));

                // The button shown is the opposite of the current module state: with cross-server
                // unlocked it offers to turn it off, otherwise to turn it on.
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CROSSED_SERVER))
                {
                    Button("一键不跨服", () => {
                        var command = new TaskDebugCommand();
                        command.SetCrossedServer(false);
                        Bean<NetworkMan>.Instance.SyncCommit(command);
                    });
                }
                else
                {
                    Button("一键跨服", () => {
                        var command = new TaskDebugCommand();
                        command.SetCrossedServer(true);
                        Bean<NetworkMan>.Instance.SyncCommit(command);
                    });
                }

                // The Lua state is queried on every GUI pass, so the label flips as soon as the
                // Lua flag changes.
                if (VirtualLuaMan.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ServerBattleMan", "IsDebugClosed"))
                {
                    Button("解除服战调试", () => {
                        VirtualLuaMan.Instance.CallStaticLuaFunc("FF.ServerBattleMan", "SetDebugClosed", false);
                    });
                }
                else
                {
                    Button("打开服战调试", () => {
                        VirtualLuaMan.Instance.CallStaticLuaFunc("FF.ServerBattleMan", "SetDebugClosed", true);
                    });
                }

                // The sign-up button is drawn only while the top tournament module is unlocked.
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TOP_TOURNAMENT))
                {
                    Button("众神之战报名", () => {
                        var command = new TaskDebugCommand();
                        command.AttendTopTournament();
                        Bean<NetworkMan>.Instance.SyncCommit(command);
                    });
                }
            }

            
            using (new GUILayout.HorizontalScope()) {
                // Same query-then-invert pattern as the server battle switch, applied to showing
                // gallery ids.
                if (VirtualLuaMan.Instance.CallStaticLuaFuncAndReturnBoolean("FF.GalleryMan", "IsDebugGalleryIdShow"))
                {
                    Button("不显示图鉴ID", () => {
                        VirtualLuaMan.Instance.CallStaticLuaFunc("FF.GalleryMan", "SetDebugShowGalleryId", false);
                    });
                }
                else
                {
                    Button("显示图鉴ID", () => {
                        VirtualLuaMan.Instance.CallStaticLuaFunc("FF.GalleryMan", "SetDebugShowGalleryId", true);
                    });
                }

                Button("进入三人房间", TaskUITool.OpenThreeTeamRoom);
            }

            using (new GUILayout.HorizontalScope("box"))
            {
                weddingRoleId = LongField("roleId", weddingRoleId);
                weddingServerId = IntField("serverId", weddingServerId);
                weddingCfgId = IntField("cfgId", weddingCfgId);
                // The callback reads the three wedding fields when it fires, so the last typed
                // values are sent.
                Button("进入婚礼仪式", () => {
                    var command = new TaskDebugCommand();
                    command.EnterWeddingTest(weddingRoleId, weddingServerId, weddingCfgId);
                    Bean<NetworkMan>.Instance.SyncCommit(command);
                }, 2);
            }

            using (new GUILayout.HorizontalScope("box"))
            {
                weddingFakeRoleCount = IntField("count", weddingFakeRoleCount);

                Button("婚礼嘉宾来袭", () => {
                    // Each wedding helper gets the same count from the field above.
                    VirtualLuaMan.Instance.CallStaticLuaFunc("FF.WeddingSceneMan", "FakeGuest", weddingFakeRoleCount);
                }, 2);

                Button("婚礼新郎来袭", () => {
                    VirtualLuaMan.Instance.CallStaticLuaFunc("FF.WeddingSceneMan", "FakeBridgeroom", weddingFakeRoleCount);
                }, 2);

                Button("婚礼新娘来袭", () => {
                    VirtualLuaMan.Instance.CallStaticLuaFunc("FF.WeddingSceneMan", "FakeBridge", weddingFakeRoleCount);
                }, 2);
            }
            // 众神之战兑换
            using (new GUILayout.HorizontalScope("box"))
            {
                topTournamentCredit = IntField("Credit", topTournamentCredit);
                // The credit value goes both to the server through the debug command and to the
                // local Lua manager, so client and server state are set together.
                Button("众神之战积分", () => {
                    var command = new TaskDebugCommand();
                    command.TopTournamentCredit(topTournamentCredit);
                    Bean<NetworkMan>.Instance.SyncCommit(command);

                    VirtualLuaMan.Instance.CallStaticLuaFunc("FF.TopTournamentMan", "DebugCredit", topTournamentCredit);
                }, 2);
            }

            using (new GUILayout.HorizontalScope("box"))
            {
                topTournamentDan = IntField("Dan", topTournamentDan);
                topTournamentFp = IntField("Fp", topTournamentFp);
                topTournamentZone = IntField("Zone", topTournamentZone);
                // Sends dan, fp and zone in that order to the robot debug command.
                Button("众神之战机器人", () => {
                    var command = new TaskDebugCommand();
                    command.TopTournamenRobot(topTournamentDan, topTournamentFp, topTournamentZone);
                    Bean<NetworkMan>.Instance.SyncCommit(command);
                }, 2);
            }

            using (new GUILayout.HorizontalScope())
            {
                optAugiteId = IntField("辉石Id", optAugiteId);
                Button("装备/卸掉辉石", () =>
                {
                    // Sends the typed id to the Lua augite manager; the same request both equips
                    // and unequips.
                    VirtualLuaMan.Instance.CallStaticLuaFunc("FF.AugiteMan", "RequestAugiteOpt", optAugiteId);
                });
            }

            using (new GUILayout.HorizontalScope())
            {
                Button("打开称号界面", TitleUITool.OpenTitlePage);
                Button("打开阵容推荐", HeroTool.OpenHeroTroopRecommendDialog);
                Button("ShowCaptain", CaptainUITool.OpenCaptainPage);
                // Hides the fight windows on the first press and restores them on the next; see
                // hiddenWindows.
                Button("ToggleBattleUI", ToggleBattleWindows);
            }

            using (new GUILayout.HorizontalScope())
            {
                strTitleId = TextField(strTitleId);
                Button("加称号", _AddTitle);
                Button("清除称号", ClearAllTitles);
            }
            
            using (new GUILayout.HorizontalScope())
            {
                // Uses a plain GUILayout.TextField, so the value is kept in testLoadBundle between
                // frames.
                testLoadBundle = GUILayout.TextField(testLoadBundle);
                Button("LoadBundle", () =>
                {
                    // Loads asynchronously. The log line runs only from the success callback and
                    // ignores the loaded object.
                    Singleton<ResourceManAsync>.Instance.CloneWithReference(testLoadBundle, go => {
                        LogMan.Log("Load success: {0}", testLoadBundle);
                    });
                });
            }

            using(new GUILayout.HorizontalScope("box")) {
                // captainUuid is shared with the upgrade row below, so editing it in either row
                // changes both.
                captainUuid = LongField("Captain Uuid", captainUuid);
                captainItemId = IntField("ItemId", captainItemId);
                captainItemCount = IntField("Count", captainItemCount);

                Button("CaptainLevelUp", () => Bean<CaptainMan>.Instance.CommitCaptainLevelUp(captainUuid, 1, captainItemId, captainItemCount));
            }

            using (new GUILayout.HorizontalScope("box"))
            {
                captainUuid = LongField("Captain Uuid", captainUuid);
                captainGrade = IntField("Grade", captainGrade);

                // Sends the grade from this row. The max-grade button below reuses the same
                // captainGrade value.
                Button("CaptainUpgrade", () => Bean<CaptainMan>.Instance.CommitCaptainUpgrade(captainUuid, captainGrade));
            }
            using (new GUILayout.HorizontalScope("box"))
            {
                Button("一键九重天", TestAllCaptainMaxGrade);
            }

            // Turns off all four audio settings and also mutes the engine buses directly, so sound
            // stops even if the settings take effect later.
            Button("StopAudio", () => {
                Bean<SettingsMan>.Instance.MusicEnabled = false;
                Bean<SettingsMan>.Instance.VoiceSoundEnabled = false;
                Bean<SettingsMan>.Instance.CutAnimationEnabled = false;
                Bean<SettingsMan>.Instance.SoundEffectEnabled = false;

                Unique.Audio.AudioEngine.MuteBgm(true);
                Unique.Audio.AudioEngine.MuteSfx(true);
                Unique.Audio.AudioEngine.MuteVoice(true);
            });

            //测试邮件
            using (new GUILayout.HorizontalScope())
            {
                // Mail id typed here is read by the Send callback when it is pressed.
                mailId = IntField("MailId:", mailId);
                Button("Send", () => 
                {                          
                    var command = new TaskDebugCommand();
                    command.QueueSendMail(mailId);
                    Bean<NetworkMan>.Instance.SyncCommit(command);
                });
            }

            Button("UrgentMessage", () => {
                var command = new TaskDebugCommand();
                command.QueueSendUrgentMessage();
                Bean<NetworkMan>.Instance.SyncCommit(command);
            });

            using(new GUILayout.HorizontalScope()) {
                Button("ClearSpirit", ClearSpirit);
                // Roll message id starts at 1 and is sent through the debug command by the button
                // next to it.
                rollMsgId = IntField("RollMsg:", rollMsgId);
                Button("Send", () =>
                {
                    var command = new TaskDebugCommand();
                    command.QueueSendRollMessage(rollMsgId);
                    Bean<NetworkMan>.Instance.SyncCommit(command);
                });
            }
            
            using(new GUILayout.HorizontalScope()) {
                Button("ClearMirror", ClearMirror);
                Button("BackupMirror", BackupMirror);
            }
 
            using(new GUILayout.HorizontalScope())
            {
                Button("清除入侵时间", ClearInvasionTime);
            }
            using(new GUILayout.HorizontalScope()) {
                animationId = IntField("id", animationId);
                Button("PlayAnim", () => {
                    // Clears the tutorial's record of this animation first, only when DataRun, its
                    // role and its tutorial all exist, so the animation can play again.
                    if (Singleton<DataRun>.Instance != null
                        && Singleton<DataRun>.Instance.role != null
                        && Singleton<DataRun>.Instance.role.tutorial != null)
                    {
                        Singleton<DataRun>.Instance.role.tutorial.RemoveAnimation(animationId);
                    }
                    // The leader's stage unit is registered as the "animcaller" input only when a
                    // host leader exists; otherwise the animation plays without a caller.
                    var ctx = new FFAnimRuntimeContext();
                    var hero = Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
                    if (hero != null)
                    {
                        ctx.AddInputResource("animcaller", hero.stageUnit);
                    }

                    AnimPreloader.PreloadAndPlay(animationId, ctx);
                });
            }

            using (new GUILayout.HorizontalScope())
            {
            	// Creates the preload section on demand so its count can be edited even when the
            	// config loaded without one.
            	if (Config.fight != null)
            	{
        			if (Config.fight.preload == null)
        				Config.fight.preload = new ConfFight.Preload();
                    Config.fight.preload.preloadCount = IntField("Preload Count", Config.fight.preload.preloadCount);
                }
            }

            using (new GUILayout.VerticalScope("box"))
            {
                NavimeshCameraRenderer nr = Unity.GUI3DRoot.GetNavimeshCameraRenderer();
                // The mesh toggle appears only when a navmesh camera renderer exists.
                if (nr != null) nr.showInScene = GUILayout.Toggle(nr.showInScene, "Show Mesh");
                
                stageID = IntField("move To:", stageID);
                // For a positive stage id, the NPC move buttons are rebuilt from config on every
                // GUI pass. A value of zero or less hides them.
                if (stageID > 0)
                {
                    DrawBtnGrids(this._GetNPCCmdList(stageID).ToArray());
                }
            }

            Button("SendPos", () => Bean<CityMan>.Instance.SendCurrentPos());
            Button("UI Lock", () => Bean<UIMan>.Instance.architectureMan.PrintUILockReasons());

            using (new GUILayout.VerticalScope("box"))
            {
                // Wraps the five style fields so RefreshStyle runs once, only in the pass where
                // one of them changed.
                BeginChangeCheck();
                Bean<ConsoleCore>.Instance.MinButtonHeightInch_Mobile = FloatField("移动平台按钮最小高度（英寸，0.4英寸=1cm）", Bean<ConsoleCore>.Instance.MinButtonHeightInch_Mobile);
                Bean<ConsoleCore>.Instance.MinButtonCountInScreen = IntField("行最小按钮数", Bean<ConsoleCore>.Instance.MinButtonCountInScreen);
                Bean<ConsoleCore>.Instance.MaxButtonCountInScreen = IntField("行最大按钮数", Bean<ConsoleCore>.Instance.MaxButtonCountInScreen);
                Bean<ConsoleCore>.Instance.FontToBh = FloatField("字体号数与按钮高度比", Bean<ConsoleCore>.Instance.FontToBh);
                Bean<ConsoleCore>.Instance.ButtonAspect = FloatField("按钮纵宽比", Bean<ConsoleCore>.Instance.ButtonAspect);
                if (EndChangeCheck()) {
                    Bean<ConsoleCore>.Instance.RefreshStyle();
                }
            }

            using(new GUILayout.VerticalScope("box")) {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Builds a text snapshot of Unity's cache state for display below.
                sb.AppendFormat("Catching.enabled:                   {0}\n", Caching.enabled);
                sb.AppendFormat("        .ready:                     {0}\n", Caching.ready);
                sb.AppendFormat("        .compressionEnabled:        {0}\n", Caching.compressionEnabled);
                sb.AppendFormat("        .expirationDelay:           {0}\n", Caching.expirationDelay);
                // long.MaxValue means no disk limit, so both the maximum and the free space are
                // shown as unlimited rather than as a byte count.
                sb.AppendFormat("        .maximumAvailableDiskSpace: {0}\n", Caching.maximumAvailableDiskSpace == long.MaxValue ? "无限" :StringUtil.BytesFormatString(Caching.maximumAvailableDiskSpace));
                sb.AppendFormat("        .spaceFree:                 {0}\n", Caching.maximumAvailableDiskSpace == long.MaxValue ? "无限" :StringUtil.BytesFormatString(Caching.spaceFree));
                sb.AppendFormat("        .spaceOccupied:             {0}\n", StringUtil.BytesFormatString(Caching.spaceOccupied));
                GUILayout.Label("" + sb);
                Button("清WWWCache", () => Caching.CleanCache());
            }
            
            using(new GUILayout.HorizontalScope("box")) {
                Button("发Warning", () => LogMan.Warning("控制台主动触发测试警告 LogMan.Warning {0} {1}", "参数0", "参数1"));
                Button("发Error", () => LogMan.Error("控制台主动触发测试错误 LogMan.Error {0} {1}", "参数0", "参数1"));
                Button("发Crash", () => LogMan.Crash("控制台主动触发测试崩溃 LogMan.Crash {0} {1}", "参数0", "参数1"));

                // Starts DeadLoop with a 3-second delay and a 120-second busy wait.
                Button("死循环120秒", () => CoroutineHost.RunCoroutine(DeadLoop(3f, 120f)));

                Button("设备Exception", () => AndroidCaller.Call("DEBUG_Throw_Exception"));
            }
            using(new GUILayout.HorizontalScope("box")) {
                Button("测试内存", () => {
                    // PSS is reported in kilobytes; dividing by 1024 gives whole megabytes, so
                    // 2,100,000 KB shows as 2050 MB.
                    LogMan.Log("内存：\t\t{0}MB", MemoryInfo.GetMemoryPssKb() / 1024);
                    LogMan.Log("dumpsys meminfo: {0}", MemoryInfo.GetDumpsysMemoryInfo());
                });
                // The label reflects the current state of the tick flag, and each press inverts it
                // and logs the new value.
                Button("Tick\nMemInfo:" + (MemInfoHelper.Instance.TickMemInfo ? "On" : "Off"), () => {
                    MemInfoHelper.Instance.TickMemInfo = !MemInfoHelper.Instance.TickMemInfo;
                    LogMan.Log("TickMemInfo: {0}", MemInfoHelper.Instance.TickMemInfo);
                });
            }

            using(new GUILayout.HorizontalScope("box")) {
                Button("清掉配置", KickConfigTool.Kick);
            }

            using(new GUILayout.VerticalScope("box")) {
                Button("微信分享", ShareByWeChatMoments);
                Button("新浪微博分享", ShareBySinaWeibo);
                // Despite its label, the Weibo check button runs IsClientValidSinaWeibo, which
                // logs the stored patch package entries.
                Button("检查微信valid", IsClientValidWechat);
                Button("检查微博valid", IsClientValidSinaWeibo);
            }

            using(new GUILayout.VerticalScope("box")) {
                BeginChangeCheck();
                // The toggle always shows the current AppConfig value, and the debug config file
                // is rewritten only when the user changes it.
                postEventDebug = ToggleField("wwise调试", AppConfig.debug.debugPostEvent);
                if (EndChangeCheck()) {
                    ChangePostEventDebugState(postEventDebug);
                }
            }


            using (new GUILayout.VerticalScope("box")) {
                // The inspector needs button width zero and unwrapped labels. The finally block
                // puts the shared skin back even if inspection throws, otherwise every later GUI
                // draw would keep these settings.
                try {
                    if (GUILayout.Button("加载全部配置")) {
                        if (Config.streamReader != null) Config.streamReader.ReadAll();
                    }
                    GUI.skin.button.fixedWidth = 0;
                    GUI.skin.label.wordWrap = false;
                    inspector.Inspect("Options", "Options", inspector.options);
                    inspector.Inspect("Config/Res", "Config/Res", InspectorSystem.GetContent());
                }
                catch (Exception e) {
                    // Inspection errors are logged as warnings and swallowed so the rest of the
                    // console keeps drawing.
                    Debug.LogWarning(string.Format("insp exception {0}", Global.FormatException(e)));
                }
                finally {
                    GUI.skin.button.fixedWidth = bw;
                    GUI.skin.label.wordWrap = true;
                }
            }
        }

        /// <summary>
        /// Picker state machine. A pick mode highlights every label and collects picks until any
        /// click moves it to ShowAndWaitClick, and a further click clears the picks and leaves
        /// full-screen mode.
        /// </summary>
        private void OnGUIFullScreen()
        {
            switch (this.localeFullScreen)
            {
                case LocaleFullScreen.PickWidget:
                    HighlightAllLocale();
                    // The previous pick is passed back in so the selection persists across GUI
                    // passes until a click ends this step.
                    localePicked = Unity.FFNGUIDebug.PickWidget("Please click a label", typeof(UILabel), localePicked);
                    if (Unity.FFNGUIDebug.ClickAnyWhere()) this.localeFullScreen = LocaleFullScreen.ShowAndWaitClick;
                    break;
                case LocaleFullScreen.PickWidgetAll:
                    HighlightAllLocale();
                    localeListPicked = Unity.FFNGUIDebug.PickAllWidgets("Please click a label", typeof(UILabel), localeListPicked);
                    if (Unity.FFNGUIDebug.ClickAnyWhere()) this.localeFullScreen = LocaleFullScreen.ShowAndWaitClick;
                    break;
                case LocaleFullScreen.ShowAndWaitClick:
                    HighlightPicked();
                    ShowPickedText();
                    if (Unity.FFNGUIDebug.ClickAnyWhere())
                    {
                        // Picks are cleared before leaving so the next Pick session starts empty.
                        ClearPicked();
                        this.FullScreen = false;
                    }
                        break;
            }
        }
        private void HighlightAllLocale()
        {
            // Scans every UILabel in the scene on every pass, outlining each one without fill.
            foreach(UILabel label in GameObject.FindObjectsOfType(typeof(UILabel))) HighLight(label, false);
        }
        private void HighlightPicked()
        {
            // Casts to UILabel because the picker was asked for that type only.
            if (localePicked != null) HighLight((UILabel) localePicked, true);
            if (localeListPicked != null) foreach (var w in localeListPicked) HighLight((UILabel) w, true);
        }

        private static void HighLight(UILabel label, bool fill)
        {
            if (label != null)
            {
                // Green marks a label whose text the locale tracer has source info for; white
                // marks text without that info.
                var reportColor = LocaleTracer.HasInfo(label.text) ? Color.green : Color.white;
                Unity.FFNGUIDebug.HighLightWidget(label, reportColor, fill);
            }
        }

        private void ShowPickedText()
        {
            using (new GUILayout.VerticalScope("box"))
            {
                // A single pick takes priority; the list is shown only when no single label was
                // picked.
                if (localePicked != null)
                {
                    ShowLocaleText((UILabel) localePicked);
                }
                else if (localeListPicked != null)
                {
                    for (int i = 0; i < localeListPicked.Count; i++)
                    {
                        GUILayout.Label("Label " + i + ":");
                        ShowLocaleText((UILabel) localeListPicked[i]);
                    }
                }
                else
                {
                    GUILayout.Label("Nothing picked. Click anywhere to contine");
                }
            }
        }

        private void ShowLocaleText(UILabel label)
        {
            string text = label.text;
            // Asks the tracer for the keys behind this text, joined by newline plus tab; null
            // means no trace exists.
            string keys = LocaleTracer.ExtractInfo(text, "\n\t");
            if (keys == null)
            {
                // Text wrapped in "!!" on both ends is reported as a missing locale entry; any
                // other untraced text is reported as having no key.
                bool broken = text.StartsWith("!!") && text.EndsWith("!!");
                if (broken) GUILayout.Label("\tWarning: locale is not found!\n\t没有找到Locale");
                else        GUILayout.Label("\tNo locale key. 没有 locale key.");
            } else
            {
                GUILayout.Label("\tKey(s):  " + keys);
            }
            // Long text is cut to its first 2000 characters, so a 5000-character label shows only
            // characters 0 through 1999.
            GUILayout.Label("\tContent: " + (text.Length > 2000 ? text.Substring(0, 2000) : text) ?? "");
        }

        private void ClearPicked()
        {
            localePicked = null;
            localeListPicked = null;
        }

        /// <summary>
        /// After one frame and the given delay, spins without yielding until the wall-clock end
        /// time, holding whichever thread drives the coroutine for the full span. Called with 3 and
        /// 120, it blocks for about 120 seconds starting about 3 seconds after the press.
        /// </summary>
        private IEnumerator DeadLoop(float delaySeconds, float totalSeconds)
        {
            yield return null;
            yield return new WaitForSeconds(delaySeconds);
            var end = DateTime.Now + TimeSpan.FromSeconds(totalSeconds);
            while (DateTime.Now < end)
            {
                // 死得其所。。。
            }
        }

        private void ToggleBattleWindows()
        {
            // Disposing each stored handle is the restore step. Clearing the list afterward makes
            // the next call take the hide branch again.
            if (hiddenWindows.Count > 0)
            {
                foreach (var w in hiddenWindows)
                {
                    w.Dispose();
                }
                hiddenWindows.Clear();
            }
            else
            {
                // Hides four fight windows and keeps their handles; the shared true argument is
                // passed the same way to each.
                hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdFightMain, true));
                hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdFightDynamicInfo, true));
                hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdJoyStick, true));
                hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdFightPlayMode, true));
            }
        }

        /// <summary>
        /// Returns one button per normal monster in the stage template. It returns an empty list
        /// when the stage id is not in config, and skips entries that are not normal monsters or
        /// whose NPC template is missing.
        /// </summary>
        private List<ConsolePage.Cmd> _GetNPCCmdList(int stageID)
        {
            var st = Config.Get<StageTemplate>(stageID);
            List<ConsolePage.Cmd> cmds = new List<Cmd>();
            if (st == null) return cmds;

            foreach (var v in st.normalMonsterDatas)
            {
                var normalMonster = v as NormalMonsterMetadata;
                if (normalMonster == null) continue;
                var npc = Config.Get<NPCTemplate>(normalMonster.monsterTemplateID);
                if( npc != null ) {
                    // normalMonster is declared inside the loop, so each closure keeps its own
                    // monster position and the shared stageID.
                    cmds.Add(new ConsolePage.Cmd(npc.GetDisplayInfo(), () => {
                        var hero = Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
                        hero.Behavior.MoveToAndNotify(stageID, normalMonster.position);
                    }));
                }

            }
            return cmds;
        }

        private void ClearSpirit()
        {
            var command = new TaskDebugCommand();
            command.QueueClearSpirit();
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        private void ClearMirror()
        {
            var command = new TaskDebugCommand();
            // Clearing and backing up the mirror both use QueueTestMirror and differ only in the
            // argument, 0 here and 1 in BackupMirror.
            command.QueueTestMirror(0);
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        private void BackupMirror()
        {
            var command = new TaskDebugCommand();
            command.QueueTestMirror(1);
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        /// <summary>
        /// Public static so other code can add a title by id without a page instance.
        /// </summary>
        public static void AddTitle(int id)
        {
            var command = new TaskDebugCommand();
            command.QueueAddTitle(id);
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        public static void ClearAllTitles()
        {
            var command = new TaskDebugCommand();
            command.QueueClearAllTitles();
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        public static void ClearInvasionTime()
        {
            var command = new TaskDebugCommand();
            command.QueueClearInvasionTime();
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        private void _AddTitle()
        {
            int id;
            // Non-numeric or empty input is ignored silently, so nothing is sent.
            if (Int32.TryParse(strTitleId, out id))
            {
                AddTitle(id);
            }
        }

        private static void ShareByWeChatMoments()
        {
            ShareContent content = new ShareContent();
            content.SetText("this is a test string for weixinmoments.");
            // Uses the local share image when the file exists; otherwise it falls back to a fixed
            // remote image URL.
            if (FileUtils.FileExists(Bean<ShareMan>.Instance.ShareImagePath))
                content.SetImagePath(Bean<ShareMan>.Instance.ShareImagePath);
            else
                content.SetImageUrl("http://f1.sharesdk.cn/imgs/2014/02/26/owWpLZo_638x960.jpg");
            // The same share type is used by both share tests.
            content.SetShareType(2);
            Bean<ShareMan>.Instance.ShareContent(PlatformType.WeChatMoments, content);
        }

        private static void ShareBySinaWeibo()
        {
            ShareContent content = new ShareContent();
            content.SetText("this is a test string for weibo.");
            if (FileUtils.FileExists(Bean<ShareMan>.Instance.ShareImagePath))
                content.SetImagePath(Bean<ShareMan>.Instance.ShareImagePath);
            else
                content.SetImageUrl("http://f1.sharesdk.cn/imgs/2014/02/26/owWpLZo_638x960.jpg");
            content.SetShareType(2);
            Bean<ShareMan>.Instance.ShareContent(PlatformType.SinaWeibo, content);
        }

        private static void IsClientValidWechat()
        {
            if (Bean<ShareMan>.Instance.IsClientValid(PlatformType.WeChatMoments))
            {
                LogMan.Info("wechatmoments valid");
            }
            else
            {
                LogMan.Info("wechatmoments invalid");
            }
        }

        private static void IsClientValidSinaWeibo()
        {
            // Logs one line per stored patch package entry with its file, hashes, size, path and
            // status. Nothing is logged when the dictionary is null.
            var dict = Bean<SettingsMan>.Instance.dataSaveGlobal.patch_package_info;
            if (dict != null)
            {
                foreach (var kv in dict)
                {
                    LogMan.Info("packagefile {0}, md5 {1}, size {2}, filepath {3}, innerfilemd5 {4}, status {5}", kv.Value.packagefile, kv.Value.md5, kv.Value.packageSize, kv.Value.filepath, kv.Value.innerfilemd5, kv.Value.status);
                }
            }
        }

        private static void ChangePostEventDebugState(bool ifdebug)
        {
            // Creates the parent directory first so the XML write does not fail on a fresh
            // install. It then writes the current debug config with the new flag under the "debug"
            // root.
            string xmlPath = AppConfig.path.DebugXML;
            FileUtils.CreateParentDirectoryIfNeed(xmlPath);
            var originDebug = AppConfig.debug;
            originDebug.debugPostEvent = ifdebug;
            XMLUtil.Write(xmlPath, originDebug, typeof(ConfDebug), "debug");
        }


        private void TestAllCaptainMaxGrade()
        {
            var command = new TaskDebugCommand();
            // Sends the grade typed in the CaptainUpgrade row, together with a fixed 0.
            command.QueneSetAllCaptainGrade(captainGrade, 0);
            Bean<NetworkMan>.Instance.SyncCommit(command);
        }

        private void BeginTestGFX()
        {
            // Selects main bundles whose loading path, normalised to forward slashes, contains
            // "/main/gfx/". It logs the selected and total counts, then starts an async load for
            // each one.
            IDebugBundle dbd = Singleton<BundleDependency>.Instance;
            string[] mainBundles = dbd.GetMainBundles();
            List<string> gfxMainBundles = new List<string>();
            foreach (var b in mainBundles)
            {
                var fullPath = Singleton<BundlePathMan>.Instance.GetBundlePathUseForLoading(b);
                if (fullPath != null && fullPath.UnixLike().Contains("/main/gfx/")) gfxMainBundles.Add(b);
            }
            LogMan.Log("TestGFX count:{0}, total count:{1}", gfxMainBundles.Count, mainBundles.Length);
            // The counter is advanced inside the body so each callback keeps its own 1-based
            // index. The first bundle logs 1 and the third logs 3, whatever order the loads finish
            // in.
            for (int i = 0; i < gfxMainBundles.Count;)
            {
                var bundle = gfxMainBundles[i];
                var index = ++i;
                Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(bundle, obj => { LogMan.Log("TestGFX load success {0} {1}", index, bundle);
                });
            }
        }

        private void TestOpenAndroidMarket()
        {
            // An error message is shown when the market cannot be opened. The message text names a
            // non-Android platform or a missing URL as possible causes.
            var success = Bean<ActivityMan>.Instance.OpenAndroidMarket();
            if (!success)
                UIUtils.ShowSystemErrorMessage("暂时无法打开google play，可能不是Android，可能没配url");
        }

        /// <summary>
        /// Despite its name, this method opens the card equip list window.
        /// </summary>
        private void TestOpenIOSMarket()
        {
            var cmd = new GUIChangeCardEquipList.Cmd();
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }

        private void TestGoogleAchivement()
        {
            // Reports a fixed achievement id string to the SDK unlock callback.
            Bean<SDKMan>.Instance.OnAchivementUnlocked("ACHIEVEMENT_ID");
        }
	}
}
