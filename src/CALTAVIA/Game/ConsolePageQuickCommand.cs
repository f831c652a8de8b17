/*
 * Runs a debug console page that executes small text command scripts. It shows each *.cmds file as
 * a button, lets the user type a script or load one into a text area, and exports ID lookup tables
 * from config data. RunFile and RunScript pass text to RunCommands. RunCommands splits each line
 * into tokens, handles delay, runfile, waitcallback, debugchat and setvar itself, and queues every
 * other line as a reflection call through Invoke. The static CommandQueue runs at most one queued
 * entry per TimeMan update and waits each entry's delay, in milliseconds, before taking the next.
 * Handlers read integers or setvar names through ParseCommand and forward them to other console
 * pages or game managers, while waitcallback stops a script and later reruns the same file from
 * the waiting line.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using CALTAVIA;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Metadata;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Script lines reach this class's methods through Invoke, which finds a method by the first
    /// token of the line, ignoring case. That is why nearly every handler below takes the whole
    /// token array as string[] args, with the command name in args[0].
    /// </summary>
    public class ConsolePageQuickCommand : ConsolePage
    {
        /// <summary>
        /// A first-in, first-out list of actions shared by every script run. It is hooked into the
        /// TimeMan update event only while it holds entries: the first Add into an empty queue
        /// subscribes Update, and taking the last entry or calling Clear unsubscribes it.
        /// </summary>
        class CommandQueue
        {
            class Command
            {
                /// <summary>
                /// A null Function marks a pause entry, which only moves the time gate forward and
                /// runs nothing.
                /// </summary>
                public Action Function;
                /// <summary>
                /// Milliseconds to wait after this entry is taken before the next entry may run,
                /// because Update compares it against realtime multiplied by 1000.
                /// </summary>
                public float DelayTime;
            }

            Queue<Command> CmdQueue_ = new Queue<Command>();
            /// <summary>
            /// Realtime in milliseconds before which Update takes nothing. It is set on every
            /// dequeue, so each entry's delay holds back the entry behind it rather than itself.
            /// </summary>
            float NextExecuteTime_ = 0;

            /// <summary>
            /// Takes at most one entry per update. Example: with Add(A,0), Add(null,500) and
            /// Add(B,0) queued, one frame runs A and sets the gate to now. A later frame takes the
            /// pause and sets the gate 500 ms ahead. B runs on the first frame after that gate
            /// passes.
            /// </summary>
            void Update()
            {
                float now = UnityEngine.Time.realtimeSinceStartup * 1000f;

                // This unlocked check skips idle frames cheaply. The count is tested again under
                // the lock because Add and Clear change the queue inside the same lock.
                if (CmdQueue_.Count <= 0 || NextExecuteTime_ >= now)
                    return;

                Command cmd = null;

                lock (CmdQueue_)
                {
                    if (CmdQueue_.Count <= 0)
                        return;

                    cmd = CmdQueue_.Dequeue();
                    
                    // Unsubscribing as the last entry leaves is the other half of the rule in Add.
                    // The next Add into an empty queue subscribes again, so the handler is
                    // attached once per busy period.
                    if (CmdQueue_.Count <= 0)
                        Bean<TimeMan>.Instance.UpdateEvent -= Update;
                }

                // The gate is set before the null check, so a pause entry still delays whatever
                // follows it.
                NextExecuteTime_ = now + cmd.DelayTime;
                if (null == cmd.Function)
                    return;

                cmd.Function();
                // The closure reference is dropped before the object goes back to the pool, so a
                // reused Command does not keep old captured state alive.
                cmd.Function = null;

                ObjectPool<Command>.Dealloc(cmd);
            }

            public void Add(Action function, float delay_time)
            {
                // Command objects come from ObjectPool and go back to it after they run. A new
                // entry therefore has its fields overwritten here rather than freshly constructed.
                Command cmd = ObjectPool<Command>.Alloc();
                cmd.Function = function;
                cmd.DelayTime = delay_time;

                lock (CmdQueue_)
                {
                    // Subscribe only when the queue goes from empty to non-empty, which matches
                    // the unsubscribe in Update and Clear.
                    if (CmdQueue_.Count <= 0)
                        Bean<TimeMan>.Instance.UpdateEvent += Update;
                    CmdQueue_.Enqueue(cmd);
                }
            }

            /// <summary>
            /// Drops every pending entry, pauses included, and detaches Update. NextExecuteTime_ is
            /// left as it was, so an entry added right after may still wait out the last gate.
            /// </summary>
            public void Clear()
            {
                lock (CmdQueue_)
                {
                    if (CmdQueue_.Count <= 0)
                        return;

                    foreach (var cmd in CmdQueue_)
                    {
                        cmd.Function = null;
                        ObjectPool<Command>.Dealloc(cmd);
                    }
                    CmdQueue_.Clear();

                    Bean<TimeMan>.Instance.UpdateEvent -= Update;
                }
            }
        }

        /// <summary>
        /// Static, so the button list is built once per process for all page instances, and files
        /// added later appear only after a restart.
        /// </summary>
        static bool HasLoadButtonNames_ = false;
        /// <summary>
        /// Static and shared so the nested callback classes below can queue work without a page
        /// reference.
        /// </summary>
        static readonly CommandQueue CmdQueue_ = new CommandQueue();
        /// <summary>
        /// Set by the constructor to the most recently created page. The waitcallback handlers use
        /// it to call RunFile.
        /// </summary>
        private static ConsolePageQuickCommand Instance;
        /// <summary>
        /// Caches resolved methods by the method-name text as typed, without the class part. The
        /// first class resolved for a given name is reused for later lines using that name, and the
        /// lookup is case-sensitive, so different spellings are cached separately.
        /// </summary>
        private Dictionary<string, MethodInfo> MethodInfoes_ = new Dictionary<string, MethodInfo>();
        /// <summary>
        /// Each entry stays here from the moment a waitcallback line registers it until the resumed
        /// run reaches that same line again and removes it.
        /// </summary>
        List<CallbackParam> CallbackParams_ = new List<CallbackParam>();                          // 等待回调队列

        /// <summary>
        /// Inner keys are the file argument RunFile later receives, relative to the internal quick
        /// command folder, such as "a.cmds" or "cmd_x/a.cmds".
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> FileNameMaps_ = new Dictionary<string,Dictionary<string,string>>();// 按钮文件名和显示名称, 文件夹名称 -> <文件名， 显示名称>
        /// <summary>
        /// Names set by setvar lines. ParseCommand, IsDelayCommand and ParseWaitCallbackCommand
        /// fall back to this map when a token is not an integer.
        /// </summary>
        private Dictionary<string, int> Variables_ = new Dictionary<string,int>();

        /// <summary>
        /// Shared by the text area, RunFile (which loads a file body here) and Help (which puts the
        /// help text here). RunScript executes whatever it holds.
        /// </summary>
        private string CommandText_ = string.Empty;
        /// <summary>
        /// When false, clicking a file button only loads its body into the text area without
        /// running it.
        /// </summary>
        private bool ReadAndRun_ = true;

        /// <summary>
        /// Help file text cached after the first successful read. Later Help calls reuse it and
        /// ignore their file argument.
        /// </summary>
        string CommandListText_ = string.Empty;

        public ConsolePageQuickCommand()
            : base("<color=#00ff00>Quick Cmd</color>")
        {
            Instance = this;
        }

        public override void OnEnterPage()
        {
            base.OnEnterPage();
            // Builds the button map lazily on the first visit to the page. The static flag keeps
            // later visits from rescanning.
            _GetBtnNames();
        }

        /// <summary>
        /// Scans the internal quick command folder and its cmd_* subfolders. It then adds external
        /// cmd_* subfolders that have no internal counterpart, so each folder becomes one button
        /// group.
        /// </summary>
        private void _GetBtnNames()
        {
            if (HasLoadButtonNames_)
                return;

            HasLoadButtonNames_ = true;

            var folder = AppConfig.path.InternalQuickCmdFolder;
            var folders = FileUtils.GetDirectories(folder, "cmd_*");

            // Root-folder files are keyed by bare file name, while subfolder files get the
            // subfolder name as a prefix.
            _GetBtnNames(folder, false);
            for (int i = 0; i < folders.Length; ++i)
                _GetBtnNames(folders[i], true);

            var external_folder = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(folder);
            if (external_folder != folder)
            {
                folders = FileUtils.GetDirectories(external_folder, "cmd_*");

                for (int i = 0; i < folders.Length; ++i)
                {
                    // External folders are compared by their internal equivalent, so a subfolder
                    // present in both places is scanned once. The inner overload already merges
                    // its external files.
                    var internal_path = ConfPath.ChangeToInternalPath(folders[i]);
                    if (FileNameMaps_.ContainsKey(internal_path))
                        continue;

                    _GetBtnNames(folders[i], true);
                }
            }
        }

        /// <summary>
        /// Fills one group for a folder. Its internal files are read first, then the matching
        /// external folder's files, and an external file overwrites the entry of an internal file
        /// with the same key.
        /// </summary>
        private void _GetBtnNames(string folder, bool append_folder)
        {
            Dictionary<string, string> dict = new Dictionary<string,string>();
            // The group is registered before any file is read, so a folder with no .cmds files
            // still gets an empty group.
            FileNameMaps_[folder] = dict;

            string[] files = FileUtils.GetFiles(folder, "*.cmds");
            string full_path = null;
            for (int i = 0; i < files.Length; ++i)
            {
                full_path = files[i];

                string ext = System.IO.Path.GetExtension(full_path);
                // An exact, case-sensitive extension check applied on top of the search pattern.
                if (!ext.Equals(".cmds"))
                    continue;

                string name = _GetBtnName(full_path);
                string path = System.IO.Path.GetFileName(full_path);
                // Example: folder ".../cmd_test" with file "a.cmds" gives the key
                // "cmd_test/a.cmds", which RunFile appends to the internal folder path.
                if (append_folder)
                    path = System.IO.Path.GetFileName(folder) + "/" + path;

                dict[path] = name;
            }

            // External files use the same key rule as internal ones, so the dictionary assignment
            // below replaces an internal entry's display name.
            var external_folder = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(folder);
            if (external_folder != folder)
            {
                files = FileUtils.GetFiles(external_folder, "*.cmds");
                for (int i = 0; i < files.Length; ++i)
                {
                    full_path = files[i];

                    string ext = System.IO.Path.GetExtension(full_path);
                    if (!ext.Equals(".cmds"))
                        continue;

                    string name = _GetBtnName(full_path);
                    string path = System.IO.Path.GetFileName(full_path);
                    if (append_folder)
                        path = System.IO.Path.GetFileName(folder) + "/" + path;

                    dict[path] = name;
                }
            }
        }

        /// <summary>
        /// The first line of a .cmds file is its button label, which is why RunFile skips that line
        /// before running commands. An empty file gives null here.
        /// </summary>
        private string _GetBtnName(string fileName)
        {
            using (var stream = FileUtils.OpenRead(fileName))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string name = sr.ReadLine();

                sr.Close();

                return name;
            }
        }

        /// <summary>
        /// Draws the fixed buttons, then one box of file buttons per folder group, then the
        /// editable script text area.
        /// </summary>
        public override void OnGUI()
        {
            UnityEngine.GUILayout.BeginVertical("box");
            {
                DrawButtons();
                DrawQuickCommands();
                DrawCommandTextBox();
            }
            UnityEngine.GUILayout.EndVertical();
        }

        private void DrawButtons()
        {
            UnityEngine.GUILayout.BeginVertical("box");
            {
                UnityEngine.GUILayout.BeginHorizontal();
                {
                    Button("导出Id查询", ExportConfig, 1f);
                    // Stops queued commands that have not yet run; a command already running is
                    // not affected.
                    Button("清除未执行", () => CmdQueue_.Clear(), 1f);
                    Button("执行脚本", RunScript, 1f);
                    // The toggle's result is written back every frame, so the flag follows the
                    // checkbox state.
                    ReadAndRun_ = ToggleField("Read & Run", ReadAndRun_);
                    Button("假装牛步骤1", FakeStrongStep1, 1f);
                    Button("假装牛步骤2", FakeStrongStep2, 1f);
                }
                UnityEngine.GUILayout.EndHorizontal();
            }
            UnityEngine.GUILayout.EndVertical();
        }

        /// <summary>
        /// Lays out each folder group as rows of lineBtnCount buttons, with the dictionary
        /// enumerator advanced across rows so each file appears once.
        /// </summary>
        private void DrawQuickCommands()
        {
            var itr = FileNameMaps_.GetEnumerator();
            while (itr.MoveNext())
            {
                UnityEngine.GUILayout.BeginVertical("box");
                try
                {
                    var entry = itr.Current.Value;
                    int all_count = entry.Count;
                    int line_count = Bean<CALTAVIA.Unity.ConsoleCore>.Instance.lineBtnCount;
                    // A ceiling division. With 7 files and 3 buttons per line, (7 + 2) / 3 = 3
                    // rows holding 3, 3 and 1 buttons, and the inner break stops the last row
                    // early.
                    int page_count = (all_count + line_count - 1) / line_count;

                    var enumerator = entry.GetEnumerator();
                    for (int j = 0; j < page_count; ++j)
                    {
                        UnityEngine.GUILayout.BeginHorizontal();
                        for (int i = 0; i < line_count; ++i)
                        {
                            if (!enumerator.MoveNext())
                                break;

                            if (UnityEngine.GUILayout.Button(enumerator.Current.Value))
                            {
                                // A click runs the file from its start with zero base time; the
                                // two "0" strings are RunFile's start-line and emit-time
                                // arguments.
                                RunFile(new string[] { "RunFile", enumerator.Current.Key, "0", "0" });
                            }
                        }
                        UnityEngine.GUILayout.EndHorizontal();
                    }
                }
                catch (System.Exception e)
                {
                    // The exception is logged and EndVertical below still runs, so the Begin/End
                    // layout pairs stay balanced for the rest of the frame.
                    LogMan.Warning(e.ToString());
                }
                UnityEngine.GUILayout.EndVertical();
            }
        }

        private void DrawCommandTextBox()
        {
            UnityEngine.GUILayout.BeginVertical("box");
            {
                // Text over 5120 characters is emptied before the text area is drawn.
                if (CommandText_.Length > 5120)
                    CommandText_ = string.Empty;

                CommandText_ = UnityEngine.GUILayout.TextArea(CommandText_);
            }
            UnityEngine.GUILayout.EndVertical();
        }

        /// <summary>
        /// Runs directly on click, not through the command queue.
        /// </summary>
        void FakeStrongStep1()
        {
            // 完成第1章第3节
            ConsolePageDungeon.FinishDungeonTo(110, 3, true);
        }

        /// <summary>
        /// Writes role fields in place on the live DataRun role, then adjusts the summon attributes
        /// of eidolon config 1004 and activates that eidolon.
        /// </summary>
        void FakeStrongStep2()
        {
            # region 等级与经验

            DataRoleRun role = Singleton<DataRun>.Instance.role;
            role.level = 120;
            role.exp = 999999999;

            # endregion

            // 提升vip等级
            # region vip等级和vip经验值

            role.vip = 20;
            role.vip_exp = 999999999;
            # endregion

            ConfEidolon conf_eidolon = Config.Get<ConfEidolon>(1004);
            var conf_pack = conf_eidolon.troop_attrs_on_summons;
            // A config without troop_attrs_on_summons skips the attribute loop and still reaches
            // the activation step.
            if (conf_pack != null)
            {
                for (int i = 0; i < conf_pack.Length; ++i)
                {
                    var conf_attr = conf_pack[i];
                    conf_attr.attrset_count = 999999999;
                }
            }

            // 神女出征
            var eidolon_data = Bean<EidolonMan>.Instance.GetEidolonById(1004);
            // Activation happens only when EidolonMan has data for that id.
            if (eidolon_data != null)
            {
                Bean<EidolonMan>.Instance.Activate(eidolon_data);
            }
        }

        /// <summary>
        /// Writes one sorted ID lookup file per config table, then shows a dialog with the output
        /// location.
        /// </summary>
        private void ExportConfig()
        {
            // Pause and Resume are paired with the same reason value around all reads, including
            // the large item prefetch loop.
            ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.GUI);

            // 预读取更多的 Item 表数据
            for (int i = 0; i < 999999; ++i)
                Config.Get<ConfItem>(i, false);

            ExportConfig(Config.ReadFullDict<ConfItem>(), "items");
            ExportConfig(Config.ReadFullDict<ConfTask>(), "tasks");
            ExportConfig(Config.ReadFullDict<ConfBuff>(), "buffs");
            ExportConfig(Config.ReadFullDict<ConfHero>(), "heroes");
            ExportConfig(Config.ReadFullDict<ConfSkill>(), "skills");
            ExportConfig(Config.ReadFullDict<StageTemplate>(), "stages");
            ExportConfig(Config.ReadFullDict<ConfEidolon>(), "eidolons");
            ExportConfig(Config.ReadFullDict<ConfHeroFashion>(), "fashions");
            ExportConfig(Config.ReadFullDict<MonsterTemplate>(), "monsters");
            ExportConfig(Config.ReadFullDict<ConfDungeon>(), "dungeons");
            ExportConfig(Config.ReadFullDict<ConfDailyPlay>(), "dailyplays");

            ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.GUI); 

            // The shown path comes from the same ExternalIdQueryFile call that SaveIdQuery uses
            // for each table.
            CALTAVIA.Game.DialogCreator.ShowYesMessage("导出完成啦~它们在 \n" + AppConfig.path.ExternalIdQueryFile("***"));
        }

        /// <summary>
        /// Export pipeline for one table: collect keys, sort them ascending, format one line per
        /// key, then write the file.
        /// </summary>
        private void ExportConfig(IObjectDictionary dict, string file_name)
        {
            List<int> keys = CreateSortedKeys(dict);
            StringBuilder builder = BuildIdQuery(keys, file_name);
            SaveIdQuery(builder, file_name);
        }

        /// <summary>
        /// Copies the dictionary's keys into a presized list and sorts it, so every export file
        /// lists IDs in ascending numeric order.
        /// </summary>
        private List<int> CreateSortedKeys(IObjectDictionary dict)
        {
            int count = dict.Keys.Count;
            var keys = new List<int>(count);
            foreach (int key in dict.Keys)
            {
                keys.Add(key);
            }

            keys.Sort();

            return keys;
        }

        /// <summary>
        /// The type string chooses which config class to fetch and which fields to print for each
        /// key. The strings must match the names passed from ExportConfig; an unmatched name
        /// produces only blank lines.
        /// </summary>
        private StringBuilder BuildIdQuery(List<int> keys, string type)
        {
            StringBuilder builder = new StringBuilder();
            foreach (int key in keys)
            {
                switch (type)
                {
                    case "items":
                        ConfItem conf_item = Config.Get<ConfItem>(key);
                        // "{0,8}" right-aligns the ID in eight characters, so ID 1234 prints as
                        // four spaces followed by "1234" and columns line up.
                        builder.AppendFormat("{0,8}, {1}, Quality:{2}, Type:{3}", conf_item.id.ToString(), conf_item.Name,
                            conf_item.quality, conf_item.type.ToString());
                        break;

                    case "tasks":
                        ConfTask conf_task = Config.Get<ConfTask>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_task.id.ToString(), conf_task.Name);
                        break;

                    case "buffs":
                        ConfBuff conf_buff = Config.Get<ConfBuff>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_buff.id.ToString(), conf_buff.Name);
                        break;

                    case "heroes":
                        ConfHero conf_hero = Config.Get<ConfHero>(key);
                        builder.AppendFormat("{0,8}, {1}({2}), Quality:{3}", conf_hero.id.ToString(), conf_hero.AliasName, 
                            conf_hero.Name, conf_hero.InitQuality);
                        break;

                    case "skills":
                        ConfSkill conf_skill = Config.Get<ConfSkill>(key);
                        builder.AppendFormat("{0,8}, {1}, Type:{2}", conf_skill.id.ToString(), conf_skill.Name, conf_skill.SkillTypeName);
                        break;

                    case "stages":
                        StageTemplate conf_stage = Config.Get<StageTemplate>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_stage.id.ToString(), conf_stage.GetDisplayInfo());
                        break;

                    case "eidolons":
                        ConfEidolon conf_eidolon = Config.Get<ConfEidolon>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_eidolon.id.ToString(), conf_eidolon.Name);
                        break;

                    case "fashions":
                        ConfHeroFashion conf_fashion = Config.Get<ConfHeroFashion>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_fashion.id.ToString(), conf_fashion.Name);
                        break;

                    case "monsters":
                        MonsterTemplate conf_monster = Config.Get<MonsterTemplate>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_monster.id.ToString(), conf_monster.GetDisplayInfo());
                        break;

                    case "dungeons":
                        ConfDungeon conf_dungeon = Config.Get<ConfDungeon>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_dungeon.id.ToString(), conf_dungeon.Name);
                        break;

                    case "dailyplays":
                        ConfDailyPlay conf_dailyplay = Config.Get<ConfDailyPlay>(key);
                        builder.AppendFormat("{0,8}, {1}", conf_dailyplay.id.ToString(), conf_dailyplay.Name);
                        break;
                }
                // A line break follows every key, including keys whose type matched no case.
                builder.AppendLine();
            }

            return builder;
        }

        /// <summary>
        /// Writes the built text to the external ID query file for the given name. Failures are
        /// logged, not thrown.
        /// </summary>
        private void SaveIdQuery(StringBuilder sb, string file_name)
        {
            string filepath = AppConfig.path.ExternalIdQueryFile(file_name);

            System.IO.FileStream fs = null;
            try
            {
                FileUtils.CreateParentDirectoryIfNeed(filepath);

                // Clearing the read-only flag lets FileMode.Create overwrite an existing export.
                FileUtils.RemoveReadonlyAttribute(filepath);

                // FileMode.Create truncates any old file, so each export fully replaces the
                // previous one.
                fs = System.IO.File.Open(filepath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fs);
                // WriteLine adds one more line break after the text, whose lines already end with
                // AppendLine.
                writer.WriteLine(sb.ToString());
                writer.Dispose();
            }
            catch (Exception e)
            {
                // Export failures are logged per table, so one failed file does not stop the
                // remaining tables in ExportConfig.
                LogMan.Error(e.ToString());
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

        private void RunScript()
        {
            int line = 1;
            int emit_time = 0;
            string file_name = "< User Defined >";

            RunCommands(CommandText_, file_name, 0, ref line, ref emit_time);
        }

        /// <summary>
        /// Expected args: [name, file key, start line, emit time]. Missing trailing values default
        /// to 0, and a file that is not found ends the call silently.
        /// </summary>
        private void RunFile(string[] args)
        {
            if (args.Length < 2)
                return;

            string filename = args[1];
            // The external copy of the file is used when PriorityPathMan returns one, the same
            // lookup _GetBtnNames used for the button label.
            string filepath = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(AppConfig.path.InternalQuickCmdFolder + "/" + filename);
            if (!FileUtils.FileExists(filepath))
                return;

            if (ReadAndRun_)
                LogMan.Info("命令集 " + filename + " 执行开始");

            // Counts file lines from 1. After the label line is read it is 1, so the first command
            // line becomes 2 inside RunCommands and matches its position in the file.
            int line = 0;
            System.IO.Stream fs = null;
            System.IO.StreamReader sr = null;
            try
            {
                // 第3个参数表示命令集从第几行开始执行
                int start_line = 0;
                if (args.Length > 2)
                    int.TryParse(args[2], out start_line);

                // 第4个参数表示执行命令之前的等待时间
                int emit_time = 0;
                if (args.Length > 3)
                    int.TryParse(args[3], out emit_time);

                fs = FileUtils.OpenRead(filepath);
                sr = new System.IO.StreamReader(fs);

                // 跳过第 1 行
                sr.ReadLine();
                ++line;

                // The text area is replaced with the file body whether or not it runs, which lets
                // a user inspect or edit it.
                CommandText_ = sr.ReadToEnd();

                if (ReadAndRun_)
                {
                    // When Read & Run is off, nothing runs here, and a waitcallback registration
                    // that resumes through RunFile stays registered.
                    RunCommands(CommandText_, filename, start_line, ref line, ref emit_time);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                sr.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Reads the text line by line, advancing the shared line counter, and decides per line
        /// whether to handle it now or queue it. All queuing happens synchronously here; execution
        /// comes later, one entry per update.
        /// </summary>
        private void RunCommands(string commands, string file_name, int start_line, ref int line, ref int emit_time)
        {
            var reader = new System.IO.StringReader(commands);
            // Commas and spaces both separate tokens, and empty tokens are dropped.
            string[] delimiters = new string[] { ",", " " };

            try
            {
                string cmd_text;
                while(null != (cmd_text = reader.ReadLine()))
                {
                    ++line;
                    if (line <= 1 || line < start_line)
                        continue;

                    // Example: "AddItem 1001,5" becomes ["AddItem", "1001", "5"].
                    string[] cmd_args = cmd_text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    if (cmd_args.Length == 0)
                        continue;

                    // A delay line queues only a pause entry and is not queued as a method call.
                    if (IsDelayCommand(cmd_args, line, ref emit_time))
                        continue;

                    // Only these four names are matched in lower case here. Other names go to
                    // Invoke, which matches method names ignoring case.
                    switch (cmd_args[0].ToLower())
                    {
                    case "runfile":
                        // Rewrites cmd_args in place, then falls through so the nested run is
                        // queued like any other call after its own pause entry.
                        ParseRunFileCommand(ref cmd_args, emit_time);
                        break;
                    case "waitcallback":
                        // A new registration ends this run, and nothing after this line is read
                        // until the event reruns the file. An existing registration is removed,
                        // and reading continues with the next line.
                        if (ParseWaitCallbackCommand(cmd_args, line, file_name))
                            return;
                        continue;
                    case "debugchat":
                        // The third element holds the raw line so DebugChat can rebuild the
                        // message text, spaces included, which the split would otherwise lose.
                        cmd_args = new string[] { cmd_args[0], cmd_args[1], cmd_text };
                        break;
                    case "setvar":
                        // setvar is applied at parse time rather than queued, so later lines of
                        // the same text already see the value. Queued handlers read Variables_
                        // when they execute.
                        SetVar(cmd_args);
                        continue;
                    }

                    // line is a ref parameter, and C# lambdas cannot capture ref parameters, so
                    // its current value is copied into a local for the closure.
                    int current_line = line;
                    Action func = () => Invoke(cmd_args, file_name, current_line);
                    // Every call is queued with zero delay; spacing between calls comes from the
                    // one-per-update rule and from pause entries.
                    CmdQueue_.Add(func, 0);
                    // emit_time is a running total of delays plus 20 per queued call. It is
                    // forwarded only in runfile arguments and does not set any queue timing.
                    emit_time += 20;
                }
            }
            catch(Exception)
            {                
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Returns true for any line whose first token is "delay" (any case) and has a second
        /// token. The line is then consumed even when its value parses neither as an integer nor as
        /// a variable, and no pause is added. A bare "delay" with no value is not treated as a
        /// delay.
        /// </summary>
        private bool IsDelayCommand(string[] args, int line, ref int time)
        {
            if (args.Length < 2)
                return false;

            bool is_delay_command = args[0].ToLower().Equals("delay");
            if (is_delay_command)
            {
                int delay = 0;
                if (int.TryParse(args[1], out delay) ||
                    Variables_.TryGetValue(args[1], out delay))
                {
                    time += delay;
                    // The pause entry delays whatever is queued after it by the given number of
                    // milliseconds.
                    CmdQueue_.Add(null, delay);
                }
            }

            return is_delay_command;
        }

        private void ParseRunFileCommand(ref string[] args, int time)
        {
            if (args.Length <= 1)
                return;

            string line = args.Length > 2 ? args[2] : "0";
            int delay = 0;
            if (args.Length > 3)
            {
                int.TryParse(args[3], out delay);
            }
            // The pause goes in before the caller queues the nested call, so the delay comes
            // before the nested file starts.
            CmdQueue_.Add(null, delay);

            args = new string[] { args[0], args[1], line, (time + delay).ToString() };
        }

        private bool ParseWaitCallbackCommand(string[] args, int line, string file_name)
        {
            if (args.Length <= 1)
                return false;

            int type = -1;
            // The type may be an integer or a setvar name. Neither gives false, and the line is
            // skipped.
            if (!int.TryParse(args[1], out type) &&
                !Variables_.TryGetValue(args[1], out type))
            {
                return false;
            }

            // Script integers map to enum declaration order: 0 DungeonOver, 1 DungeonStart, 2
            // EnterMainCity. Any other value reaches the default branch and registers nothing.
            var find_type = (WaitCallbackType)type;
            var param = FindCallbackParam(file_name, line, find_type);
            if (null == param)
            {
                switch (find_type)
                {
                case WaitCallbackType.DungeonOver:
                    param = new DungeonOverCallback() { Filename = file_name, Type = find_type, Line = line };
                    StageManager.Instance.OnBattleComplete += ((DungeonOverCallback)param).OnCallback;
                    break;
                case WaitCallbackType.DungeonStart:
                    param = new DungeonStartCallback() { Filename = file_name, Type = find_type, Line = line };
                    Singleton<FightCoreMan>.Instance.OnStartFight += ((DungeonStartCallback)param).OnCallback;
                    break;
                case WaitCallbackType.EnterMainCity:
                    param = new EnterMainCityCallback() { Filename = file_name, Type = find_type, Line = line };
                    Bean<UserMan>.Instance.OnEnterMainCity += ((EnterMainCityCallback)param).OnCallback;
                    break;
                default:
                    return false;
                }

                // Kept so the resumed run can find and detach the same handler object. The
                // handlers do not unsubscribe themselves.
                CallbackParams_.Add(param);
                return true;
            }
            else
            {
                // The handler delegate is rebuilt from the same object's OnCallback, so the -=
                // removes exactly the subscription made earlier.
                switch (find_type)
                {
                case WaitCallbackType.DungeonOver:
                    StageManager.Instance.OnBattleComplete -= ((DungeonOverCallback)param).OnCallback;
                    break;
                case WaitCallbackType.DungeonStart:
                    Singleton<FightCoreMan>.Instance.OnStartFight -= ((DungeonStartCallback)param).OnCallback;
                    break;
                case WaitCallbackType.EnterMainCity:
                    Bean<UserMan>.Instance.OnEnterMainCity -= ((EnterMainCityCallback)param).OnCallback;
                    break;
                }

                CallbackParams_.Remove(param);
                return false;
            }
        }

        /// <summary>
        /// Identity of one pending wait; the subclasses add the event handler that resumes the
        /// file.
        /// </summary>
        class CallbackParam
        {
            public WaitCallbackType Type;
            public string Filename;
            public int Line;
        }

        /// <summary>
        /// The declaration order fixes the integers scripts pass to waitcallback.
        /// </summary>
        enum WaitCallbackType
        {
            DungeonOver,
            DungeonStart,
            EnterMainCity,
        }

        /// <summary>
        /// Resumes on battle completion. The finished and win flags are not used in choosing what
        /// to run.
        /// </summary>
        class DungeonOverCallback : CallbackParam
        {
            public void OnCallback(bool finished, bool win)
            {
                LogMan.Info("通过回调继续从 Line: " + Line + " 执行命令集 " + Filename);
                // RunFile runs synchronously here and queues the resumed file's commands first.
                // The exit-battle action below is queued after them, so it runs once those
                // commands have been taken.
                Instance.RunFile(new string[] { "RunFile", Filename, Line.ToString(), "0" });

                // 强制关卡战斗结束后退回主场景
                CmdQueue_.Add(() => { Anim.AnimManager.Instance.KillAllAnims(); Singleton<Game>.Instance.ExitBattle(); }, 10);
            }
        }

        /// <summary>
        /// Resumes the waiting file when FightCoreMan starts a fight.
        /// </summary>
        class DungeonStartCallback : CallbackParam
        {
            public void OnCallback()
            {
                LogMan.Info("通过回调继续从 Line: " + Line + " 执行命令集 " + Filename);
                Instance.RunFile(new string[] { "RunFile", Filename, Line.ToString(), "0" });
            }
        }

        /// <summary>
        /// Resumes the waiting file when UserMan reports entering the main city.
        /// </summary>
        class EnterMainCityCallback : CallbackParam
        {
            public void OnCallback()
            {
                LogMan.Info("通过回调继续从 Line: " + Line + " 执行命令集 " + Filename);
                Instance.RunFile(new string[] { "RunFile", Filename, Line.ToString(), "0" });
            }
        }

        /// <summary>
        /// A linear search matching file name, line and type all together. The same file can wait
        /// at several lines, or for several event types, at once.
        /// </summary>
        CallbackParam FindCallbackParam(string file_name, int line, WaitCallbackType type)
        {
            int count = CallbackParams_.Count;
            for (int i = 0; i < count; ++i)
            {
                var param = CallbackParams_[i];

                bool match = param.Filename == file_name && param.Line == line && param.Type == type;
                if (match)
                    return param;
            }

            return null;
        }

        /// <summary>
        /// Runs one queued script line by reflection. A first token of the form "Class:Method"
        /// targets that class by full name; otherwise this page's class is searched.
        /// </summary>
        private void Invoke(string[] args, string file_name, int line)
        {
            if (args.Length == 0)
                return;

            MethodInfo method_info = null;

            string name = args[0];
            string class_name = this.GetType().FullName;
            // Example: "Some.Namespace.Page:Foo" gives the class "Some.Namespace.Page" and the
            // method "Foo".
            if (name.Contains(":"))
            {
                string[] names = name.Split(':');
                class_name = names[0];
                name = names[1];
            }

            if (!MethodInfoes_.TryGetValue(name, out method_info))
            {
                // Type.GetType with throwOnError false and ignoreCase true returns null for an
                // unknown class, and the line is then dropped without a message.
                Type type = Type.GetType(class_name, false, true);
                if (null == type)
                    return;

                // Public and non-public, static and instance methods are all searched, ignoring
                // case, so private handlers such as AddItem can be called as "additem".
                method_info = type.GetMethod(name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
                if (null != method_info)
                    MethodInfoes_.Add(name, method_info);
                else
                    return;
            }

            if (null != method_info)
            {
                try
                {
                    // A static method is passed an array of args.Length - 1 elements, all null. An
                    // instance method is passed the whole token array as its single argument on
                    // this page. Exceptions from the call are swallowed.
                    if (method_info.IsStatic)
                        method_info.Invoke(null, new object[args.Length - 1]);
                    else
                        method_info.Invoke(this, new object[] { args });
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Fills values[i] from args[i + 1], tried first as an integer and then as a setvar name. A
        /// missing token keeps the default, but a token that is neither number nor known name sets
        /// 0. Example: defaults {0, 1} with ["AddItem", "5"] give {5, 1}; with ["AddItem", "5",
        /// "x"] and x unset they give {5, 0}.
        /// </summary>
        private void ParseCommand(string[]args, ref int[] values)
        {
            int count = values.Length;
            for (int i = 0; i < count; ++i)
            {
                int index = i + 1;

                if ((args.Length > index) &&
                    (!int.TryParse(args[index], out values[i])))
                {
                    Variables_.TryGetValue(args[index], out values[i]);
                }
            }
        }

        /// <summary>
        /// These overloads parse as many integers as the target takes, with the given defaults, and
        /// call it. The bool form treats any non-zero value as true.
        /// </summary>
        private void CallTemplate(Action<bool> Functor, string[] args, int d0 = 0)
        {
            int[] parsed = new int[] { d0 };
            ParseCommand(args, ref parsed);
            bool param0 = parsed[0] != 0;
            Functor(param0);
        }

        private void CallTemplate(Action<int> Functor, string[] args, int d0 = 0)
        {
            int[] parsed = new int[] { d0 };
            ParseCommand(args, ref parsed);
            Functor(parsed[0]);
        }

        private void CallTemplate(Action<int, int> Functor, string[] args, int d0 = 0, int d1 = 0)
        {
            int[] parsed = new int[] { d0, d1 };
            ParseCommand(args, ref parsed);
            Functor(parsed[0], parsed[1]);
        }

        private void CallTemplate(Action<int, int, int> Functor, string[] args, int d0 = 0, int d1 = 0, int d2 = 0)
        {
            int[] parsed = new int[] { d0, d1, d2 };
            ParseCommand(args, ref parsed);
            Functor(parsed[0], parsed[1], parsed[2]);
        }

        private void CallTemplate(Action<int, int, int, int> Functor, string[] args, int d0 = 0, int d1 = 0, int d2 = 0, int d3 = 0)
        {
            int[] parsed = new int[] { d0, d1, d2, d3 };
            ParseCommand(args, ref parsed);
            Functor(parsed[0], parsed[1], parsed[2], parsed[3]);
        }

        /// <summary>
        /// Adds a single hero by passing the same id as both ends of AddHeroRange. The last value
        /// defaults to 1.
        /// </summary>
        private void AddHero(string[] args)
        {
            int[] param = new int[3] { 0, 0, 1 };
            ParseCommand(args, ref param);

            ConsolePageHero.AddHeroRange(param[0], param[0], param[1], param[2]);
        }

        private void AddHeroRange(string[] args)
        {
            // The four values go to AddHeroRange in order, with defaults 0, 0, 0 and 1.
            CallTemplate(ConsolePageHero.AddHeroRange, args, 0, 0, 0, 1); 
        }

        private void AddEidolon(string[] args)
        {
            int[] param = new int[2] { 0, 1 };
            ParseCommand(args, ref param);

            // Single-id form of AddEidolonRange, with the second value defaulting to 1.
            ConsolePageHero.AddEidolonRange(param[0], param[0], param[1]);
        }

        private void AddEidolonRange(string[] args)
        {
            CallTemplate(ConsolePageHero.AddEidolonRange, args, 0, 0, 1);
        }

        private void AddHeroExp(string[] args)
        {
            CallTemplate(ConsolePageHero.AddHeroExp, args);
        }

        private void SetHeroLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetHeroLevel, args);
        }

        private void SetAllHeroesLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetAllHeroesLevel, args);
        }
        private void SetCurrentHeroLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetCurrentHeroLevel, args);
        }

        private void SetHeroGrade(string[] args)
        {
            CallTemplate(ConsolePageHero.SetHeroGrade, args);
        }

        private void SetCurrentHeroGrade(string[] args)
        {
            CallTemplate(ConsolePageHero.SetCurrentHeroGrade, args);
        }

        private void SetHeroSkillLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetHeroSkillLevel, args);
        }

        private void SetCurrentHeroSkillLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetCurrentSkillLevel, args);
        }

        private void SetAllHeroesSkillLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetAllHeroesSkillLevel, args);
        }

        private void SetEidolonLevel(string[] args)
        {
            CallTemplate(ConsolePageHero.SetEidolonLevel, args);
        }

        private void SetBattleHero(string[] args)
        {
            CallTemplate(ConsolePageHero.SetBattleHero, args);
        }

        private void SetBattleHeroes(string[] args)
        {
            // Five slots default to 0 when the line gives fewer values.
            int[] param = new int[5];
            ParseCommand(args, ref param);
            ConsolePageHero.SetBattleHeroes(param[0], param[1], param[2], param[3], param[4]);
        }

        private void SetPotentialHero(string[] args)
        {
            CallTemplate(ConsolePageHero.SetPotentialHero, args);
        }

        private void SetBattleEidolon(string[] args)
        {
            CallTemplate(ConsolePageHero.SetBattleEidolon, args);
        }

        private void SetBattleHeroIndices(string[] args)
        {
            int[] param = new int[6];
            ParseCommand(args, ref param);
            // Six values, each defaulting to 0 when not given.
            ConsolePageHero.SetBattleHeroIndices(param[0], param[1], param[2], param[3], param[4], param[5]);
        }

        private void RemoveHeroes(string[] args)
        {
            CallTemplate(ConsolePageHero.RemoveHeroes, args);
        }

        /// <summary>
        /// 为武将换时装
        /// </summary>
        /// <param name="args"></param>
        void AddHeroFashion(string[] args)
        {
            CallTemplate(ConsolePageHero.AddHeroFashion, args);
        }

        /// <summary>
        /// 为武将换时装（指定时装ID遍历）
        /// </summary>
        /// <param name="args"></param>
        void AddHeroFashionRange(string[] args)
        {
            CallTemplate(ConsolePageHero.AddHeroFashionRange, args); 
        }

        private void AddItem(string[] args)
        {
            int[] param = new int[2] { 0, 1 };
            ParseCommand(args, ref param);

            // Single-id form of AddItemRange; the amount defaults to 1.
            ConsolePageItem.AddItemRange(param[0], param[0], param[1]);
        }

        private void AddItemRange(string[] args)
        {
            CallTemplate(ConsolePageItem.AddItemRange, args, 0, 0, 1); 
        }

        private void RemoveAllItems(string[] args)
        {
            ConsolePageItem.RemoveAllItems();
        }

        private void AddEquipment(string[] args)
        {
            int[] param = new int[] { 0, 0, 0, 1 };
            ParseCommand(args, ref param);

            // The id is passed as both range ends, followed by two values defaulting to 0 and a
            // last one defaulting to 1.
            ConsolePageItem.AddEquipmentRange(param[0], param[0], param[1], param[2], param[3]);
        }

        private void AddEquipmentRange(string[] args)
        {
            int[] param = new int[] { 0, 0, 0, 0, 1 };
            ParseCommand(args, ref param);

            // Range form: two ids, then values with defaults 0, 0 and 1.
            ConsolePageItem.AddEquipmentRange(param[0], param[1], param[2], param[3], param[4]);
        }

        private void AddExp(string[] args)
        {
            CallTemplate(ConsolePageRole.AddExp, args);
        }

        private void AddCash(string[] args)
        {
            CallTemplate(ConsolePageRole.AddCash, args);
        }

        private void AddMoney(string[] args)
        {
            CallTemplate(ConsolePageRole.AddMoney, args);
        }

        private void AddVipExp(string[] args)
        {
            CallTemplate(ConsolePageRole.AddVipExp, args);
        }

        private void AddPrestige(string[] args)
        {
            CallTemplate(ConsolePageRole.AddPrestige, args);
        }

        private void AddTowerPoint(string[] args)
        {
            CallTemplate(ConsolePageRole.AddTowerPoint, args);
        }

        private void AddFactionMoney(string[] args)
        {
            CallTemplate(ConsolePageRole.AddFactionMoney, args);
        }

        private void AddMilitaryMoney(string[] args)
        {
            CallTemplate(ConsolePageRole.AddMilitaryMoney, args);
        }

        void AddActivityPoint(string[] args)
        {
            CallTemplate(ConsolePageRole.AddActivityPoint, args);
        }

        void AddAchievementPoint(string[] args)
        {
            CallTemplate(ConsolePageRole.AddAchievementPoint, args);
        }
        
        private void SetVipLevel(string[] args)
        {
            CallTemplate(ConsolePageRole.SetVipLevel, args);
        }
        
        private void SetMilitaryRank(string[] args)
        {
            CallTemplate(ConsolePageRole.SetMilitaryRank, args);
        }

        /// <summary>
        /// Reads seven tokens, args[1] to args[7], in the fixed order below. A shorter line throws
        /// on indexing, and the exception is caught and logged as a warning.
        /// </summary>
        private void FakeCharge(string[] args)
        {
            try
            {
                DataSaveFakeCharge data = new DataSaveFakeCharge();
                /**（payUrl 需要编码为了安全）*/
                data.baseUrl = args[1];
                /**"<游戏appid>"*/
                data.appId = args[2];
                /**"6.00" ，（游戏传过来的是以分为单位，后台转换）*/
                data.amount = args[3];
                /**"<应用自己生成的订单号>",全局唯一*/
                data.appOrder = args[4];
                /**"0"*/
                data.payStatus = args[5];
                /**"<游戏传过来的serverId>"*/
                data.serverId = args[6];
                /**MD5("appid=&amount=&appOrder=&payStatus=&serverId=&key=");*/
                data.sign = args[7];

                ConsolePageRole.FakeCharge(data);
            }
            catch (Exception e)
            {
                LogMan.Warning("QuickCommand FakeCharge: Exception occured {0}", e.Message);
            }
        }

        private void FakeChargeWithUrl(string[] args)
        {
            try
            {
                // Passes the first argument on; a missing argument is caught and logged.
                ConsolePageRole.FakeChargeWithUrl(args[1]);
            }
            catch (Exception e)
            {
                LogMan.Warning("QuickCommand FakeChargeWithUrl: Exception occured {0}", e.Message);
            }
        }

        private void FinishDungeon(string[] args)
        {
            // Two values with defaults 0 and 7.
            CallTemplate(ConsolePageDungeon.FinishDungeon, args, 0, 7);
        }

        private void FinishDungeonTo(string[] args)
        {
            int[] param = new int[2] { 0, 7 };
            ParseCommand(args, ref param);

            // FinishDungeonTo runs first and FinishDungeon second, both with the same two values.
            ConsolePageDungeon.FinishDungeonTo(param[0], param[1], true);
            ConsolePageDungeon.FinishDungeon(param[0], param[1]);
        }

        private void FinishChapters(string[] args)
        {
            CallTemplate(ConsolePageDungeon.FinishChapters, args, 0, 7);
        }

        private void FinishAllChapters(string[] args)
        {
            // One value, defaulting to 7.
            CallTemplate(ConsolePageDungeon.FinishAllChapters, args, 7);
        }

        private void SkipChapterAnimations(string[] args)
        {
            ConsolePageDungeon.SkipChapterAnimations();
        }

        void ResetDailyPlayTimes(string[] args)
        {
            CallTemplate(ConsolePageDungeon.ResetDailyPlayTimes, args);
        }

        /// <summary>
        /// Queues one _WipeDungeon call per dungeon config entry with a count of 1. The gaps grow
        /// by 1 per entry: 1, 2, 3 and so on.
        /// </summary>
        private void WipeAllDungeons(string[] args)
        {
            int[] param = new int[] { -1 };
            ParseCommand(args, ref param);

            var dungeons = Config.ReadFullDict<ConfDungeon>();
            float delay_time = 1;
            foreach (var item in dungeons.Values)
            {
                if (null != item)
                {
                    int did = item.id;
                    // An argument of -1, which is also the default, keeps each dungeon's own
                    // playType; any other value forces that play type for all of them.
                    var play_type = (DungeonPlayType)((param[0] == -1) ? (int)item.playType : param[0]);
                    // did and play_type are declared inside the loop, so each closure captures its
                    // own dungeon's values.
                    CmdQueue_.Add(() => { _WipeDungeon(did, play_type, 1); }, delay_time);
                    ++delay_time;
                }
            }
        }

        private void _WipeDungeon(int dungeonId, DungeonPlayType type, int count)
        {
        }

        private void WipeDungeon(string[] args)
        {
            // The token order is dungeon id, count and play type, while _WipeDungeon takes the
            // type before the count.
            int[] param = new int[] { 0, 1, 1 };
            ParseCommand(args, ref param);

            _WipeDungeon(param[0], (DungeonPlayType)param[2], param[1]);
        }

        private void EnterBattle(string[] args)
        {
            CallTemplate(ConsolePageBattle.EnterBattle, args);
        }

        private void FinishBattle(string[] args)
        {
            LogMan.Log("Quick Command FinishBattle");
            CallTemplate(ConsolePageBattle.FinishBattle, args);
        }

        private void HidePartners(string[] args)
        {
            CallTemplate(ConsolePageBattle.HidePartners, args);
        }

        private void SetButcherMode(string[] args)
        {
            CallTemplate(ConsolePageBattle.SetButcherMode, args);
        }

        private void SetPlayerAttackable(string[] args)
        {
            CallTemplate(ConsolePageBattle.IsPlayerAttackable, args);
        }

        private void Suicide(string[] args)
        {
            ConsolePageBattle.Suicide();
        }

        private void FullRage(string[] args)
        {
            ConsolePageBattle.FullRage();
        }

        private void ResetEidolon(string[] args)
        {
            ConsolePageBattle.ResetEidolon();
        }

        private void CastSkill(string[] args)
        {
            CallTemplate(ConsolePageBattle.CastSkill, args, 0, 1);
        }

        private void AddPassiveSkill(string[] args)
        {
            CallTemplate(ConsolePageBattle.AddPassiveSkill, args);
        }

        private void RemovePassiveSkill(string[] args)
        {
            CallTemplate(ConsolePageBattle.RemovePassiveSkill, args);
        }

        void SetDestinyPassiveSkill(string[] args)
        {
            CallTemplate(ConsolePageBattle.SetDestinyPassiveSkill, args);
        }

        private void AddBuff(string[] args)
        {
            CallTemplate(ConsolePageBattle.AddBuff, args);
        }

        private void RemoveBuff(string[] args)
        {
            CallTemplate(ConsolePageBattle.RemoveBuff, args);
        }

        private void SetMonsterHp(string[] args)
        {
            int[] value = new int[]{ 100 };
            ParseCommand(args, ref value);
            // A percentage clamped to 1–100, then scaled to a fraction: 150 gives 1.0 and 0 gives
            // 0.01. The default 100 gives 1.0.
            value[0] = UnityEngine.Mathf.Clamp(value[0], 1, 100);

            float hppt = (float)value[0] / 100f;
            ConsolePageBattle.SetMonsterHp(hppt);
        }

        void SpawnMonster(string[] args)
        {
            int[] value = new int[] { 0, 1, 3000, 0 };
            ParseCommand(args, ref value);

            // The offsets are given in thousandths, so the default third value 3000 gives an x
            // offset of 3.0.
            float off_x = (float)value[2] / 1000.0f;
            float off_y = (float)value[3] / 1000.0f;

            ConsolePageBattle.SpawnMonster(value[0], value[1], off_x, off_y);
        }

        private void SetFightStatus(string[] args)
        {
            CallTemplate(ConsolePageBattle.SetFightStatus, args);
        }

        void StartStats(string[] args)
        {
            ConsolePageBattle.StartStats();
        }

        void SaveStatsToFile(string[] args)
        {
        }

        void SetAutoCastUltiSkill(string[] args)
        {
            CallTemplate(ConsolePageBattle.SetAutoCastUltiSkill, args);
        }

        void SetAutoCastEidolon(string[] args)
        {
            CallTemplate(ConsolePageBattle.SetAutoCastEidolon, args);
        }
        void ActiveCaptainSkill(string[] args)
        {
            ConsolePageBattle._ActiveCaptain();
        }

        void AutoSkipDialog(string[] args)
        {
            CallTemplate(GUIDialogSpecial.AutoSkipDialog, args);
        }

        void ShowTask(string[] args)
        {
            ConsolePageTaskTutorial.ShowTask();
        }

        void ClearAllTasks(string[] args)
        {
            ConsolePageTaskTutorial.ClearAllTasks();
        }

        void ClearFinishedTasks(string[] args)
        {
            ConsolePageTaskTutorial.ClearFinishedTasks();
        }

        void ForbidNoviceTutorials(string[] args)
        {
            ConsolePageTaskTutorial.ForbidNoviceTutorials();
        }

        void ForbidBattleTutorials(string[] args)
        {
            ConsolePageTaskTutorial.ForbidBattleToturials();
        }

        void PlayAudio(string[] args)
        {
            if (args.Length >= 2)
            {
                ConsolePageFFTest.PlayAudio(args[1]);
            }
        }

        void CallHero(string[] args)
        {
            CallTemplate(ConsolePageFFTest.CallHero, args);
        }

        void CallPlayer(string[] args)
        {
            // The first value defaults to 1 instead of 0.
            CallTemplate(ConsolePageFFTest.CallPlayer, args, 1);
        }

        void SetHeroToRobot(string[] args)
        {
            CallTemplate(ConsolePageFFTest.SetHeroToRobotAttribute, args, 1);
        }

        void SetMoveRadius(string[] args)
        {
            // The default is the current radius in thousandths, so a line without a value keeps
            // the radius unchanged. For example, 1500 gives 1.5.
            int[] value = new int[]{ (int)(Unique.VirtualJoystick.MoveRadiusInInch * 1000.0f) };
            ParseCommand(args, ref value);
            float real = (float)value[0] / 1000.0f;
            ConsolePageFFTest.SetMoveRadius(real);
        }

        void SetInvalidRadius(string[] args)
        {
            int[] value = new int[] { 30 };
            ParseCommand(args, ref value);
            // A value in thousandths; the default 30 gives 0.03.
            float real = (float)value[0] / 1000.0f;
            ConsolePageFFTest.SetInvalidRadius(real);
        }

        void SetArenaAttackerData(string[] args)
        {
            // Twelve values in order, each defaulting to 0, passed as one array.
            int[] Params = new int[12];
            ParseCommand(args, ref Params);
            ConsolePageFFTest.SetArenaRoleData(Params, true);
        }

        void SetArenaDefenderData(string[] args)
        {
            int[] Params = new int[12];
            ParseCommand(args, ref Params);
            ConsolePageFFTest.SetArenaRoleData(Params, false);
        }

        void StartFakeArena(string[] args)
        {
            ConsolePageFFTest.StartFakeArena();
        }

        void FinishFakeArena(string[] args)
        {
            ConsolePageFFTest.FinishFakeArena();
        }
        
        /// <summary>
        /// 自定义的Debug用命令
        /// </summary>
        /// <param name="args"></param>
        void CustomDebugCommand(string[] args)
        {
            CallTemplate(ConsolePageFFTest.CustomDebugCommand, args);
        }
        
        void DebugChat(string[] args)
        {
            // The channel defaults to -1, and any negative channel, including a missing one, sends
            // nothing.
            int[] param = new int[] { -1 };
            ParseCommand(args, ref param);

            if (param[0] < 0)
                return;

            // Removes the command name and channel text from the raw line. Example: "DebugChat 1
            // hello world" becomes " 1 hello world", then "1 hello world", then " hello world",
            // and Remove(0, 1) leaves "hello world".
            string content = args[2].Replace(args[0], string.Empty).TrimStart(' ', ',').Replace(args[1], string.Empty).Remove(0, 1);
            var chat_item_data = BaseChatItemData.Create((ChatChannel)param[0], content, BaseChatItemData.ChatContentType.Common0);
            Bean<ChatMan>.Instance.SendPublicChat(chat_item_data);
        }
        
        void SetSpeed(string[] args)
        {
            int[] param = new int[] { 100 };
            ParseCommand(args, ref param);

            // A percentage: 100 gives a debug time scale of 1.0, and 50 gives 0.5.
            Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale((float)param[0] / 100);
        }
        
        void SetFps(string[] args)
        {
            int[] param = new int[] { 30 };
            ParseCommand(args, ref param);

            // The target frame rate is assigned only when it differs from the value given, default
            // 30.
            if (UnityEngine.Application.targetFrameRate != param[0])
            {
                UnityEngine.Application.targetFrameRate = param[0];
            }
        }

        void ExecuteLua(string[] args)
        {
            if (args != null && args.Length > 1)
            {
                ExecuteLuaInternal(args[1]);
            }
        }

        void ExecuteLuaInternal(string fileName)
        {
            if(string.IsNullOrEmpty(fileName))
            {
                return;
            }

            string folder = AppConfig.path.InternalQuickCmdFolder;
            // Lua files are read only from the internal quick command folder, without the
            // external-first lookup RunFile uses.
            string fullPath = folder + "/" + fileName;
            string luaStr = System.IO.File.ReadAllText(fullPath);

            Bean<CALTAVIA.Game.LuaMan>.Instance.DoLuaString(luaStr);
        }

        void Help(string[] args)
        {
            // Reads the help file once, from the internal folder, and then always shows the cached
            // text.
            if(string.IsNullOrEmpty(CommandListText_))
            {
                string fileName = args.Length > 1 ? args[1] : "command_list.md";

                string filePath = AppConfig.path.InternalQuickCmdFolder + "/" + fileName;
                if(!FileUtils.FileExists(filePath))
                {
                    LogMan.Warning("帮助文件 " + fileName + " 找不到啊~");
                    return;
                }

                System.IO.Stream fs = null;
                System.IO.StreamReader sr = null;
                try
                {
                    fs = FileUtils.OpenRead(filePath);
                    sr = new System.IO.StreamReader(fs);
                    CommandListText_ = sr.ReadToEnd();
                }
                catch(Exception e)
                {
                    LogMan.Error(e.ToString());
                }
                finally
                {
                    sr.Close();
                    fs.Close();
                }
            }

            // The help text replaces whatever script was in the text area.
            CommandText_ = CommandListText_;
        }

        /// <summary>
        /// Usage "setvar name value". The name must not parse as an integer, because ParseCommand
        /// tries integers first and a numeric name could never be looked up. Example: "setvar hero
        /// 1001" lets a later "AddHero hero" use 1001.
        /// </summary>
        private void SetVar(string[] args)
        {
            if (args.Length < 3)
                return;

            int value = 0;
            if (int.TryParse(args[1], out value))
            {
                LogMan.Warning("{0} 命令中的 arg{1} = {2} 请使用非数值的字符串哟~m>_^~", args[0], 1, args[1]);
                return;
            }

            // On a bad value a warning is logged and any earlier value of the name is kept.
            if (!int.TryParse(args[2], out value))
            {
                LogMan.Warning("{0} 命令中的 arg{1} = {2} 解析不能啊~", args[0], 2, args[2]);
            }
            else
                Variables_[args[1]] = value;
        }

        private void PutOn(string[] args)
        {
            CallTemplate(PutOnInternal, args);
        }

        private void PutOff(string[] args)
        {
            CallTemplate(PutOffInternal, args);
        }

        /// <summary>
        /// 取下
        /// </summary>
        /// <param name="hero_pos"></param>
        /// <param name="equip_pos"></param>
        private void PutOffInternal(int hero_pos, int equip_pos)
        {
            // The hero position is 1-based, up to the troop size, and the slot is 1 to 14;
            // anything else is ignored.
            bool arg_legal = ( 0 < hero_pos && hero_pos <= Config.heroconst.hero_count_per_troop )
                && ( 0 < equip_pos && equip_pos <= 14);

            if(!arg_legal)
                return;

            // Slots 1–4 are equipment, 5–6 treasure slots 1–2, and 7–14 gem slots 1–8. For
            // example, slot 9 becomes gem slot 3.
            if (equip_pos <= 4)
                PutOffEquipment(hero_pos, equip_pos);
            else if (equip_pos <= 6)
                PutOffTreasure(hero_pos, equip_pos - 4);
            else
                PutOffGem(hero_pos, equip_pos - 6, 0);
        }

        /// <summary>
        /// 指定位置卸下装备
        /// </summary>
        /// <param name="hero_pos"></param>
        /// <param name="equip_pos"></param>
        private void PutOffEquipment(int hero_pos, int equip_pos)
        {
            // The 1-based positions become 0-based indices before the manager computes its
            // combined position index.
            int pos = Bean<EquipmentMan>.Instance.GetPosIndex(hero_pos - 1, equip_pos - 1);
            DataItemEquipment item = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(pos);
            if (null == item)
                return;

            Bean<EquipmentMan>.Instance.CommitPutOffEquipment(item.uuid, pos);
        }

        private void PutOffTreasure(int hero_pos, int equip_pos)
        {
            int pos = Bean<TreasureMan>.Instance.GetPosIndex(hero_pos - 1, equip_pos - 1);
            DataItemTreasure item = Bean<TreasureMan>.Instance.GetDataItemTreasureByPositionIndex(hero_pos - 1, equip_pos - 1);
            if (null == item)
                return;

            Bean<TreasureMan>.Instance.CommitPutOffTreasure(item.uuid, pos);
        }

        /// <summary>
        /// 指定位置取下宝符
        /// </summary>
        /// <param name="hero_pos"></param>
        /// <param name="equip_pos"></param>
        /// <param name="heroUuid"></param>
        private void PutOffGem(int hero_pos, int equip_pos, long heroUuid)
        {
            // The hero uuid comes from the caller; PutOffInternal passes 0.
            int pos = Bean<ItemGemMan>.Instance.GetPosIndex(hero_pos - 1, equip_pos - 1);
            DataItemGem item = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(hero_pos - 1, equip_pos - 1);
            if (null == item)
                return;

            Bean<ItemGemMan>.Instance.CommitPutOffGem(item.uuid, pos, heroUuid);
        }

        /// <summary>
        /// Token order is item id, then 1-based hero position. Only equipment and treasure item
        /// types are handled; other types are ignored.
        /// </summary>
        private void PutOnInternal(int id, int hero_pos)
        {
            ConfItem conf = Config.Get<ConfItem>(id);
            bool legal = ( null != conf )             // 合法的id
                && ( 0 < hero_pos && hero_pos <= Config.heroconst.hero_count_per_troop);
            if (!legal)
                return;

            switch (conf.type)
            {
                case ConfItem.Type.ITEM_TYPE_EQUIPMENT:
                    PutOnEquipment(id, hero_pos);
                    break;
                case ConfItem.Type.ITEM_TYPE_TREASURE:
                    PutOnTreasure(id, hero_pos);
                    break;
            }
        }

        /// <summary>
        /// 装备
        /// 
        /// 将指定ID的装备穿到指定武将身上
        /// </summary>
        /// <param name="id">装备自身的ID，不是uuid</param>
        /// <param name="hero_pos">指定装备到哪个武将，武将的位置，不是ID</param>
        private void PutOnEquipment(int id, int hero_pos)
        {
            int hero_index = hero_pos - 1;
            DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(hero_index);

            // Stops when the hero already wears an item with this config id.
            if (null != hero && Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, id))
                return;

            DataItemEquipment equipment = null;
            // 若有，找到这样一件装备
            var items = Bean<ItemMan>.Instance.GetItems(BagType.EQUIPMENT_PACK, id);
            int count = items.Count;
            for (int i = 0; i < count; ++i)
            {
                var item = items[i];
                if (null == item)
                    continue;

                // 不能给别的武将装
                bool onhero = Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(item.uuid);
                // Takes the first bag item with this id that no hero wears.
                if (!onhero)
                {
                    equipment = (DataItemEquipment)item;
                    break;
                }
            }
            
            if (null == equipment)
                return;

            // 备注: 这里的 ConfItemEquipment.EquipPosition 变量一开始设置为0，感觉不太合理
            ConfItemEquipment.EquipPosition EquipPos = equipment.EquipmentConf.equip_position;
            // The item's configured position is 1-based and becomes the 0-based slot index the
            // manager expects.
            int EquipIndex = (int)EquipPos - 1;

            int pos = Bean<EquipmentMan>.Instance.GetPosIndex(hero_index, EquipIndex);
            Bean<EquipmentMan>.Instance.CommitPutOnEquipment(equipment.uuid, pos);
        }

        /// <summary>
        /// 珍宝
        /// 
        /// 将指定ID的珍宝穿到指定武将身上
        /// </summary>
        /// <param name="id">珍宝自身的ID，不是uuid</param>
        /// <param name="hero_pos">指定装备到哪个武将，武将的位置，不是ID</param>
        private void PutOnTreasure(int id, int hero_pos)
        {
            int hero_index = hero_pos - 1;

            DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(hero_index);
            if (null != hero && Bean<TreasureMan>.Instance.IsEquippedOnHeroById(hero, id))
                return;

            DataItemTreasure treasure = null;
            // 若有，找到这样一件珍宝
            var items = Bean<ItemMan>.Instance.GetItems(BagType.TREASURE_PACK, id);
            int count = items.Count;
            for (int i = 0; i < count; ++i)
            {
                var item = items[i];

                // 不能给别的武将装
                bool on_hero = Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(item.uuid);
                // Same rule as equipment: the first unworn treasure with the id is used.
                if (!on_hero)
                {
                    treasure = (DataItemTreasure)item;
                    break;
                }
            }

            if (null == treasure)
                return;

            // 备注: 这里的 ConfItemTreasure.TreasurePosition 变量一开始设置为0，感觉不太合理
            var tr_pos = treasure.TreasureConf.treasure_position;
            int tr_index = (int)tr_pos - 1;

            int pos = Bean<TreasureMan>.Instance.GetPosIndex(hero_index, tr_index);
            Bean<TreasureMan>.Instance.CommitPutOnTreasure(treasure.uuid, pos);
        }

        private void Strengthen(string[] args)
        {
            CallTemplate(StrengthenInternal, args);
        }

        /// <summary>
        /// The third value means a target level for equipment but a number of attempts for
        /// treasure. The slot is checked against the integer value of BagType.TREASURE_PACK, and
        /// slots up to equipment_count_per_hero_pos are equipment.
        /// </summary>
        private void StrengthenInternal(int hero_pos, int slot_pos, int level)
        {
            bool arg_legal = (0 < hero_pos && hero_pos <= Config.heroconst.hero_count_per_troop)
                && (0 < slot_pos && slot_pos <= (int)BagType.TREASURE_PACK)
                && (level > 0);
            if(!arg_legal)
                return;

            BagType bagType = (slot_pos <= Config.equipconst.equipment_count_per_hero_pos)
                ? BagType.EQUIPMENT_PACK
                : BagType.TREASURE_PACK;

            switch (bagType)
            {
                case BagType.EQUIPMENT_PACK:
                    StrengthenEquipment(hero_pos, slot_pos, level);
                    break;
                case BagType.TREASURE_PACK:
                    StrengthenTreasure(hero_pos, slot_pos, level);
                    break;
            }
        }

        private void StrengthenEquipment(int hero_pos, int slot_pos, int level)
        {
            int equip_index = slot_pos - 1;
            int hero_index = hero_pos - 1;
            int pos = Bean<EquipmentMan>.Instance.GetPosIndex(hero_index, equip_index);

            DataItemEquipment item = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(pos);
            if (null == item)
                return;

            // The target is capped at twice the role's level.
            level = Math.Min(level, Bean<RoleMan>.Instance.GetLevel() * 2);

            int delta_level = level - item.StrengthenLevel;
            if (delta_level <= 0)
                return;

            // The gap is split into five-step and single-step requests. A gap of 13 queues 2
            // five-times requests and then 3 normal ones.
            int five_time = delta_level / 5;
            int normal_time = delta_level % 5;
            float delay_time = 0.01f;

            float total_delay = 0;

            long long_id = item.uuid;
            Action<DataItemEquipment, TaskEquipmentStrengthen.StrengthenType> StrengthenXN =
                (DataItemEquipment data, TaskEquipmentStrengthen.StrengthenType type) =>
            {
                // Each queued step checks the item's current level against the target when it
                // runs, so steps left over once the target is reached do nothing.
                if (data.StrengthenLevel >= level)
                    return;

                Bean<EquipmentMan>.Instance.CommitEquipmentStengthen(long_id, type);
            };

            for (int i = 0; i < five_time; ++i)
            {
                DataItemEquipment data = item;
                TaskEquipmentStrengthen.StrengthenType type = TaskEquipmentStrengthen.StrengthenType.ST_FIVE_TIMES;
                CmdQueue_.Add(() => { StrengthenXN(data, type); }, delay_time);
                total_delay += delay_time;
            }

            for (int i = 0; i < normal_time; ++i)
            {
                DataItemEquipment data = item;
                TaskEquipmentStrengthen.StrengthenType type = TaskEquipmentStrengthen.StrengthenType.ST_NORMAL;
                CmdQueue_.Add(() => { StrengthenXN(data, type); }, delay_time);
                total_delay += delay_time;
            }
        }

        /// <summary>
        /// Queues count attempts 20 ms apart. Each attempt stops at the configured max level and
        /// feeds up to five unworn treasures from the bag as material.
        /// </summary>
        private void StrengthenTreasure(int hero_pos, int slot_pos, int count)
        {
            int treasure_index = slot_pos - (int)BagType.EQUIPMENT_PACK;
            int hero_index = hero_pos - 1;
            int pos = Bean<TreasureMan>.Instance.GetPosIndex(hero_index, treasure_index);

            var item = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(pos);
            if (null == item)
                return;
            
            Action func = () =>
            {
                if (item.StrengthenLevel >= item.TreasureConf.strengthen_max_level)
                    return;

                List<long> ids = new List<long>(5);
                var items = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK);
                int itemCount = items.Count;
                for (int i = 0; i < itemCount; ++i)
                {
                    DataItemTreasure treasure = (DataItemTreasure)items[i].dataItem;
                    bool onHero = Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(treasure.uuid);
                    if (!onHero)
                    {
                        ids.Add(treasure.uuid);
                        // At most five material ids are collected per attempt.
                        if (ids.Count >= 5)
                            break;
                    }
                }

                if (ids.Count > 0)
                {
                    Bean<TreasureMan>.Instance.CommitTreasureStrength(item.uuid, ids);
                }
                // The page-cell list is disposed after each attempt that gets past the max-level
                // check.
                items.Dispose();
            };

            float delay_time = 0.02f;
            float total_delay = 0;
            for (int i = 0; i < count; ++i)
            {
                CmdQueue_.Add(func, 20);
                total_delay += delay_time;
            }
        }

        private void Refine(string[] args)
        {
            int[] param = new int[3];
            ParseCommand(args, ref param);

            // Three values, all defaulting to 0. A zero in any of them fails the checks in
            // RefineInternal.
            RefineInternal(param[0], param[1], param[2]);
        }

        private void RefineInternal(int hero_pos, int slot_pos, int times)
        {
            bool arg_legal = ( 0 < hero_pos && hero_pos <= Config.heroconst.hero_count_per_troop ) 
                && ( 0 < slot_pos && slot_pos <= (int)BagType.TREASURE_PACK ) && ( times > 0 );
            if (!arg_legal)
                return;

            // The same equipment/treasure split by slot number as in StrengthenInternal. Here the
            // third value is an attempt count for equipment and a target level for treasure.
            BagType bagType = (slot_pos <= Config.equipconst.equipment_count_per_hero_pos)
                ? BagType.EQUIPMENT_PACK
                : BagType.TREASURE_PACK;

            switch (bagType)
            {
                case BagType.EQUIPMENT_PACK:
                    RefineEquipment(hero_pos, slot_pos, times);
                    break;
                case BagType.TREASURE_PACK:
                    RefineTreasure(hero_pos, slot_pos, times);
                    break;
            }
        }

        /// <summary>
        /// one-key refine equipment
        /// </summary>
        /// <param name="hero_pos"></param>
        /// <param name="slot_pos"></param>
        private void RefineEquipment(int hero_pos, int slot_pos, int times)
        {
            int equip_index = slot_pos - 1;
            int hero_index = hero_pos - 1;
            int pos = Bean<EquipmentMan>.Instance.GetPosIndex(hero_index, equip_index);

            var item = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(pos);
            if (null == item)
                return;

            // Does nothing when the item is already at its refine max.
            int delta_level = item.EquipmentConf.refine_max_level - item.RefineLevel;
            if (delta_level <= 0)
                return;

            // 逐次精炼该装备
            Action func = () => 
            {
                long long_id = item.uuid;
                // Checked again when each queued attempt runs, so attempts beyond the max do
                // nothing.
                if (item.RefineLevel >= item.EquipmentConf.refine_max_level)
                    return;

                Bean<EquipmentMan>.Instance.CommitEquipmentRefine(long_id, 1);
            };

            float delay_time = 0.03f;
            float total_delay = 0;
            for (int i = 0; i < times; ++i)
            {
                CmdQueue_.Add(func, 30);
                total_delay += delay_time;
            }
        }

        private void RefineTreasure(int hero_pos, int slot_pos, int level)
        {
            int treasure_index = slot_pos - (int)BagType.EQUIPMENT_PACK;
            int hero_index = hero_pos - 1;
            int pos = Bean<TreasureMan>.Instance.GetPosIndex(hero_index, treasure_index);

            var item = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(pos);
            if (null == item)
                return;

            // The target level is capped at the treasure's refine max, and one attempt is queued
            // per missing level.
            level = Math.Min(level, item.TreasureConf.refine_max_level);
            int delta_level = level - item.RefineLevel;
            if (delta_level <= 0)
                return;

            // 逐次精炼该珍宝
            Action func = () =>
            {
                long long_id = item.uuid;
                if (item.RefineLevel >= item.TreasureConf.refine_max_level)
                    return;

                ConfTreasureRefine.RefineOnceCost cost = Bean<TreasureMan>.Instance.GetRefineCostItem(long_id);
                int haveCount = Bean<ItemMan>.Instance.GetItemCountByID(cost.cost_id);
                // Skipped when the bag holds fewer cost items than one refine needs.
                if (haveCount < cost.cost_count)
                    return;

                var precios = Bean<TreasureMan>.Instance.GetRefineCostTreasures(long_id);
                int need_self_count = Bean<TreasureMan>.Instance.GetRefineNeedSelfCount(long_id);
                if (precios.Count < need_self_count)
                    return;

                precios.Sort(TreasureTool.TreasureRefineCompare);
                // Sorts the candidate copies with TreasureRefineCompare and keeps the first
                // need_self_count. For example, 5 candidates with 2 needed leaves the first 2.
                precios.RemoveRange(need_self_count, precios.Count - need_self_count);

                Bean<TreasureMan>.Instance.CommitTreasureRefine(long_id, precios);
            };

            float delay_time = 0.03f;
            float total_delay = 0;
            // Attempts are 30 ms apart; each one re-checks cost and copies at run time and may
            // skip.
            for (int i = 0; i < delta_level; ++i)
            {
                CmdQueue_.Add(func, 30);
                total_delay += delay_time;
            }
        }
    }
}
