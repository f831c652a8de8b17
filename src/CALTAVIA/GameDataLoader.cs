/*
 * Reads and writes save files with BinaryFormatter and routes each save to a path built from a
 * per-role or global folder, a subfolder chosen by save type, and a file name.
 * BinaryGameDataLoader returns null for missing or empty files, logs and rethrows read errors, and
 * logs and swallows write errors. GameSaveLoader runs reads and writes behind one lock. On any
 * read failure it deletes the file, so a corrupt save is replaced by a fresh one on the next
 * write.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CALTAVIA
{

    /// <summary>
    /// 静态数据载入类
    /// </summary>
    public class BinaryGameDataLoader : IGameDataLoader
    {
        /// <summary>
        /// One formatter instance is shared by every call; GameSaveLoader holds its lock around the
        /// reads and writes that use it.
        /// </summary>
        BinaryFormatter formatter = new BinaryFormatter();

        public void RegisterType(Type type)
        {
        }

        public object Read(string filePath)
        {
            // A missing file gives null without logging; callers treat null as no save.
            if (!File.Exists(filePath)) return null;
            try
            {
                using (FileStream file = File.OpenRead(filePath))
                {
                    // An empty file also returns null, rather than letting Deserialize fail on an
                    // empty stream.
                    if (file.Length == 0)
                    {
                        LogMan.Log("binaryGameDataLoader read {0}, length is 0, return null", filePath);
                        return null;
                    }
                    object data = formatter.Deserialize(file);
                    return data;
                }
            }
            catch (Exception e)
            {
                // 插件unityEngine内部有异常ObjectDsiposedException
                LogMan.Crash("BinaryGameDataLoader read crash {0}, helplink {1}, stack {2}", e.Message, e.HelpLink, e.StackTrace);
                // The exception is rethrown after logging so that GameSaveLoader's read methods
                // can delete the broken file.
                throw e;
            }
        }

        public void Write(object data, string filePath)
        {
            try
            {
                // Creating the parent directory first keeps File.Open from failing in a new role
                // or server folder.
                FileUtils.CreateParentDirectoryIfNeed(filePath);
                if (FileUtils.FileExists(filePath))
                {
                    FileAttributes attrs = File.GetAttributes(filePath);
                    // A read-only file is not written on this call. The attribute is removed and
                    // the method returns, so nothing is saved now and the next Write replaces the
                    // file.
                    if ((attrs & FileAttributes.ReadOnly) != 0)
                    {
                        LogMan.Log("BinaryGameDataLoader write meets readonly file, return");
                        FileUtils.RemoveReadonlyAttribute(filePath);
                        return;
                    }
                }
                // FileMode.Create truncates an existing file, so a smaller object leaves no stale
                // bytes after it.
                using (FileStream file = File.Open(filePath, System.IO.FileMode.Create))
                {
                    formatter.Serialize(file, data);
                }
            }
            catch (Exception e)
            {
                // 插件unityEngine内部有异常ObjectDsiposedException
                LogMan.Crash("BinaryGameDataLoader write crash {0}, helplink {1}, stack {2}", e.Message, e.HelpLink, e.StackTrace);
            }
        }
    }

}


namespace CALTAVIA
{
    /// <summary>
    /// 游戏存档的工具类
    /// </summary>
    public static class GameSaveLoader
    {
        /// <summary>
        /// Guards the shared loader and its single formatter against concurrent reads and writes.
        /// </summary>
        private static readonly object mutex = new object();

        static BinaryGameDataLoader loader = new BinaryGameDataLoader();

        /// <summary>
        /// rootGlobal is cached on first use, while rootLocal is recomputed on every call.
        /// </summary>
        private static string rootGlobal;
        private static string rootLocal;

        /// <summary>
        /// An empty file name yields the save-type folder itself, for example the local folder plus
        /// chat_record for ChatRecord. ClearGameSave can remove such a path as a whole directory.
        /// </summary>
        public static string GetRootPathAtLocal(GameSaveType saveType)
        {
            return GetFilePath(GetLocalSaveFolder(), saveType, "");
        }

        public static string GetRootPathAtGlobal(GameSaveType saveType)
        {
            return GetFilePath(GetGlobalSaveFolder(), saveType, "");
        }

        public static void RegisterType()
        {
            loader.RegisterType(typeof(DataSaveLocal));
            loader.RegisterType(typeof(DataSaveGlobal));
            loader.RegisterType(typeof(System.Collections.Generic.List<PrivateChatItemData>));
        }

        /// <summary>
        /// Any exception, including a stream that cannot be deserialized, deletes the file and
        /// returns null, so the caller starts from a fresh object.
        /// </summary>
        public static object ReadLocal(GameSaveType saveType, string filePath)
        {
            string full_path = GetFilePath(GetLocalSaveFolder(), saveType, filePath);
            lock (mutex)
            {
                try
                {
                    return loader.Read(full_path);
                }
                catch
                {
                    ClearGameSave(full_path);
                    return null;
                }
            }
        }

        public static object ReadGlobal(GameSaveType saveType, string filePath)
        {
            string full_path = GetFilePath(GetGlobalSaveFolder(), saveType, filePath);
            lock (mutex)
            {
                try
                {
                    return loader.Read(full_path);
                }
                catch (System.Exception e)
                {
                    LogMan.Error("Read Global failed {0}", e.Message);
                    ClearGameSave(full_path);
                    return null;
                }
            }
        }

        public static void WriteLocal(object obj, GameSaveType saveType, string filePath)
        {
            // A null object is ignored, so an existing file is not replaced.
            if (obj == null)
                return;

            lock (mutex)
            {
                loader.Write(obj, GetFilePath(GetLocalSaveFolder(), saveType, filePath));
            }
        }

        public static void WriteGlobal(object obj, GameSaveType saveType, string filePath)
        {
            if (obj == null)
                return;

            lock (mutex)
            {
                loader.Write(obj, GetFilePath(GetGlobalSaveFolder(), saveType, filePath));
            }
        }

        public static void DeleteLocal(GameSaveType saveType, string filePath)
        {
            ClearGameSave(GetFilePath(GetLocalSaveFolder(), saveType, filePath));
        }

        public static void DeleteGlobal(GameSaveType saveType, string filePath)
        {
            lock (mutex)
            {
                ClearGameSave(GetFilePath(GetGlobalSaveFolder(), saveType, filePath));
            }
        }

        /// <summary>
        /// Accepts either a file path or a directory path. A directory is deleted recursively with
        /// everything in it.
        /// </summary>
        private static void ClearGameSave(string filePath)
        {
            FileUtils.RemoveFileIfExists(filePath);
            if (System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.Delete(filePath, true);
            }
        }

        private static string GetLocalSaveFolder()
        {
            // Recomputed from the currently selected server's id and the current role id, so the
            // same save type maps to a different folder after switching server or role.
            rootLocal = AppConfig.path.GetLocalSaveFolder(Bean<ServerMan>.Instance.GetSelectedServer().serverid, Bean<UserMan>.Instance.GetRoleId());
            return rootLocal;
        }

        private static string GetGlobalSaveFolder()
        {
            if (rootGlobal == null)
            {
                rootGlobal = AppConfig.path.GetGlobalSaveFolder();
            }
            return rootGlobal;
        }

        /// <summary>
        /// Setting and UserStats use the save folder root directly. Any unlisted type lands in a
        /// folder named undefined.
        /// </summary>
        private static string GetRootFolder(GameSaveType saveType)
        {
            switch (saveType)
            {
                case GameSaveType.Setting: return "";
                case GameSaveType.ChatRecord: return "chat_record";
                case GameSaveType.UserStats: return "";
                default: return "undefined";
            }
        }

        /// <summary>
        /// Example: folder F, ChatRecord and "a.dat" give F/chat_record/a.dat. Setting gives
        /// F/a.dat, because Path.Combine with an empty part returns the other part.
        /// </summary>
        private static string GetFilePath(string saveFolder, GameSaveType saveType, string filePath)
        {
            string root = System.IO.Path.Combine(saveFolder, GetRootFolder(saveType));
            string fullPath = System.IO.Path.Combine(root, filePath);
            return fullPath;
        }
    }
}
