/*
 * Hosts the game's Lua runtime: it creates a LuaScriptMgr whose loader serves precompiled chunks
 * read from a packed binary file, runs the Entry script, and keeps handles to the global Game
 * table and its Tick and GetClass functions. Loading runs LoadLua, then InitLuaScriptMgr, then
 * OnLuaBinLoaded once the binary arrives, then OnBundleLoaded, which sets up functions,
 * environment, protocols and configs in that order; the script reports completion through the
 * onLuaLoaded delegate. After that, C# code calls Lua by class and function name through
 * GetStaticLuaTable, which caches class tables and functions until Clear resets everything for a
 * new state. IndexNamespace resolves unknown keys of namespace tables to bound wrappers or
 * reflected types, and the extended-class members forward marshalling and method calls to ExtClass
 * and its Lua counterpart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using CALTAVIA.Unity;
using LANRAREL.Common;
using LANRAREL.IO;
using LuaInterface;
using Debugger = UnityEngine.Debug;
using Stream = System.IO.Stream;

namespace CALTAVIA.Game
{
    public class LuaMan : Bean<LuaMan>, IVirtualLuaMan
    {
        private readonly Dictionary<string, string> luaFilePath = new Dictionary<string, string>();
        /// <summary>
        /// Compiled chunk bytes keyed by file name without extension; Loader serves plain module
        /// names from here.
        /// </summary>
        private readonly Dictionary<string, byte[]> luaChunks = new Dictionary<string, byte[]>();
        /// <summary>
        /// The same byte arrays keyed by namespaced full name, served to loader requests that start
        /// with '#'.
        /// </summary>
        private readonly Dictionary<string, byte[]> luaChunksWithNamespace = new Dictionary<string, byte[]>();
        /// <summary>
        /// File name and full name of the generated serialization and protocol chunks, whose
        /// entries in both dictionaries OnLuaLoaded sets to null once loading has finished.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> initCodes = new List<KeyValuePair<string, string>>();
        private readonly char[] pathSep = new[] {'#', '.'};

        private LuaScriptMgr scriptMgr;
        private LuaState lua;

        private static bool debugMode;

        public bool IsLuaAvailable { get; private set; }

        private LuaTable luaGame;
        private LuaFunction luaGameTick;
        private LuaFunction luaGameGetClass;

        /// <summary>
        /// Per-class cache for GetStaticLuaTable: class tables by name, and for each class the
        /// functions already found; Clear empties both because the handles belong to the Lua state
        /// being replaced.
        /// </summary>
        private readonly Dictionary<string,LuaTable> staticLuaTable = new Dictionary<string, LuaTable>();
        private readonly Dictionary<string, Dictionary<string, LuaFunction>> staticLuaFunc = new Dictionary<string, Dictionary<string, LuaFunction>>();
        /// <summary>
        /// Combined completion callback: LoadLua adds the caller's callback and then OnLuaLoaded,
        /// the script's LoadConfigs receives it, and OnLuaLoaded resets it to null.
        /// </summary>
        Action onLuaLoaded;

        /// <summary>
        /// Registers this instance as the implementation behind VirtualLuaMan.
        /// </summary>
        public override void OnInit()
        {
            VirtualLuaMan.Instance.Init(this);
            IsLuaAvailable = true;
        }

        /// <summary>
        /// Runs a full collection through the manager and then lets ExtClass drop entries tied to
        /// the state; does nothing before InitLuaScriptMgr has run.
        /// </summary>
        public void GCCollect()
        {
            if (scriptMgr != null)
            {
                scriptMgr.LuaGC();
                ExtClass.Cleanup(scriptMgr.lua);
            }
        }

        /// <summary>
        /// Returns the Lua allocator's in-use size through LUA_GCCOUNT, which standard Lua reports
        /// in kilobytes; returns 0 once OnApplicationQuit has cleared the flag.
        /// </summary>
        public int GetHeapSizeKb()
        {
            if (IsLuaAvailable)
                return LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOUNT, 0);
            else
                return 0;
        }

        public void CleanupExtClass()
        {
            if (scriptMgr != null)
            {
                ExtClass.Cleanup(scriptMgr.lua);
            }
        }

        /// <summary>
        /// Advances incremental collection by one step of the given size, called from Tick when
        /// background GC is on; ExtClass is cleaned only when the step returns true.
        /// </summary>
        public void GCCollectStep(int power)
        {
            if (scriptMgr != null)
            {
                if(scriptMgr.LuaGCStep(power))
                {
                    ExtClass.Cleanup(scriptMgr.lua);
                }
            }
        }

        /// <summary>
        /// Destroys the state and marks Lua unavailable, so GetHeapSizeKb stops querying it.
        /// </summary>
        public void OnApplicationQuit()
        {
            if (scriptMgr != null)
                scriptMgr.Destroy();

            IsLuaAvailable = false;
        }

        /// <summary>
        /// Argument array shared by every PrepareStaticCallArgs call; it starts with five slots and
        /// is replaced by a larger one when a call needs more.
        /// </summary>
        private object[] argsBuffer = new object[5];

        /// <summary>
        /// Creates a fresh Lua state. An existing one is cleared first, so Game.Destroy still runs
        /// on it and cached handles are dropped, and only then destroyed.
        /// </summary>
        void InitLuaScriptMgr()
        {
            if (scriptMgr != null)
            {
                Clear();
                scriptMgr.Destroy();
            }
            scriptMgr = new LuaScriptMgr(Loader);
            lua = scriptMgr.lua;
            // LuaBinder binds a name once; the fresh state has none of the old state's wrappers.
            LuaBinder.wrapList.Clear();
        }

        public void LoadLua(Action onloaded)
        {
            try
            {
                // Order matters: the caller's callback runs before OnLuaLoaded, which then nulls
                // the delegate.
                onLuaLoaded += onloaded;
                onLuaLoaded += OnLuaLoaded;
                // Editor builds working outside resources skip the packed binary and run Entry
                // straight away.
                if (PlatformInfo.IsEditor && !PlatformInfo.IsEditorInResource)
                {
                    InitLuaScriptMgr();
                    OnBundleLoaded();
                }
                else
                {
                    // Otherwise the script is loaded only when AutoUpdateMan reports
                    // NeedLoadConfig; the binary is read asynchronously and OnLuaBinLoaded
                    // continues the load.
                    if (AutoUpdateMan.Instance.NeedLoadConfig)
                    {
                        LogMan.Log("do load lua");
                        InitLuaScriptMgr();
                        ResourceManAsync.Instance.LoadBinaryFile(AppConfig.path.ExternalLuaBinFile, OnLuaBinLoaded);
                    }
                    else
                    {
                        // Nothing to load: the delegate built above is dropped and the caller's
                        // callback runs at once, so OnLuaLoaded does not run.
                        onLuaLoaded = null;
                        if (onloaded != null)
                            onloaded();
                    }
                }
            }
            catch (FFException e)
            {
                // An FFException raised during this call, such as a failed config deserialization,
                // shows a message whose dismissal quits the application.
                string code = e.Message;
                var ul = new UINodeEventListener();
                ul.onNodeFinish = (evt) => { UnityEngine.Application.Quit(); };
                DialogCreator.ShowYesMessage(code, null, ul);
            }
        }

        public void DoLuaString(string luaCode)
        {
             lua.DoString(luaCode);
        }

        /// <summary>
        /// Reads the packed chunk file: an Int32 count, then for each chunk a length-prefixed file
        /// name, a length-prefixed full name, an Int32 byte count and that many bytes.
        /// </summary>
        private void OnLuaBinLoaded(Stream stream)
        {
            initCodes.Clear();
            using (BinaryReader r = new BinaryReader(stream))
            {
                int count = r.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    string filename = r.ReadString();
                    string fullname = r.ReadString();
                    int buffer_count = r.ReadInt32();
                    byte[] buffer = r.ReadBytes(buffer_count);
                    // The same array is stored under both keys, so either lookup in Loader returns
                    // it; a repeated name overwrites the earlier entry.
                    luaChunks[filename] = buffer;
                    luaChunksWithNamespace[fullname] = buffer;
                    // Chunks whose names start with these generated-code prefixes are remembered
                    // so OnLuaLoaded can release them after startup.
                    if (filename.StartsWith("FF.GeneratedCode.Serialization", StringComparison.Ordinal)
                     || filename.StartsWith("FF.GeneratedCode.Protocol", StringComparison.Ordinal))
                    {
                        initCodes.Add(new KeyValuePair<string, string>(filename, fullname));
                    }
                }
            }

            OnBundleLoaded();
        }

        /// <summary>
        /// Runs Entry, which must define the global Game table, then prepares everything in a fixed
        /// order; InitFunctions must come before LoadProtocols because static calls go through
        /// Game.GetClass.
        /// </summary>
        void OnBundleLoaded()
        {
            DoFile("Entry");
            luaGame = scriptMgr.GetLuaTable("Game");
            if (luaGame == null)
            {
                // Without Game none of the later steps can run, so loading stops here after the
                // crash log.
                LogMan.Crash("Lua Game does not exist");
                return;
            }
            scriptMgr.OnBundleLoaded();
            InitFunctions();
            InitEnvironment();
            LoadProtocols();
            LoadConfigs();
        }

        /// <summary>
        /// Frees the startup-only chunks by setting their entries to null rather than removing
        /// them; Loader still finds those keys afterwards and returns null for them.
        /// </summary>
        void OnLuaLoaded()
        {

            for (int i = 0; i < initCodes.Count; ++i)
            {
                luaChunks[initCodes[i].Key] = null;
                luaChunksWithNamespace[initCodes[i].Value] = null;
            }
            initCodes.Clear();

            onLuaLoaded = null;
        }

        /// <summary>
        /// Asks FF.NetworkMan.LoadProtocols for a table and sorts its values into protocol and data
        /// definitions by type; other values are ignored.
        /// </summary>
        void LoadProtocols()
        {
            List<ConfProtocol> protocols = new List<ConfProtocol>();
            List<ConfProtocolData> datas = new List<ConfProtocolData>();

            var ret = CallStaticLuaFunc("FF.NetworkMan", "LoadProtocols");

            if (ret != null &&
                ret.Length >= 1 && ret[0] is LuaTable)
            {
                LuaTable table = ret[0] as LuaTable;
                 
                foreach (var v in table.Values)
                {
                    if (v is ConfProtocol)
                         protocols.Add(v as ConfProtocol);
                    else if (v is ConfProtocolData)
                        datas.Add(v as ConfProtocolData);
                }
                ProtocolAndDataManager.Instance.InitProtocols(protocols, datas);
            }
            else
            {
                LogMan.Crash("Cannot load protocols from lua");
            }
        }

        /// <summary>
        /// Passes onLuaLoaded into Game.LoadConfigs, so the script reports when loading is
        /// complete.
        /// </summary>
        void LoadConfigs()
        {
            try
            {
                CallLuaFunc(luaGame, "LoadConfigs", onLuaLoaded);
            }
            catch (LuaScriptException e)
            {
                // On mobile with automatic resource updates, the external config file is deleted
                // before rethrowing, so it is not read again on the next start.
                if (PlatformInfo.IsMobile
                  && InternalConfig.update_setting.auto_update_res
                  && File.Exists(AppConfig.path.ExternalLuaConfigFile))
                {
                    File.Delete(AppConfig.path.ExternalLuaConfigFile);
                }
                LogMan.Crash("{0}", e);
                // Rethrown as FFException so LoadLua's handler can show the error dialog.
                throw new FFException(FFResult.FailToDeserializeConfig);
            }
        }

        /// <summary>
        /// Caches Game.Tick and Game.GetClass; if GetClass is missing, every static call below
        /// returns its default of null, 0 or false.
        /// </summary>
        void InitFunctions()
        {
            luaGameTick = luaGame["Tick"] as LuaFunction;
            luaGameGetClass = luaGame["GetClass"] as LuaFunction;
            if (luaGameTick == null 
             || luaGameGetClass == null)
            {
                LogMan.Crash("Lua Game Function does not exist");
            }
        }

        /// <summary>
        /// Calls the optional Game.SetEnvironment, Game.SetAppConfig and Game.Init in that order
        /// and skips any that are absent, so the script has platform, role and paths before Init.
        /// </summary>
        void InitEnvironment()
        {
            var func = luaGame["SetEnvironment"] as LuaFunction;
            if (func != null)
            {
                func.Call(PlatformInfo.Platform.ToString(), PlatformInfo.IsEditor, PlatformInfo.IsEditorInResource,
                    "role", DataRun.Instance.role);
            }

            func = luaGame["SetAppConfig"] as LuaFunction;
            if (func != null)
            {
                func.Call(
                    AppConfig.path_context.external_folder,
                    AppConfig.path_context.init_data_folder,
                    AppConfig.path_context.locale,
                    AppConfig.path.ExternalLuaConfigFile,
                    PlatformInfo.streamingAssetsPath,
                    PlatformInfo.persistentDataPath);
            }

            func = luaGame["Init"] as LuaFunction;
            if (func != null)
            {
                func.Call();
            }
        }

        /// <summary>
        /// Returns null for a null or empty module name instead of calling Lua.
        /// </summary>
        public object[] DoFile(string moduleName)
        {
            if (!String.IsNullOrEmpty(moduleName))
            {
                return lua.DoFile(moduleName);
            }
            return null;
        }

        /// <summary>
        /// Drops a trailing .luac or .lua, e.g. "Entry.lua" becomes "Entry"; other names pass
        /// through unchanged.
        /// </summary>
        public string ConvertFileToName(string file)
        {
            if (file.EndsWith(".luac"))
                file = file.Substring(0, file.Length - 5);
            else if (file.EndsWith(".lua"))
                file = file.Substring(0, file.Length - 4);
            return file;
        }

        /// <summary>
        /// Loader callback for the script manager; bufkey is always the requested name as given. A
        /// leading '#' selects lookup by full name, e.g. "#FF.Game.Player" looks up
        /// "FF.Game.Player"; any other name loses its extension and is looked up by file name.
        /// Unknown names return null.
        /// </summary>
        public byte[] Loader(string name, out string bufkey)
        {
            bufkey = name;
            if (name.StartsWith("#"))
            {
                name = name.Substring(1);
                return luaChunksWithNamespace.ContainsKey(name) ? luaChunksWithNamespace[name] : null;
            }

            name = ConvertFileToName(name);
            
            return luaChunks.ContainsKey(name)? luaChunks[name] : null;
        }

        /// <summary>
        /// Tells whether a source file's declared namespace plus its file name equals fullname.
        /// Only leading blank lines and -- comment lines are scanned; the first other line ends the
        /// scan, and that includes a namespace line once it has been checked.
        /// </summary>
        private bool CheckLuaFileWithNamespace(string path, string filename, string fullname)
        {
            using (StreamReader sr = File.OpenText(path))
            {
                string ns;
                while ((ns = sr.ReadLine()) != null)
                {
                    ns = ns.Trim();
                    if (ns.StartsWith("namespace", StringComparison.Ordinal))
                    {
                        // Skips the nine letters of "namespace" and one separator, then drops the
                        // first and last character, e.g. namespace "FF.Game" yields FF.Game, which
                        // with filename Player matches FF.Game.Player.
                        ns = ns.Substring(10).Trim();
                        ns = ns.Substring(1, ns.Length - 2);
                        if (ns + "." + filename == fullname)
                            return true;
                    }
                    if (ns != "" && !ns.StartsWith("--", StringComparison.Ordinal))
                    {
                        break;
                    }
                }
                // Without a matching namespace line, the file matches only when its full name is
                // the bare file name.
                return filename == fullname;
            }
        }

        /// <summary>
        /// Per-frame driver: Game.Tick first, then the manager's own update, then an optional
        /// incremental GC step.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (scriptMgr == null)
                return;

            if (luaGameTick != null)
            {
                luaGameTick.Call(deltaTime);
            }
            scriptMgr.Update();

            if (PlatformOptions.luaGCBackground)
                GCCollectStep(PlatformOptions.luaGCBackgroundPower);
        }

        /// <summary>
        /// Builds the argument list for a Lua call as the fixed values followed by args, inside the
        /// shared buffer.
        /// </summary>
        object[] PrepareStaticCallArgs(object arg1, object arg2, object arg3, object arg4, object[] args)
        {
            var ret = PrepareStaticCallArgsWithExtraLen(4, args);
            ret[0] = arg1;
            ret[1] = arg2;
            ret[2] = arg3;
            ret[3] = arg4;
            return ret;
        }

        object[] PrepareStaticCallArgs(object arg1, object arg2, object[] args)
        {
            var ret = PrepareStaticCallArgsWithExtraLen(2, args);
            ret[0] = arg1;
            ret[1] = arg2;
            return ret;
        }

        /// <summary>
        /// Nulls every slot so the shared buffer does not keep targets and arguments reachable
        /// after the call; a null array is accepted.
        /// </summary>
        void ClearStaticCallArgs(object[] args)
        {
            if (args != null)
            {
                for (int i = 0; i < args.Length; ++i)
                    args[i] = null;
            }
        }

        /// <summary>
        /// Copies args into the shared buffer from index len and nulls the slots after them; the
        /// caller fills the slots below len. E.g. len 2 with two args uses the five-slot buffer as
        /// [?, ?, a0, a1, null], while len 2 with four args needs six slots, so a six-slot array
        /// replaces it. The same array is returned every time and is valid only until the next
        /// call.
        /// </summary>
        object[] PrepareStaticCallArgsWithExtraLen(int len, object[] args)
        {
            int count = args != null ? args.Length : 0;
            if (count + len > argsBuffer.Length)
                argsBuffer = new object[count + len];
            for (int i = len; i < argsBuffer.Length; ++i)
                argsBuffer[i] = i - len < count? args[i-len] : null;
            return argsBuffer;
        }

        /// <summary>
        /// Calls a function of a Lua class by name; a missing class or function yields null rather
        /// than an error.
        /// </summary>
        public object[] CallStaticLuaFunc(string clazz, string func, params object[] args)
        {
            var luafunc = GetStaticLuaTable(clazz, func);
            return luafunc != null ? luafunc.Call(args) : null;
        }

        public double CallStaticLuaFuncAndReturnNumber(string clazz, string func, params object[] args)
        {
            var luafunc = GetStaticLuaTable(clazz, func);
            return luafunc != null ? luafunc.CallAndReturnNumber(args) : 0;
        }

        public bool CallStaticLuaFuncAndReturnBoolean(string clazz, string func, params object[] args)
        {
            var luafunc = GetStaticLuaTable(clazz, func);
            return luafunc != null ? luafunc.CallAndReturnBoolean(args) : false;
        }

        public long CallStaticLuaFuncAndReturnInt64(string clazz, string func, params object[] args)
        {
            var luafunc = GetStaticLuaTable(clazz, func);
            return luafunc != null ? luafunc.CallAndReturnInt64(args) : 0;
        }

        public ulong CallStaticLuaFuncAndReturnUInt64(string clazz, string func, params object[] args)
        {
            var luafunc = GetStaticLuaTable(clazz, func);
            // A missing function returns 0.
            return luafunc != null ? luafunc.CallAndReturnUInt64(args) : 0;
        }

        public object CallStaticLuaFuncAndReturnObject(string clazz, string func, params object[] args)
        {
            var luafunc = GetStaticLuaTable(clazz, func);
            return luafunc != null ? luafunc.CallAndReturnObject(args) : null;
        }

        /// <summary>
        /// Finds a class function through Game.GetClass, caching the class table on first success
        /// and each function once found. E.g. the first request for FF.NetworkMan LoadProtocols
        /// calls GetClass and caches both; a later request for another FF.NetworkMan function reads
        /// the cached table. A class that GetClass does not return as a table is not cached and is
        /// asked for again, and a missing function is looked up again on each call.
        /// </summary>
        LuaFunction GetStaticLuaTable(string tableName, string func)
        {
            if (luaGameGetClass == null)
                return null;

            LuaFunction staticFunc = null;
            if (!staticLuaTable.ContainsKey(tableName))
            {
                var table = luaGameGetClass.CallAndReturnObject(tableName) as LuaTable;
                if (table != null)
                {
                    staticLuaTable[tableName] = table;
                    staticLuaFunc[tableName] = new Dictionary<string, LuaFunction>();

                    staticFunc = table[func] as LuaFunction;
                    if (staticFunc != null)
                    {
                        staticLuaFunc[tableName][func] = staticFunc;
                    }
                }
            }
            else
            {
                var functions = staticLuaFunc[tableName];
                if (functions.ContainsKey(func))
                    staticFunc = functions[func];
                else
                {
                    staticFunc = staticLuaTable[tableName][func] as LuaFunction;
                    if (staticFunc != null)
                    {
                        functions[func] = staticFunc;
                    }
                }
            }
            return staticFunc;
        }

        /// <summary>
        /// Calls the named function on table if present; a null table or a missing function returns
        /// null.
        /// </summary>
        object[] CallLuaFunc(LuaTable table, string name, params object[] args)
        {
            var func = table != null ? table[name] as LuaFunction : null;
            return func != null ? func.Call(args) : null;
        }

        /// <summary>
        /// Collects the ModuleEntrance values from the table returned by
        /// FF.ActivityMan.GetOpenedMainModules into a TempList handed to the caller; the list is
        /// empty when no table comes back.
        /// </summary>
        public TempList<ModuleEntrance> GetVisibleModules()
        {
            var ret = TempList<ModuleEntrance>.Alloc();
            var codeRet = CallStaticLuaFunc("FF.ActivityMan", "GetOpenedMainModules");
            if (codeRet != null && codeRet.Length >= 1 &&
                codeRet[0] is LuaTable)
            {
                LuaTable me = codeRet[0] as LuaTable;
                foreach (var v in me.Values)
                {
                    if (v is ModuleEntrance)
                    {
                        ret.Add(v as ModuleEntrance);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Forwards state changes to Game.OnEnter and Game.OnExit; nothing happens if Game is not
        /// loaded.
        /// </summary>
        public void OnEnterState(string stateInLua)
        {
            CallLuaFunc(luaGame, "OnEnter", stateInLua);
        }

        public void OnExitState(string stateInLua)
        {
            CallLuaFunc(luaGame, "OnExit", stateInLua);
        }

        /// <summary>
        /// Asks the Lua UI manager to open a module. Any exception from the call is logged and the
        /// result is false, as it is when Lua returns nothing.
        /// </summary>
        public bool ShowModule(ModuleName module, ActivityType type, int id)
        {
            object[] codeRet = null;
            try
            {
                codeRet = CallStaticLuaFunc("FF.Unity.UIMan", "ShowModule", (int)module, type, id);
            }
            catch (Exception e)
            {
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.Append("Lua Module Entry Error");
                sb.Append(e.Message);
                LogMan.Error("{0}", sb);
                ObjectPool<StringBuilder>.Dealloc(sb);
            }
            return codeRet != null && codeRet.Length != 0 && (bool)codeRet[0];
        }

        public object ByteBufferToStringBuffer(byte[] buffer)
        {
            return new LuaStringBuffer(buffer);
        }

        /// <summary>
        /// True only when the first Lua result is the bool true; no result, or a result of another
        /// type, gives false.
        /// </summary>
        public bool CheckSignInState()
        {
            var codeRet = CallStaticLuaFunc("FF.ActivityMan", "CheckFortuneSignInState");
            if ((codeRet != null) && (codeRet.Length != 0))
            {
                if (codeRet[0] is bool)
                {
                    var result = (bool)codeRet[0];
                    return result;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Turns each value of the returned table into an int by parsing its string form, e.g. a
        /// Lua number 12 prints as "12" and is kept; values that do not parse as integers are
        /// skipped.
        /// </summary>
        public int[] GetOpenedActivityIds()
        {
            var ret = TempList<int>.Alloc();
            var codeRet = CallStaticLuaFunc("FF.ActivityMan", "GetOpenedActivityIds");
            if (codeRet != null && codeRet.Length >= 1 &&
                codeRet[0] is LuaTable)
            {
                LuaTable me = codeRet[0] as LuaTable;
                foreach (var v in me.Values)
                {
                    int tempid;
                    if (int.TryParse(v.ToString(), out tempid))
                    {
                        ret.Add(tempid);
                    }
                }
            }
            return ret.ToArray();
        }

        public void ClearSignInPopUpDisplayFlag()
        {
            CallStaticLuaFunc("FF.ActivityMan", "ClearFortuneSignInPopUpDisplayFlag");
        }

        public bool JumpToSpiritTake()
        {
            object[] codeRet = null;
            codeRet = CallStaticLuaFunc("FF.Unity.UIMan", "JumpToSpiritTake");
            return codeRet != null && codeRet.Length != 0 && (bool) codeRet[0];
        }

        /// <summary>
        /// Lets the script run Game.Destroy, then drops every handle into the current Lua state and
        /// the cached chunks, and asks other managers, where they exist, to release the Lua
        /// callbacks they hold.
        /// </summary>
        public void Clear()
        {
            CallLuaFunc(luaGame, "Destroy");
            luaGame = null;
            luaGameTick = null;
            luaGameGetClass = null;
            staticLuaTable.Clear();
            staticLuaFunc.Clear();
            luaChunks.Clear();
            luaChunksWithNamespace.Clear();
            if (Bean<UserMan>.Instance != null)
                Bean<UserMan>.Instance.ClearRoleLoginSyncsInLua();            
            if (Bean<VersionSyncMan>.Instance != null)
                Bean<VersionSyncMan>.Instance.ClearLuaUnit();
            if (BackgroundSingletonTask<BGTaskVersionsSync>.Instance != null)
                BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ClearLuaProtocolHandlers();
            if (Bean<TimeMan>.Instance != null)
                Bean<TimeMan>.Instance.ClearLuaAcrossDayRefreshAction();
        }

        /// <summary>
        /// Makes a global table for tablename (ns if none is given) and gives it a metatable whose
        /// _Namespace field is ns and whose __index is IndexNamespace, so unknown keys resolve as
        /// types under ns. A metatable already registered under tablename is reused; otherwise a
        /// new one is registered under ns.
        /// </summary>
        public void RegisterNamespace(string ns, string tablename = null)
        {
            var L = lua.L;

            if (string.IsNullOrEmpty(tablename))
                tablename = ns;
            LuaScriptMgr.CreateTable(L, tablename);
            LuaDLL.luaL_getmetatable(L, tablename);
            if (LuaDLL.lua_isnil(L, -1))
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.luaL_newmetatable(L, ns);
            }
        

            LuaDLL.lua_pushstring(L, "_Namespace");
            LuaDLL.lua_pushstring(L, ns);
            // rawset at -3 stores the key and value just pushed into the metatable, which sits
            // below them.
            LuaDLL.lua_rawset(L, -3);

            LuaDLL.lua_pushstring(L, "__index");
            LuaDLL.lua_pushstdcallcfunction(L, IndexNamespace, 0);
            LuaDLL.lua_rawset(L, -3);

            // Attaches the metatable on top to the value just below it; the stack is then reset to
            // empty.
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_settop(lua.L, 0);
        }

        /// <summary>
        /// __index handler for namespace tables, called with the table and the key on the stack.
        /// Only string keys are resolved: the key is joined to the table's _Namespace to form a
        /// full type name, wrappers are bound and the table is read again, and failing that the
        /// type is loaded by reflection and pushed. Non-string keys and tables without a namespace
        /// give no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IndexNamespace(IntPtr L)
        {
            // table,key,val
            LuaDLL.lua_getmetatable(L, 1);
            LuaDLL.lua_pushstring(L, "_Namespace");
            LuaDLL.lua_rawget(L, -2);
            string ns = LuaScriptMgr.GetString(L,-1);
            LuaDLL.lua_pop(L, 1);

            LuaTypes type = LuaDLL.lua_type(L, 2);

            if (type == LuaTypes.LUA_TSTRING)
            {
                if (!string.IsNullOrEmpty(ns))
                {
                    string fullname = null;
                    string key = LuaScriptMgr.GetLuaString(L, 2);
                    // A namespace with a comma carries an assembly part, so the key goes in before
                    // it, e.g. ns "A.B,Asm" and key "C" give "A.B.C,Asm".
                    if (ns.Contains(","))
                        fullname = ns.Replace(",", "." + key + ",");
                    else
                        fullname = ns + "." + key;

                    // The placeholder prefix is removed, e.g. "NoNamespace.Foo" becomes "Foo",
                    // which then counts as a global type below.
                    fullname = fullname.Replace("NoNamespace.", "");

                    // The join to the wrappers: the type's wrapper registers its table (into this
                    // namespace table) on the first lookup; LuaBinder's key is the name with dots as underscores.
                    LuaBinder.Bind(L, fullname.Replace('.', '_'));
                    // Keys the generated switch uses otherwise: the FF.Unity wrappers keep that
                    // namespace's older name EvdeDor; engine and System types go by their short name.
                    if (fullname.StartsWith("FF.Unity.", StringComparison.Ordinal))
                        LuaBinder.Bind(L, "EvdeDor_" + fullname.Substring(9).Replace('.', '_'));
                    else if (fullname.StartsWith("UnityEngine.", StringComparison.Ordinal) || fullname.StartsWith("System.", StringComparison.Ordinal))
                        LuaBinder.Bind(L, fullname.Substring(fullname.LastIndexOf('.') + 1));
                    // Reads the key raw from the namespace table, bypassing __index so this
                    // handler is not entered again.
                    LuaDLL.lua_pushvalue(L, 2);
                    LuaDLL.lua_rawget(L, 1);
                    // A global type's wrapper registers its table among the globals.
                    if (LuaDLL.lua_isnil(L, -1) && fullname.IndexOf('.') < 0)
                    {
                        LuaDLL.lua_pop(L, 1);
                        LuaDLL.lua_pushvalue(L, 2);
                        LuaDLL.lua_rawget(L, LuaIndexes.LUA_GLOBALSINDEX);
                    }
                    // A table was found; it stays on the stack as the single result.
                    if (!LuaDLL.lua_isnil(L, -1))
                        return 1;
                    LuaDLL.lua_pop(L, 1);

                    // Fallback to reflection on the converted name; generic names are rewritten to
                    // the CLR form first.
                    Type t = Type.GetType(ConvertToTypeName(fullname));

                    if (t == null)
                        LuaDLL.luaL_error(L, "invalid class name");
                    else
                    {
                        ObjectTranslator translator = ObjectTranslator.FromState(L);
                        translator.pushType(L, t);
                        return 1;
                    }
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Rewrites a generic name written with angle brackets into the form Type.GetType expects,
        /// recursing into each argument. E.g. "System.Collections.Generic.List&lt;System.Int32&gt;"
        /// gives "System.Collections.Generic.List`1[[System.Int32]]", and two arguments give `2
        /// with [[A],[B]]. Names with no '&lt;' after the first character are returned unchanged.
        /// </summary>
        private static string ConvertToTypeName(string typeName)
        {
            if (!string.IsNullOrEmpty(typeName))
            {
                int index = typeName.IndexOf('<');
                if (index > 0)
                {
                    string p = "";
                    var args = typeName.Substring(index + 1, typeName.Length - index - 2).Split(',');
                    for (int i = 0; i < args.Length; ++i)
                    {
                        p = p + "[" + ConvertToTypeName(args[i].Trim()) + (i < args.Length - 1? "]," : "]");
                    }
                    return string.Format("{0}`{1}[{2}]", typeName.Substring(0, index), args.Length, p);
                }
            }
            return typeName;
        }

        public void EnableWarningOnWrapMissing(bool enable)
        {

        }

        /// <summary>
        /// Marshalling hooks for extended protocol classes; each forwards to ExtClass and returns
        /// its result.
        /// </summary>
        public bool UnmarshalExtendClass(MarshalData data, string fieldname, OctetsStream os, ProtocolVar protocolVar)
        {
            return ExtClass.UnmarshalExtendClass(data, fieldname, os, protocolVar);
        }

        public bool UnmarshalExtendClass(MarshalData data, OctetsStream os)
        {
            return ExtClass.UnmarshalExtendClass(data, os);
        }

        // extend protocol
        public bool MarshalExtendClass(MarshalData data, string fieldname, OctetsStream os)
        {
            return ExtClass.MarshalExtendClass(data, fieldname, os);
        }

        /// <summary>
        /// Lets ExtClass process pending unmarshalled extension data.
        /// </summary>
        public void UpdateExtendedProtocols()
        {
            ExtClass.UpdateExtendedProtocols();
        }

        /// <summary>
        /// Puts target, method and objs into the shared buffer only when ExtClass has an extension
        /// for target; otherwise returns null and no Lua call is made.
        /// </summary>
        object[] PrepareExtendMethodArgs(object target, string method, object[] objs)
        {
            if (ExtClass.HasExtendedClass(target))
            {
                return PrepareStaticCallArgs(target, method, objs);
            }
            return null;
        }

        /// <summary>
        /// Runs Common.ExtClass.CallLuaExtendMethod with target, method and objs, and clears the
        /// shared buffer afterwards whether or not a call happened; returns null when the target
        /// has no extension.
        /// </summary>
        public object[] CallLuaExtendMethod(object target, string method, params object[] objs)
        {
            object[] ret = null;
            object[] args;
            if ((args = PrepareExtendMethodArgs(target, method, objs)) != null)
            {
                ret = CallStaticLuaFunc("Common.ExtClass", "CallLuaExtendMethod", args);
            }
            ClearStaticCallArgs(args); // clear
            return ret;
        }

        /// <summary>
        /// Same flow as CallLuaExtendMethod with a typed result; each variant returns its default
        /// of null, 0 or false when the target has no extension.
        /// </summary>
        public object CallLuaExtendMethodAndReturnObject(object target, string method, params object[] objs)
        {
            object ret = null;
            object[] args;
            if ( (args = PrepareExtendMethodArgs(target, method, objs)) != null)
            {
                ret = CallStaticLuaFuncAndReturnObject("Common.ExtClass", "CallLuaExtendMethod", args);
            }
            ClearStaticCallArgs(args); // clear
            return ret;
        }

        public double CallLuaExtendMethodAndReturnNumber(object target, string method, params object[] objs)
        {
            double ret = 0;
            object[] args;
            if ((args = PrepareExtendMethodArgs(target, method, objs)) != null)
            {
                ret = CallStaticLuaFuncAndReturnNumber("Common.ExtClass", "CallLuaExtendMethod", args);
            }
            ClearStaticCallArgs(args); // clear
            return ret;
        }

        public long CallLuaExtendMethodAndReturnInt64(object target, string method, params object[] objs)
        {
            long ret = 0;
            object[] args;
            if ((args = PrepareExtendMethodArgs(target, method, objs)) != null)
            {
                ret = CallStaticLuaFuncAndReturnInt64("Common.ExtClass", "CallLuaExtendMethod", args);
            }
            ClearStaticCallArgs(args); // clear
            return ret;
        }

        public ulong CallLuaExtendMethodAndReturnUInt64(object target, string method, params object[] objs)
        {
            ulong ret = 0;
            object[] args;
            if ((args = PrepareExtendMethodArgs(target, method, objs)) != null)
            {
                ret = CallStaticLuaFuncAndReturnUInt64("Common.ExtClass", "CallLuaExtendMethod", args);
            }
            ClearStaticCallArgs(args); // clear
            return ret;
        }

        public bool CallLuaExtendMethodAndReturnBoolean(object target, string method, params object[] objs)
        {
            bool ret = false;
            object[] args;
            if ((args = PrepareExtendMethodArgs(target, method, objs)) != null)
            {
                ret = CallStaticLuaFuncAndReturnBoolean("Common.ExtClass", "CallLuaExtendMethod", args);
            }
            ClearStaticCallArgs(args); // clear
            return ret;
        }

        /// <summary>
        /// Unlike the method calls, this does not ask ExtClass first and passes its two values
        /// directly rather than through the shared buffer.
        /// </summary>
        public object GetLuaExtendField(object target, string field)
        {
            // target and field are forwarded to the script.
            return CallStaticLuaFuncAndReturnObject("Common.ExtClass", "CallLuaExtendField", target, field);
        }
    }
}
