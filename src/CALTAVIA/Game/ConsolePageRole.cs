/*
 * Draws an IMGUI debug panel for the current account and role, and turns its buttons into
 * TaskDebugCommand requests sent with NetworkMan.SyncCommit. OnGUI runs every frame and keeps the
 * text boxes' contents in string fields; a button press parses that text through CallTemplate and
 * passes the number to a public static helper, which other code can also call directly. Quick role
 * creation is a chain of event handlers: CreateRole commits a create, _OnRoleCreateSuccess logs
 * the role in, and _OnRoleLoginSuccess marks the newbie dungeons finished and names the role; each
 * handler unsubscribes itself. The simulated-charge section builds a URL from saved settings or a
 * given DataSaveFakeCharge, requests it on a thread-pool thread and only logs the reply.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Net;
using Client.Character;
using LANRAREL;
using LANRAREL.Realm;
using System.Threading;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using Unique;
using System.Linq;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Passes "role" to the ConsolePage constructor. All state below is per page instance, while
    /// the numeric helpers are static and read no instance fields.
    /// </summary>
    public class ConsolePageRole : ConsolePage
    {
        /// <summary>
        /// Raw text of the input boxes. It survives between frames because each GUILayout.TextField
        /// call returns the edited text and OnGUI stores it back. It is parsed only when the
        /// matching button is pressed.
        /// </summary>
        string strExp = "";
        string strMoney = "";
        string strCash = "";
        string strVIPEXP = "";
        string strCarrer = "";
        string strMilitaryMoney = "";
        string strMilitaryRank = "";
        /// <summary>
        /// Target role id for the tutorial commands. OnGUI fills it with the current role id
        /// whenever it is empty.
        /// </summary>
        string strRoleId = "";
        string strActivityPoint = "";
        string strAchievementPoint = "";
        string strTowerPoint = "";
        /// <summary>
        /// The typed name is validated here and also read after login by _OnRoleLoginSuccess. If it
        /// is empty, a random name is used instead.
        /// </summary>
        string createRoleName = "";
        string strPrestige = "";
        string strFactionMoney = "";

        /// <summary>
        /// male and career are combined by CreateRole into the career code and the gender value.
        /// </summary>
        bool male = true;
        int career = 0;
        /// <summary>
        /// Empty until RecvLineID stores the server's reply to AskLineID.
        /// </summary>
        string lineID = string.Empty;
        /// <summary>
        /// The index chosen in this grid is the career value used in the formula in CreateRole, so
        /// reordering these labels changes which career code is sent.
        /// </summary>
        readonly string[] careerNames = new string[] { "剑士", "枪手", "法师" };

        /// <summary>
        /// Toggled by the settings button in FakeChargeArea. While it is true, the editable charge
        /// fields are drawn.
        /// </summary>
        bool openFakeChargeSettings = false;
        public ConsolePageRole () : base ("role") {}

        public override void OnGUI ()
        {
            using(new GUILayout.HorizontalScope())
            {
                using(new GUILayout.VerticalScope())
                {
                    // GetSelectedServer can return null when no server is picked, so the label
                    // shows "-" for both id and name.
                    ConfServerMultipleLanguage cs = Bean<ServerMan>.Instance.GetSelectedServer();
                    GUILayout.Label(string.Format("serverid:{0}[{1}]  lineid:{2}  {3}",cs != null ? cs.serverid.ToString() : "-",cs != null ? cs.Name : "-", lineID,Application.internetReachability));
                    GUILayout.Label(Bean<SyncLayer>.Instance.GetInfo());
                }
                if(GUILayout.Button("获取line id"))
                {
                    AskLineID();
                }
            }

            // Account and role ids are drawn only once a user exists. Role name and fraction
            // additionally need a role, since GetRole is dereferenced.
            if( Bean<UserMan>.Instance.HasUser() )
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label(string.Format("userid: {0}", Bean<UserMan>.Instance.GetUserId()));
                if (Bean<UserMan>.Instance.HasRole())
                {
                    GUILayout.Label(string.Format("roleid:{0}[{1}]", Bean<UserMan>.Instance.GetRoleId(), Bean<RoleMan>.Instance.GetRole().name));
                    GUILayout.Label(string.Format("fractionid:{0}", Bean<RoleMan>.Instance.GetRole().fraction));
                }
                GUILayout.EndHorizontal();
            }

            //deleterole
            //createrole
            DrawBtnGrids(new Cmd("deleterole", DeleteRole),
                new Cmd("一键跨天", () => SpanDay()),
                new Cmd("createrole", () => CreateRole()));
            // SelectionGrid returns the clicked index, so with three labels in three columns
            // career stays in 0..2.
            career = GUILayout.SelectionGrid(career, careerNames, 3);
            GUILayout.BeginHorizontal();
            male = GUILayout.Toggle(male, "男", GUILayout.Width(80));
            GUILayout.Label("名字：", GUILayout.Width(80));
            createRoleName = GUILayout.TextField(createRoleName, GUILayout.Width(100));
            // An empty name is not validated here; CreateRole then asks for a random name after
            // login.
            if (createRoleName != "")
            {
                if (!NameValidator.validate(createRoleName, true))
                {
                    GUILayout.Label("过长或非法字符");
                }
            }

            GUILayout.EndVertical();
            
            //设置指定的職業
            GUILayout.BeginHorizontal();
            GUILayout.Label("carrerid", GUILayout.Width(80));
            strCarrer = GUILayout.TextField(strCarrer, GUILayout.Width(100));
            // This parses with int.Parse rather than TryParse, so the box must hold a valid
            // integer and a role must exist when confirm is pressed. The value only changes the
            // local role object; no request is sent.
            Button("confirm", () =>
            {
                Bean<RoleMan>.Instance.GetRole().specailCarrer = int.Parse(strCarrer);
            });
            GUILayout.EndHorizontal();

            // The field is passed by ref so the edited text is written back to it. The Action is
            // one of the parameterless instance wrappers, which read that same field when clicked.
            CreateAddButton("Exp", ref strExp, AddExp);
            CreateAddButton("Money", ref strMoney, AddMoney);
            CreateAddButton("Cash", ref strCash, AddCash);
            CreateAddButton("VIPExp", ref strVIPEXP, AddVIPEXP);
            CreateAddButton("Military Money", ref strMilitaryMoney, AddMilitaryMoney);
            
            GUILayout.BeginHorizontal();
            GUILayout.Label("Military Rank", GUILayout.Width(80));
            strMilitaryRank = GUILayout.TextField(strMilitaryRank, GUILayout.Width(100));
            // Set and Protocol read the same box and differ only in the is_protocol_test flag
            // passed to SetMilitaryRank(int, bool).
            Button("Set", SetMilitaryRank);
            Button("Protocol", SetMilitaryRankForProtocolTest);
            GUILayout.EndHorizontal();

            CreateAddButton("Activity Point", ref strActivityPoint, AddActivityPoint);
            CreateAddButton("Achievement Point", ref strAchievementPoint, AddAchievementPoint);
            CreateAddButton("Tower Point", ref strTowerPoint, AddTowerPoint);
            CreateAddButton("Prestige", ref strPrestige, AddPrestige);
            CreateAddButton("Faction Money", ref strFactionMoney, AddFactionMoney);

            // The id is prefilled only when the box is empty, so a typed id is kept. Clearing the
            // box makes it refill with the current role id on the next frame.
            if (string.IsNullOrEmpty(strRoleId) && Bean<RoleMan>.Instance != null && Bean<RoleMan>.Instance.GetRole() != null) strRoleId = Bean<RoleMan>.Instance.GetRole().id.ToString();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Tutorials Role ID", GUILayout.Width(80));
            strRoleId = GUILayout.TextField(strRoleId, GUILayout.Width(100));
            Button("Finish", FinishAllTutorials);
            Button("Clear", ClearAllTutorials);
            Button("View", GetAllTutorials);
            GUILayout.EndHorizontal();

            Button("RefreshMirror", RefreshMirror);

            FakeChargeArea();
        }

        /// <summary>
        /// Draws one row of label, text box and "Add" button.
        /// </summary>
        void CreateAddButton(string label_name, ref string input, Action function)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(label_name, GUILayout.Width(80));
            input = GUILayout.TextField(input, GUILayout.Width(100));
            Button("Add", function);
            GUILayout.EndHorizontal();
        }

        

        /// <summary>
        /// Sends a single queued day-rollover command and waits for nothing else.
        /// </summary>
        void SpanDay ()
        {
            TaskDebugCommand task = new TaskDebugCommand ();
            task.QueueSpanDay ();
            Bean<NetworkMan>.Instance.SyncCommit (task);
        }

        void DeleteRole ()
        {
            Bean<UserMan>.Instance.CommitRoleDelete ();
        }

        /// <summary>
        /// Does nothing unless the user is logged in and has an account without a role. These
        /// checks fail silently, as does an invalid typed name.
        /// </summary>
        public void CreateRole ()
        {
            if (Bean<SyncLayer>.Instance.IsUserLogined)
            {
                if (Bean<UserMan>.Instance.HasUser ())
                {
                    if (!Bean<UserMan>.Instance.HasRole ())
                    {
                        LogMan.Log ("一键建角");
                        // 先退出战斗
                        if (Singleton<Game>.Instance.GetFSMState () == GameFSMStateType.Battle)
                        {
                            Bean<DungeonMan>.Instance.DoCommonDungeonOver (true, false);
                        }

                        // Two codes per career, odd for male and even for female. For example,
                        // career 1 female gives 1*2+2 = 4, and career 0 male gives 1, so codes
                        // range 1..6.
                        int roleCarrer = career * 2 + (male ? 1 : 2);
                        int faceid = 1;
                        int hairid = 1;
                        int colorindex = 0;
                        // Checked again here because the button can be pressed while the warning
                        // is shown. An invalid name stops before any request is made.
                        if (createRoleName != "")
                        {
                            if (!NameValidator.validate(createRoleName, true)){
                                return;
                            }
                        }
                        if (male)
                        {
                            // Only faces and hairs of the chosen gender are candidates.
                            // UnityEngine.Random.Range with int arguments excludes the upper
                            // bound, so each index falls inside its array.
                            var faces = Config.ReadFullDict<ConfRoleFace> ().Values.Where (f=>f.gender == Gender.GENDERTYPE_MALE).ToArray();
                            var hairs =  Config.ReadFullDict<ConfRoleHair> ().Values.Where (h=>h.gender == Gender.GENDERTYPE_MALE).ToArray();
                            int fIdx = UnityEngine.Random.Range (0, faces.Length);
                            int hIdx = UnityEngine.Random.Range (0, hairs.Length);
                            faceid = faces [fIdx].id;
                            hairid = hairs [hIdx].id;
                            // The colour index is drawn from the chosen hair's own diy_colors
                            // array, so it always matches that hair.
                            colorindex = UnityEngine.Random.Range (0, hairs [hIdx].diy_colors.Length);
                        }
                        else
                        {
                            var faces = Config.ReadFullDict<ConfRoleFace> ().Values.Where (f=>f.gender == Gender.GENDERTYPE_FEMALE).ToArray();
                            var hairs =  Config.ReadFullDict<ConfRoleHair> ().Values.Where (h=>h.gender == Gender.GENDERTYPE_FEMALE).ToArray();
                            int fIdx = UnityEngine.Random.Range (0, faces.Length);
                            int hIdx = UnityEngine.Random.Range (0, hairs.Length);
                            faceid = faces [fIdx].id;
                            hairid = hairs [hIdx].id;
                            colorindex = UnityEngine.Random.Range (0, hairs [hIdx].diy_colors.Length);
                        }

                        // The name is sent empty; the real name is applied after login through
                        // CommitRoleRename. The gender argument uses the same 1 for male and 2 for
                        // female as the career formula.
                        Bean<UserMan>.Instance.CommitRoleCreate ("", roleCarrer, male ? 1 : 2, hairid, colorindex, faceid, 1);

                        // Assigning null first removes every earlier subscriber. Pressing the
                        // button twice therefore still leaves one handler, and the login chain
                        // starts only once.
                        Bean<UserMan>.Instance.OnRoleCreateSuccess = null;
                        Bean<UserMan>.Instance.OnRoleCreateSuccess += _OnRoleCreateSuccess;

                    }
                }
            }
        }

        /// <summary>
        /// Second step of the chain. It unsubscribes first, flags the role as new, and subscribes
        /// the login handler before committing the login so the reply cannot be missed.
        /// </summary>
        void _OnRoleCreateSuccess (long roleid)
        {
            Bean<UserMan>.Instance.OnRoleCreateSuccess -= _OnRoleCreateSuccess;
            Bean<UserMan>.Instance.isNewRole = true;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += _OnRoleLoginSuccess;
            Bean<UserMan>.Instance.CommitRoleLogin ();
        }

        /// <summary>
        /// Runs after a rename attempt. On success it stops animations, hides the movie player and
        /// leaves the current scene by exiting battle or returning to the main city. It
        /// unsubscribes whether or not the rename succeeded.
        /// </summary>
        void _OnRoleRenameReturn (bool suc, string name)
        {
            if( suc )
            {
                Debug.Log(name);
                Anim.AnimManager.Instance.KillAllAnims();
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMoviePlayer);
                if (Singleton<Game>.Instance.GetFSMState () == GameFSMStateType.BattleResult) Singleton<Game>.Instance.ExitBattle ();
                else Singleton<Game>.Instance.BackToMainCity ();
            }
            Bean<UserMan>.Instance.onRoleRenameReturn -= _OnRoleRenameReturn;
        }

        /// <summary>
        /// Last step after login. The three dungeon ids come from the role-creation config, and
        /// _FinishDungeon skips any that are already finished.
        /// </summary>
        void _OnRoleLoginSuccess (NetRoleData data)
        {
            Bean<UserMan>.Instance.OnRoleLoginSuccess -= _OnRoleLoginSuccess;

            // The player manager is initialised before any further requests are sent for the new
            // role.
            PlayerManager.Instance.Init();
            
            _FinishDungeon (Config.rolecreateprocess.short_process.newbie_dungeon_id_01);
            _FinishDungeon (Config.rolecreateprocess.long_process.newbie_dungeon_id_02);
            
            _FinishDungeon (Config.rolecreateprocess.prologue_dungeon_id_01);

            // A rename is only needed when the role still has no name. The rename handler is
            // subscribed before the commit so it receives the reply.
            if (!Bean<RoleMan>.Instance.HasRoleName())
            {
                Bean<UserMan>.Instance.onRoleRenameReturn += _OnRoleRenameReturn;
                if (string.IsNullOrEmpty(createRoleName))
                {
                    // The random-name source may have nothing ready and return empty. In that case
                    // the rename waits for OnRandomNamesCome.
                    string _name = Bean<RandomNameMan>.Instance.GetRandomName(male, true);
                    if (!string.IsNullOrEmpty(_name))
                    {
                        Bean<UserMan>.Instance.CommitRoleRename(_name);
                    }
                    else
                    {
                        Bean<RandomNameMan>.Instance.OnRandomNamesCome += _OnRandomNamesCome;
                    }
                }
                else
                {
                    Bean<UserMan>.Instance.CommitRoleRename(createRoleName);
                }
            }
        }


        /// <summary>
        /// Called when random names arrive. It asks again with false as the second argument. If the
        /// name is still empty, no rename is sent, but the handler unsubscribes either way so it
        /// fires at most once.
        /// </summary>
        void _OnRandomNamesCome()
        {
            string _name = Bean<RandomNameMan>.Instance.GetRandomName(male, false);
            if (!string.IsNullOrEmpty(_name))
            {
                Bean<UserMan>.Instance.CommitRoleRename(_name);
            }
            Bean<RandomNameMan>.Instance.OnRandomNamesCome-= _OnRandomNamesCome;
        }

        /// <summary>
        /// Queues a dungeon-state update only when DungeonMan does not already report the dungeon
        /// as finished, avoiding a redundant request.
        /// </summary>
        void _FinishDungeon (int dungeonID)
        {
            if (!Bean<DungeonMan>.Instance.IsFinished (dungeonID))
            {
                TaskDebugCommand _task = new TaskDebugCommand ();
                _task.QueueUpdateDungeon (dungeonID, 3 /*DUINFO_FINISHED=3*/);
                Bean<NetworkMan>.Instance.SyncCommit (_task);
            }
        }

        /*
        * 外部调用
        */
        public static void AddExp(int value)
        {
            // Same pattern in each static helper below: a fresh task, one queued command carrying
            // the value unchanged, then SyncCommit. Signs are not checked, so a negative value is
            // sent as typed.
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddRoleExp(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddMoney(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddMoney(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddCash(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddCash(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddVipExp(int value)
        {
            // Unlike the other helpers, this also adds the amount to VIPMan locally before
            // committing. As a result, SetVipLevel sees the new total without waiting for a reply.
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddVIPEXP(value);
            Bean<VIPMan>.Instance.AddVIPExp(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddMilitaryMoney(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddMilitaryMoney(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddActivityPoint(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddActivityPoint(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddAchievementPoint(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddAchievementPoint(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddTowerPoint(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddTowerPoint(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public static void AddPrestige(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddPrestige(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        
        public static void AddFactionMoney(int value)
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueAddFactionMoney(value);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        //一次性直接到指定等级
        public static void SetVipLevel(int value)
        {
            // The target is clamped to the VIP table's index range 0..count-1. Cumulative
            // experience is compared: with current level 2, 50 exp into it, 100 needed to reach
            // level 2 and 1000 to reach level 5, target 5 adds 1000 - 150 = 850. A target at or
            // below the current level sends nothing.
            value = FFMathf.Clamp(value, 0, Config.ReadFullDict<ConfVIP>().Count - 1);
            int vipLv = Bean<VIPMan>.Instance.GetVIPLevel();
            if (value > vipLv)
            {
                int myTotalExp = Bean<VIPMan>.Instance.GetVIPExp() + Bean<VIPMan>.Instance.GetReqExpTotalExpByLevel(vipLv);
                int totalNeedExp = Bean<VIPMan>.Instance.GetReqExpTotalExpByLevel(value);
                int chooseExp = totalNeedExp - myTotalExp;
                AddVipExp(chooseExp);
            }
        }

        public static void SetMilitaryRank(int rank)
        {
            // Public entry point; always sends a normal, non-protocol-test request.
            SetMilitaryRank(rank, false);
        }

        /// <summary>
        /// Requires login. With tmpCharge null, the URL comes from the saved global fakechargeinfo
        /// through UserFormatUrl. Otherwise the given object's DefaultFormatUrl is used, which also
        /// receives the selected server's name and id.
        /// </summary>
        public static void FakeCharge (DataSaveFakeCharge tmpCharge = null)
        {
            if (!Bean<SyncLayer>.Instance.IsUserLogined)
            {
                LogMan.Error("FakeCharge: 喂喂喂，请登陆了再用呀！");
                return;
            }
            SDKInfo _info = Bean<SDKMan>.Instance.SdkInfo;
            string _userId = _info.uid;
            // A channel of 0 is treated as running without an SDK, so the game's own user id
            // replaces the SDK uid.
            if (_info.channel == 0) _userId = Bean<UserMan>.Instance.GetUserId ();
            // The order string joins a random number in 1..987644, the current time's string form
            // and a random number in 1..1023. The int Range upper bounds are exclusive.
            string _tmporder = string.Concat (UnityEngine.Random.Range (1, 987645).ToString (),
                                              Bean<TimeMan>.Instance.Now.ToString (),
                                              UnityEngine.Random.Range (1, 1024).ToString ());
            //从设置里面读取需要的数据来组url
            string _visitUrl = "";
            var _chargeInfo = tmpCharge;
            if (tmpCharge == null)
            {
                _chargeInfo = Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo;
                _visitUrl = _chargeInfo.UserFormatUrl (_tmporder, Bean<TimeMan>.Instance.Now.ToString (),
                                                   _userId, Bean<RoleMan>.Instance.RoleId.ToString ());
            }
            else
            { 
                _visitUrl = tmpCharge.DefaultFormatUrl(_tmporder, Bean<TimeMan>.Instance.Now.ToString (),
                                                       _userId, Bean<RoleMan>.Instance.RoleId.ToString (),
                                                       Bean<ServerMan>.Instance.GetSelectedServer().Name,
                                                       Bean<ServerMan>.Instance.GetSelectedServer().serverid);
            }
            // The HTTP request runs on a thread-pool thread so OnGUI is not blocked. The captured
            // URL is the only input, and the reply is only logged.
            ThreadPool.QueueUserWorkItem (o => VisitUrl (_visitUrl));
        }

        /// <summary>
        /// Skips URL building and requests the given URL as-is, under the same login check.
        /// </summary>
        public static void FakeChargeWithUrl (string url)
        {
            if (!Bean<SyncLayer>.Instance.IsUserLogined)
            {
                LogMan.Error ("FakeCharge: 喂喂喂，请登陆了再用呀！");
                return;
            }
            ThreadPool.QueueUserWorkItem (o => VisitUrl (url));
        }

        /// <summary>
        /// Only logs values useful for building a charge URL by hand; it sends nothing. The order
        /// printed here is generated separately and is not reused by FakeCharge.
        /// </summary>
        public static void PrintChargeRelatedInfo ()
        {
            if (!Bean<SyncLayer>.Instance.IsUserLogined)
            {
                LogMan.Error ("FakeCharge: 喂喂喂，请登陆了再用呀！");
                return;
            }

            var globalSetting = new DataSaveFakeCharge ();
            var strBuilder = "一些充值相关的信息,不够再加 : ";
            strBuilder += string.Format ("\n 当前时间 : {0}", Bean<TimeMan>.Instance.Now.ToString ());

            SDKInfo _info = Bean<SDKMan>.Instance.SdkInfo;
            if (_info.channel == 0)
            {
                strBuilder += string.Format ("\n 当前没有SDK UserId : {0}", Bean<UserMan>.Instance.GetUserId ());
            }
            else
            {
                strBuilder += string.Format ("\n 当前有SDK SdkInfo.uid : {0}", _info.uid);
            }
            string rnd = string.Concat (UnityEngine.Random.Range (1, 987645).ToString (),
                                              Bean<TimeMan>.Instance.Now.ToString (),
                                              UnityEngine.Random.Range (1, 1024).ToString ());
            strBuilder += string.Format ("\n 生成随机订单order : {0}", rnd);
            strBuilder += string.Format ("\n RoleId : {0}", Bean<RoleMan>.Instance.RoleId.ToString ());

            string _serveraddr = "";
            // A fresh DataSaveFakeCharge is used only to look up the default server address for
            // the selected server id.
            globalSetting.GetDefaultServerInfo (Bean<ServerMan>.Instance.GetSelectedServer ().serverid, out _serveraddr);
            strBuilder += string.Format ("\n 当前服务器名字 : {0} 地址 {1} id {2}",
                                         Bean<ServerMan>.Instance.GetSelectedServer ().name, _serveraddr, Bean<ServerMan>.Instance.GetSelectedServer ().serverid);
            LogMan.Log (strBuilder);
        }

        /// <summary>
        /// Runs on a pool thread. It reads the response line by line, appending "\n" after each
        /// line, so the logged text ends with a newline. Any exception, including the WebException
        /// that GetResponse throws for error status codes, is caught and logged by message only.
        /// </summary>
        static void VisitUrl (string url)
        {
            try
            {
                LogMan.Log ("FakeCharge: try visitUrl \n{0}", url);
                HttpWebRequest myHttp = (HttpWebRequest)WebRequest.Create (url);
                HttpWebResponse myHttpResponse = (HttpWebResponse)myHttp.GetResponse ();
                using(Stream receiveStream = myHttpResponse.GetResponseStream ())
                {
                    StreamReader sr = new StreamReader (receiveStream, Encoding.UTF8);
                    string recvstr = "";
                    string strTmp;
                    while ((strTmp = sr.ReadLine ()) != null)
                    {
                        recvstr += strTmp + "\n"; 
                    }
                    LogMan.Log ("Fake Charge return: {0}", recvstr);
                }
            }
            catch (Exception e)
            {
                LogMan.Error ("Fake Charge Exception occured: {0}", e.Message);
            }
        }

        static void SetMilitaryRank(int rank, bool is_protocol_test)
        {
            // Negative ranks are dropped here, so the protocol-test path also ignores them.
            if( rank >= 0 )
            {
                TaskDebugCommand task = new TaskDebugCommand ();
                task.QueueSetMilitaryRank(rank, is_protocol_test);
                Bean<NetworkMan>.Instance.SyncCommit (task);
            }
        }

        /// <summary>
        /// Runs Function only when the text parses as an int. Empty text, "12a" or a number beyond
        /// int range does nothing; "-5" passes through as -5.
        /// </summary>
        void CallTemplate(string arg, Action<int> Function)
        {
            int val;
            if (Int32.TryParse(arg, out val))
            {
                Function(val);
            }
        }

        /// <summary>
        /// These parameterless wrappers serve as button Actions. The call inside resolves to the
        /// static int overload of the same name by its signature.
        /// </summary>
        void AddExp()
        {
            CallTemplate(strExp, AddExp);
        }

        void AddMoney()
        {
            CallTemplate(strMoney, AddMoney);
        }

        void AddCash()
        {
            CallTemplate(strCash, AddCash);
        }

        void AddVIPEXP()
        {
            // The instance wrapper is spelled AddVIPEXP while the static target is AddVipExp, so
            // this button also updates VIPMan locally.
            CallTemplate(strVIPEXP, AddVipExp);
        }

        void AddMilitaryMoney()
        {
            CallTemplate(strMilitaryMoney, AddMilitaryMoney);
        }

        void AddActivityPoint()
        {
            CallTemplate(strActivityPoint, AddActivityPoint);
        }

        void AddAchievementPoint()
        {
            CallTemplate(strAchievementPoint, AddAchievementPoint);
        }

        void AddTowerPoint()
        {
            CallTemplate(strTowerPoint, AddTowerPoint);
        }

        void AddPrestige()
        {
            CallTemplate(strPrestige, AddPrestige);
        }

        void AddFactionMoney()
        {
            CallTemplate(strFactionMoney, AddFactionMoney);
        }


        void SetMilitaryRank()
        {
            CallTemplate(strMilitaryRank, SetMilitaryRank);
        }

        /// <summary>
        /// Cannot use CallTemplate because the target takes a second argument; otherwise it has the
        /// same parse-or-ignore rule.
        /// </summary>
        void SetMilitaryRankForProtocolTest()
        {
            int val;
            if (Int32.TryParse(strMilitaryRank, out val))
            {
                SetMilitaryRank(val, true);
            }
        }

        /// <summary>
        /// The role id is parsed as a long from the box, so the tutorial commands can target a role
        /// other than the current one.
        /// </summary>
        void FinishAllTutorials()
        {
            long val;
            if (Int64.TryParse(strRoleId, out val))
            {
                TaskDebugCommand task = new TaskDebugCommand();
                task.QueueAllTutorials(val);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        void ClearAllTutorials()
        {
            long val;
            if (Int64.TryParse(strRoleId, out val))
            {
                TaskDebugCommand task = new TaskDebugCommand();
                task.QueueClearAllTutorials(val);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        void GetAllTutorials()
        {
            long val;
            if (Int64.TryParse(strRoleId, out val))
            {
                TaskDebugCommand task = new TaskDebugCommand();
                task.QueueGetAllTutorials(val);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        /// <summary>
        /// Requests role info and registers RecvGetRoleInfo to store the reply.
        /// </summary>
        void SaveRoleInfo()
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.GetRoleInfo();
            task.OnFinish(RecvGetRoleInfo);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// The reply is handled in RecvLineID. The header label stays empty until it arrives.
        /// </summary>
        void AskLineID()
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.AddCommand(33, 0L, 0);
            task.OnFinish(RecvLineID);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvLineID(NetworkTask task)
        {
            TaskDebugCommand myTask = task as TaskDebugCommand;
            // Both casts use "as", so an unexpected task or result type gives null here.
            var returnValue = myTask.GetResult () as DebugCommand_Re;

            // The new value appears in the header label on the next OnGUI pass.
            lineID = returnValue.extraInfo;
        }

        void RecvGetRoleInfo(NetworkTask task)
        {
            TaskDebugCommand myTask = task as TaskDebugCommand;
            var returnValue = myTask.GetResult () as DebugCommand_Re;

            // An empty reply writes nothing. Otherwise FileMode.Create truncates any existing
            // file, and Encoding.UTF8.GetBytes writes the text without a byte-order mark.
            if (returnValue != null && !string.IsNullOrEmpty(returnValue.extraInfo) )
            {
                using (FileStream fs = new FileStream (Path.Combine (AppConfig.path.ExternalXMLConfigFolder, "designercustomizerole.dat"), FileMode.Create))
                {
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes (returnValue.extraInfo);
                    fs.Write (bytes, 0, bytes.Length);
                }
                
            }
        }

        void RefreshMirror()
        {
            TaskDebugCommand task = new TaskDebugCommand();
            task.QueueRefreshMirror();
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        //水平的 文字输入框
        string CreateHorizonTextField(string targetstr,string info){
            GUILayout.BeginHorizontal();
            GUILayout.Label(info,GUILayout.Width(85));
            // A null input draws no text box and returns "". A null setting therefore becomes an
            // empty string after the first frame it is shown.
            string rtval = "";
            if(targetstr != null) rtval = GUILayout.TextField(targetstr);
            GUILayout.EndHorizontal();
            return rtval;
        }
        void FakeChargeArea()
        {
            GUILayout.BeginVertical();

            // Called with no argument, so the URL is built from the saved settings edited below.
            if (GUILayout.Button("模拟充值", GUILayout.Width(150))) FakeCharge();

            //提供更多的设置
            if (GUILayout.Button("模拟充值设置>>", GUILayout.Width(150)))
            {
                // Each click flips the flag, so the settings fields open and close on alternate
                // clicks.
                openFakeChargeSettings = !openFakeChargeSettings;
            }
            if (openFakeChargeSettings)
            {
                // SaveGlobal is called only on frames where EndChangeCheck returns true, rather
                // than on every frame the fields are drawn.
                BeginChangeCheck();

                // 网址
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.baseUrl = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.baseUrl, "baseUrl");
                // AppID 应用 id
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.appId = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.appId, "appId");
                // 金额
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.amount = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.amount, "amount");
                // appOrder 订单
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.appOrder = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.appOrder, "appOrder");
                // payStatus 充值状态
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.payStatus = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.payStatus, "payStatus");
                // serverId 服务器 id
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.serverId = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.serverId, "serverId");
                // 签名
                Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.sign = CreateHorizonTextField(Bean<SettingsMan>.Instance.dataSaveGlobal.fakechargeinfo.sign, "sign");

                if (EndChangeCheck()) Bean<SettingsMan>.Instance.SaveGlobal();
            }

            // Logs charge-related values without sending a request.
            if (GUILayout.Button("打印相关信息", GUILayout.Width(150)))
            {
                PrintChargeRelatedInfo();
            }
            GUILayout.EndVertical();
        }
    }
}
