/*
 * Handles server version sync packets and registers the listeners that keep local data versions
 * current. The resource entry is compared with the running resource version and can fire onHotFix.
 * Every other entry goes to the version sync manager. The ListenTo methods either register a
 * request under a key for role login and version sync, or add protocol handlers that store a
 * packet's version before passing the packet on. A small static logger that throws until it is
 * initialized sits in the same file.
 */
using System;
using LANRAREL.Realm;
using LANRAREL.IO;
using Unique;

namespace CALTAVIA
{
    public class BGTaskVersionsSync : BackgroundSingletonTask<BGTaskVersionsSync>
    {
        public FFAction                      onHotFix;

        private void OnVersionsSync(VersionsSync p)
        {
            foreach (var item in p.versions)
            {

                // The resource key is handled here and never reaches the version sync manager.
                if (item.Key == "resource")
                {
                    HandleResourceVersion(item.Value);
                    continue;
                }

                Bean<VersionSyncMan>.Instance.UpdateIfNecessary(new VersionSyncParams()
                {
                    Identifier = item.Key,
                    LatestVersion = item.Value
                });
            }
        }

        //业务数据的sync同一结构
        //这个函数和下面的函数功能是相同的，只是一个给c#用，一个给lua用，方便一点
        [NoToLua]
        public void ListenToLoginAndChange(string key, Func<NetworkTask> request)
        {
            Global.Assert(key != null);
            Global.Assert(request != null);

            // The same request is registered twice: with the user manager for role login, and with
            // the version sync manager under key.
            Bean<UserMan>.Instance.RegisterRoleLoginSync(request);
            Bean<VersionSyncMan>.Instance.RegisterUnit(new SimpleVersionSyncUnit(key, request));
        }

        public void ListenToLoginAndChangeFromLua(string key, Func<NetworkTask> request)
        {
            Global.Assert(key != null);
            Global.Assert(request != null);

            Bean<UserMan>.Instance.RegisterRoleLoginSyncFromLua(request);
            // Same as the C# method, but uses the Lua-side login registration and flags the unit
            // with IsLuaSyncUnit.
            Bean<VersionSyncMan>.Instance.RegisterUnit(new SimpleVersionSyncUnit(key, request) { IsLuaSyncUnit = true });
        }

        public void ListenToProtocol<T>(string key, Func<T, string> getVersion, Action<T> onRecv) where T : LANRAREL.IO.Protocol
        {
            Global.Assert(getVersion != null);
            Global.Assert(onRecv != null);
            // Stores the version from getVersion under key before calling onRecv; a null version
            // leaves the stored version as it was, but onRecv still runs.
            handlers.Add(new ProtocolCallback(typeof(T), o => {
                string str = getVersion(o as T);
                if (str != null)
                {
                    Bean<VersionSyncMan>.Instance.SetLocalVersion(key, str);
                }
                
                onRecv(o as T);
            }));
        }

        public void ListenToProtocol(string protocol, string key, Action<LuaProtocol> onRecv)
        {
            Global.Assert(onRecv != null);

            // Matches by protocol name and reads the version from the Lua "version" field. A
            // payload that is not a LuaProtocol reaches onRecv as null and leaves the version
            // untouched. The handler is flagged lua so that ClearLuaProtocolHandlers can remove
            // it.
            handlers.Add(new ProtocolCallback(protocol, o => {
                if (o is LuaProtocol)
                {
                    var luap = o as LuaProtocol;
                    string str = LuaExtension.GetLuaExtendField(luap, "version") as string;
                    if (str != null)
                    {
                        Bean<VersionSyncMan>.Instance.SetLocalVersion(key, str);
                    }

                    onRecv(luap);
                }
                else
                {
                    onRecv(null);
                }
            }) { lua = true });
        }

        public void ClearLuaProtocolHandlers()
        {
            // Walks backwards so RemoveAt does not shift entries still to be checked; handlers
            // added by the generic overload are kept.
            for (int i = handlers.Count - 1; i >= 0; --i)
            {
                if (handlers[i].lua) handlers.RemoveAt(i);
            }
        }

        //处理热更新资源变化的信息
        private void HandleResourceVersion(string serverVersion)
        {
            // An empty server value is logged as an error and ignored, so no hot fix fires.
            if (serverVersion.IsNullOrEmpty())
            {
                LogMan.Error("VersionsSync: @服务器同学， resource_version 是空的唉。");
                return;
            }

            // Any difference fires onHotFix, not only a newer version; equal strings do nothing.
            if (!GameLinker.Instance.resourceVersion.Equals(serverVersion))
            {
                LogMan.Log("VersionsSync: resource_version changed from: {0} to: {1}", GameLinker.Instance.resourceVersion, serverVersion);

                if (onHotFix != null)
                    onHotFix();
            }
        }
    }
}


namespace CALTAVIA
{
    public static class EvdeDorConsole
    {
        /// <summary>
        /// Null until Init sets it to Unity's Debug.LogError.
        /// </summary>
        static System.Action<string> log = null;
        public static void LogError (string msg)
        {
            if (log == null) throw new System.Exception("Log系统未初始化；游戏发生错误： " + msg); // 保证不会被空指针意义不明的掩盖
            log(msg);
        }

        public static void Init ()
        {
            log = UnityEngine.Debug.LogError;
        }
    }
}
