/*
 * Loads and saves the static configuration fields of a type, either as XML or in a binary format.
 * XML reading maps each file or folder in a directory to the same-named static field tagged with
 * FFDataAttribute. Each file is either read and merged at once, or queued onto per-processor
 * worker queues; StartWorkersAndWaitForComplete then runs those queues on the thread pool, joins
 * them and merges the results in queueing order. Dictionary fields are merged by a key field on
 * the value type, and other fields are replaced outright. Binary I/O goes through
 * ConfigStreamReader, ConfigStreamWriter and generated serializers, and loading ends by rebuilding
 * the generated type map and the super-type maps.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace CALTAVIA
{
    public static class ConfigSerializer
    {
        /// <summary>
        /// One queued XML file. A pool thread parses it into data with ReadXML, the calling thread
        /// later merges that data into the static field with AppendField, and id records the order
        /// in which the file was queued.
        /// </summary>
        private class WorkerItem
        {
            /// <summary>
            /// Parsed result held between the two phases; it is null if the file was not found.
            /// </summary>
            private Array data;
            public int id;

            public String file;
            public FieldInfo field;
            public string configPath;

            public void ReadXML()
            {
                data = ConfigSerializer.ReadXML(file, field, true);
            }

            public void AppendField()
            {
                ConfigSerializer.AppendField(field, data, configPath);
            }
        }

        /// <summary>
        /// Per-thread list of items with no locking, so every Add must finish before the workers
        /// start and Output may only be read after Join.
        /// </summary>
        private class WorkerQueue
        {
            public WorkerQueue(Semaphore s)
            {
                @event = s;
            }

            private readonly List<WorkerItem> input = new List<WorkerItem>();
            private readonly List<WorkerItem> output = new List<WorkerItem>();
            /// <summary>
            /// Position of the next unread input item; it is never reset, so items processed once
            /// are not parsed again on a later run.
            /// </summary>
            private int inputIndex = 0;
            private readonly Semaphore @event;

            public List<WorkerItem> Output { get { return output; } }

            public void Add(WorkerItem item)
            {
                input.Add(item);
            }

            /// <summary>
            /// Parses each pending item in order and moves it to Output. An exception stops this
            /// queue's remaining items and is reported through LogMan.Crash. The finally block
            /// releases the shared semaphore exactly once, so Join still returns.
            /// </summary>
            public void DoWork()
            {
                try
                {
                    while (inputIndex < input.Count)
                    {
                        var item = input[inputIndex++];
                        item.ReadXML();
                        output.Add(item);
                    }
                }
                catch (Exception e)
                {
                    LogMan.Crash("ReadXML on worker failed: {0}", e);
                }
                finally
                {
                    @event.Release();
                }
            }
        }

        /// <summary>
        /// Owns one queue per processor and one semaphore that each queue releases when its DoWork
        /// ends.
        /// </summary>
        private class WorkerQueueManager
        {
            public WorkerQueueManager(int queueCount)
            {
                waitCount = queueCount;
                // The count starts at zero with a maximum equal to the queue count, so nothing
                // passes Join until workers release it.
                @event = new Semaphore(0, queueCount);
                queues = new WorkerQueue[queueCount];
                for (int i = 0; i < queueCount; i++)
                {
                    queues[i] = new WorkerQueue(@event);
                }
            }

            private readonly WorkerQueue[] queues;
            private readonly Semaphore @event;
            private readonly int waitCount;

            public WorkerQueue[] WorkerQueues { get { return queues; } }

            /// <summary>
            /// Waits once per queue; with 8 queues it returns after the eighth release. It blocks
            /// for good unless one worker per queue has been started.
            /// </summary>
            public void Join()
            {
                for (int i = 0; i < waitCount; i++)
                {
                    @event.WaitOne();
                }
            }
        }

        /// <summary>
        /// Sized by the processor count at type initialization; StartWorkersAndWaitForComplete
        /// starts the same number of workers, one per queue index.
        /// </summary>
        private static readonly WorkerQueueManager s_WorkerQueueManager = new WorkerQueueManager(Environment.ProcessorCount);
        /// <summary>
        /// Counter that gives each queued item its id, across all calls to AddWorkerItem.
        /// </summary>
        private static int s_SharedId = 0;

        /// <summary>
        /// Pool thread entry point; state is the boxed queue index passed by
        /// StartWorkersAndWaitForComplete.
        /// </summary>
        private static void Worker(object state)
        {
            var index = (int)state;
            var workerQueue = s_WorkerQueueManager.WorkerQueues[index];
            workerQueue.DoWork();
        }

        /// <summary>
        /// Second phase of a multithreaded XML load, called after ReadStaticFields with
        /// useMultiThread set. It blocks until every queue is drained, then merges all results on
        /// the calling thread and rebuilds the maps. Merging happens only here, so static fields do
        /// not change while the workers run.
        /// </summary>
        public static void StartWorkersAndWaitForComplete()
        {
            for (int index = 0; index < Environment.ProcessorCount; index++)
                ThreadPool.QueueUserWorkItem(Worker, index);
            s_WorkerQueueManager.Join();

            // read config done, then append it to memory
            var items = new List<WorkerItem>();
            foreach (var queue in s_WorkerQueueManager.WorkerQueues)
            {
                items.AddRange(queue.Output);
                // Clearing lets a later load start with empty outputs; the input lists keep their
                // read position.
                queue.Output.Clear();
            }
            // Important to sort the items as the same order in directory
            items.Sort((x, y) => x.id - y.id);
            // Items arrive grouped by queue, and the sort by id restores queueing order.
            // AppendField merges file after file into the same field, so this order decides the
            // final content.
            foreach (var item in items)
            {
                item.AppendField();
            }
            // These map rebuilds were skipped by ReadStaticFields in multithreaded mode; here the
            // super-type map is always built for Config.
            CALTAVIA.Generated.ConfigMapInit.InitTypeMap();

            // build super type map for Config
            RebuildSuperTypeMap(typeof(Config));
        }

        /// <summary>
        /// Assigns the next id and deals the item round-robin. The id takes the counter before the
        /// increment and the queue index uses it after, so with 4 processors ids 0, 1, 2, 3 land in
        /// queues 1, 2, 3, 0.
        /// </summary>
        private static void AddWorkerItem(FieldInfo field, String file, string configPath)
        {
            var item = new WorkerItem { field = field, file = file, configPath = configPath, id = s_SharedId++ };
            s_WorkerQueueManager.WorkerQueues[s_SharedId % Environment.ProcessorCount].Add(item);
        }

        /// <summary>
        /// 是否在同一类型配置的ID重复时给出警告. 目前只有Properties.Data设为true.
        /// </summary>
        public static bool WarnOnDuplicatedID { get; private set; }
        /// <summary>
        /// Scope helper: construction turns the flag on and Dispose turns it off, so a using block
        /// limits the flag to its body. It keeps no count, so disposing an inner scope also turns
        /// the flag off for an outer one.
        /// </summary>
        internal class WarnOnDuplicatedId : IDisposable
        {
            public WarnOnDuplicatedId() { ConfigSerializer.WarnOnDuplicatedID = true; }
            public void Dispose() { ConfigSerializer.WarnOnDuplicatedID = false; }
        }

        /// <summary>
        /// 是否在同一类型配置的ID重复时给出警告. ID为0时跳过.
        /// </summary>
        public static bool WarnOnZeroID { get; private set; }
        /// <summary>
        /// Same on/off scope helper, for WarnOnZeroID.
        /// </summary>
        internal class WarnOnZeroId : IDisposable
        {
            public WarnOnZeroId() { ConfigSerializer.WarnOnZeroID = true; }
            public void Dispose() { ConfigSerializer.WarnOnZeroID = false; }
        }

        /// <summary>
        ///  将type类定义的配置文件都重设默认值
        /// </summary>
        public static void ResetStaticFields(Type type)
        {
            // Each static field of type tagged with FFDataAttribute gets a new default-constructed
            // instance, dropping any loaded data.
            foreach (var field in TypeUtil.GetTagedFields(type, typeof(FFDataAttribute)))
            {
                SetFieldDefault(field);
            }
        }

        /// <summary>
        /// 读取type类定义的配置文件
        /// </summary>
        public static void ReadStaticFields(Type type, string folder, FFDataFormat format, bool useMultiThread = false, bool rebuildmap = true, bool delayedLoad = false)
        {
            LogMan.Log("ReadStaticFields type:{0}, folder:{1}, format:{2}", type, folder, format);

            // Only XML uses useMultiThread; any other format is read as binary, where delayedLoad
            // applies.
            if (format == FFDataFormat.DATA_FORMAT_XML)
            {
                ReadXML(type, folder, useMultiThread);
            }
            else
            {
                ReadBinary(type, folder, delayedLoad, AppConfig.editor_debug.GetDistrict());
            }

            // In multithreaded mode the XML has only been queued, so both map rebuilds are left to
            // StartWorkersAndWaitForComplete; rebuildmap controls only the super-type map.
            if (!useMultiThread)
            {
                CALTAVIA.Generated.ConfigMapInit.InitTypeMap();
                if (rebuildmap)
                {
                    RebuildSuperTypeMap(type);
                }
            }

        }

        /// <summary>
        /// 写入type类定义的配置文件
        /// </summary>
        public static void WriteStaticFields(Type type, string folder, FFDataFormat format, bool lua = false)
        {
            // The binary branch ignores folder and always writes into the initial binary config
            // folder from AppConfig.
            if (format == FFDataFormat.DATA_FORMAT_XML)
            {
                WriteXML(type, folder);
            }
            else
            {
                WriteBinary(type, AppConfig.path.InitialBinaryConfigFolder, lua);
            }
        }

        /// <summary>
        /// 写binary rev模式下的工具生成的rev文件
        /// </summary>
        public static void WriteBinaryRev(string folder, string name, string content)
        {
            // The target is folder/name.rev; its read-only attribute is cleared so an existing
            // file can be overwritten.
            string file = GetBinaryRevFile(folder, name);
            try
            {
                FileUtils.CreateParentDirectoryIfNeed(file);
                FileUtils.RemoveReadonlyAttribute(file);
                File.WriteAllText(file, content);
            }
            catch (Exception e)
            {
                // Errors go to LogMan.Crash with the file name and the exception instead of being
                // rethrown here.
                LogMan.Crash("rev 文件保存失败！ 文件{0}。\n详细内部错误：{1}", file, e);
            }
        }

        #region Write binary

        /// <summary>
        /// Plain mode writes type.Name in lower case plus .conf through ConfigStreamWriter. Lua
        /// mode exists only for Config and writes luaconfig.conf with the generated Lua writer; any
        /// other type throws NotImplementedException.
        /// </summary>
        private static void WriteBinary(Type type, string folder, bool lua)
        {
            if (!lua)
            {
                ConfigStreamWriter writer = new ConfigStreamWriter();
                writer.Write(type, GetBinaryFile(folder, type.Name.ToLower()));
            }
            else
            {
                if (type == typeof(Config))
                    WriteBinary(type, CALTAVIA.Generated.StaticConfigSerializer.LuaWrite, GetBinaryFile(folder, "luaconfig"), true);
                else
                    throw new NotImplementedException(type.Name);
            }
        }

        /// <summary>
        /// Writes the file head with the hash table that matches the mode, then lets WriteData put
        /// the body on the same stream. The using block closes the file even if writing fails.
        /// </summary>
        private static void WriteBinary(Type type, Action<BinaryWriter> WriteData, string file, bool lua)
        {
            using (var writer = new CodeGenFileWriter(file))
            {
                writer.WriteHead(type, lua ? CALTAVIA.Generated.LuaGeneratorVersion.typeMd5 : CALTAVIA.Generated.GeneratorVersion.typeMd5);
                WriteData(writer.Stream);
            }
        }

        #endregion

        #region Write xml

        /// <summary>
        /// Writes one folder/FieldName.xml per FFData-tagged field, skipping fields marked NonXML.
        /// </summary>
        private static void WriteXML(Type type, string folder)
        {
            foreach (var field in TypeUtil.GetTagedFields(type, typeof(FFDataAttribute)))
            {
                if (!field.IsDefined(typeof(NonXMLAttribute), false))
                    WriteXML(GetXMLFile(folder, field.Name), field);
            }
        }

        /// <summary>
        /// A null file or a null field value writes nothing. Any exception is only logged as a
        /// warning, so one failing field does not stop the rest.
        /// </summary>
        private static void WriteXML(string file, FieldInfo field)
        {
            try
            {
                var data = field.GetValue(null);
                if (file != null && data != null)
                    WriteXML(file, data, field.FieldType);
            }
            catch (Exception)
            {
                LogMan.Warning("Failed to write example config: " + file);
            }
        }

        /// <summary>
        /// Dictionaries are saved as a bare array of their values in enumeration order, without
        /// keys, since reading rebuilds keys from the key field on each value. The XML root name is
        /// the file name without extension.
        /// </summary>
        private static void WriteXML(string path, object data, Type type)
        {
            if (TypeUtil.IsDictionary(type))
            {
                var valueType = TypeUtil.GetDictionaryValueType(type);
                var valueArrayType = valueType.MakeArrayType();
                var dict = data as IDictionary;
                // A typed array of the value type lets the XML writer see the element type rather
                // than object.
                var values = Array.CreateInstance(valueType, dict.Count);
                int writeIndex = 0;
                foreach (var element in dict.Values)
                {
                    values.SetValue(element, writeIndex++);
                }
                XMLUtil.Write(path, values, valueArrayType, Path.GetFileNameWithoutExtension(path));
            }
            else if (TypeUtil.IsObjectDictionary(type))
            {
                var valueType = TypeUtil.GetDictionaryValueType(type);
                var valueArrayType = valueType.MakeArrayType();
                var conf = data as IObjectDictionary;
                var values = Array.CreateInstance(valueType, conf.Count);
                int writeIndex = 0;
                foreach (var element in conf.Values)
                {
                    values.SetValue(element, writeIndex++);
                }
                XMLUtil.Write(path, values, valueArrayType, Path.GetFileNameWithoutExtension(path));
            }
            else
            {
                // Non-dictionary data is written as its own field type.
                XMLUtil.Write(path, data, type, Path.GetFileNameWithoutExtension(path));
            }
        }

        #endregion

        #region Read

        /// <summary>
        /// A single folder/field.xml takes precedence over a folder/field directory. A directory
        /// yields all its .xml files, recursively and sorted by path; if neither exists the result
        /// is an empty array.
        /// </summary>
        public static string[] GetXMLFiles(string folder, string field)
        {
            var configFolder = Path.Combine(folder, field);
            var configFile = Path.Combine(folder, field + ".xml");
            if (File.Exists(configFile))
            {
                return new string[] { configFile };
            }
            else if (Directory.Exists(configFolder))
            {
                var files = FileUtils.GetFiles(configFolder, "*.xml", true);
                // Sorting gives a fixed path order that does not depend on file system
                // enumeration.
                System.Array.Sort(files);
                return files;
            }
            else
                return new string[0];
        }

        /// <summary>
        /// Element type as stored in XML: the value type for both dictionary kinds, otherwise the
        /// field type itself.
        /// </summary>
        public static System.Type GetFieldElemType(FieldInfo field)
        {
            Type type = field.FieldType;
            if (TypeUtil.IsDictionary(type) || TypeUtil.IsObjectDictionary(type))
            {
                return TypeUtil.GetDictionaryValueType(type);
            }
            else
            {
                return type;
            }
        }

        /// <summary>
        /// Looks up the value-type field named by the FFData attribute's key. For an int-keyed
        /// dictionary, the key field may be int or any enum. An enum-keyed dictionary needs exactly
        /// that enum, and a long key field fails both tests. On failure it calls LogMan.Crash and
        /// returns null.
        /// </summary>
        public static FieldInfo GetDictionaryKeyField(FieldInfo field)
        {
            FFDataAttribute attr = GetODataAttribute(field);

            string keyFieldName = attr.key;
            Type valueType = TypeUtil.GetDictionaryValueType(field.FieldType);
            FieldInfo keyField = valueType.GetField(keyFieldName);
            // The key field must exist on the value type, match the dictionary key type (an enum
            // key goes into an int-keyed table as its Int32, as the binary readers store enum
            // keys), and be int or an enum; otherwise loading crashes.
            Type keyType = TypeUtil.GetDictionaryKeyType(field.FieldType);
            if (keyField == null || (keyField.FieldType != keyType && !(keyType == typeof(int) && TypeUtil.IsEnum(keyField.FieldType)))
                || (!TypeUtil.IsEnum(keyField.FieldType) && keyField.FieldType != typeof(int)))
            {
                LogMan.Crash("ReadData {0} for type {1}: want key field '{2}' as int or enum not exist", field.Name, field.FieldType, keyFieldName);
                return null;
            }
            return keyField;
        }

        /// <summary>
        /// True for both plain and object dictionaries; this decides whether the XML holds an array
        /// of elements or a single object.
        /// </summary>
        public static bool IsDict(FieldInfo field)
        {
            Type type = field.FieldType;
            if (TypeUtil.IsDictionary(type) || TypeUtil.IsObjectDictionary(type))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Resolves the path with the external copy first, and a missing file returns null, warning
        /// unless ignoreMissing is set. Dictionaries are read as an array of the element type. Any
        /// other field is read as one object wrapped in a one-element array, so callers always get
        /// an Array and take element 0 for non-dictionaries.
        /// </summary>
        public static Array ReadXML(string file, FieldInfo field, bool useMultiThread = false, bool ignoreMissing = false)
        {
            string path = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
            if (!FileUtils.FileExists(path))
            {
                if (!ignoreMissing) LogMan.Warning("ReadData {0} for type {1}: file not found", path, field.FieldType);
                return null;
            }
            if (IsDict(field))
            {
                System.Type elementType = GetFieldElemType(field).MakeArrayType();
                return (Array)XMLUtil.Read(path, elementType, field.Name, useMultiThread);
            }
            else
            {
                return new object[] { XMLUtil.Read(path, field.FieldType, field.Name, useMultiThread) };
            }
        }

        /// <summary>
        /// Inverse of ReadXML. A dictionary field's array is copied into an array of the element
        /// type, so the written root type matches what ReadXML asks for; otherwise only element 0
        /// is written, as the field type.
        /// </summary>
        public static void WriteXML(string file, Array data, FieldInfo field)
        {
            if (IsDict(field))
            {
                Array dictData = Array.CreateInstance(GetFieldElemType(field), data.Length);
                int readIdx = 0;
                foreach (var item in data)
                {
                    dictData.SetValue(item, readIdx++);
                }
                XMLUtil.Write(file, dictData, dictData.GetType(), field.Name);
            }
            else
            {
                XMLUtil.Write(file, data.GetValue(0), field.FieldType, field.Name);
            }
        }

        /// <summary>
        /// 为field设置一个值为key的预读conf
        /// </summary>
        static public void SetDictField(FieldInfo field, int key, object conf)
        {
            // IDictionary fields use Add, which for standard dictionaries fails on an existing
            // key; object dictionaries go through SetElem.
            if (TypeUtil.IsDictionary(field.FieldType))
            {
                var dict = (IDictionary)field.GetValue(null);
                dict.Add(key, conf);
            }
            else
            {
                var dict = (IObjectDictionary)field.GetValue(null);
                dict.SetElem(key, conf);
            }
        }

        /// <summary>
        /// Empties the static dictionary in place and keeps the same instance; the field must
        /// already hold a dictionary of one of the two kinds.
        /// </summary>
        static public void ClearDictField(FieldInfo field)
        {
            if (TypeUtil.IsDictionary(field.FieldType))
            {
                var dict = (IDictionary)field.GetValue(null);
                dict.Clear();
            }
            else
            {
                var dict = (IObjectDictionary)field.GetValue(null);
                dict.Clear();
            }
        }

        /// <summary>
        /// Sets a static field, since the target object is null.
        /// </summary>
        static public void SetConstField(FieldInfo field, object conf)
        {
            field.SetValue(null, conf);
        }
        #endregion

        /// <summary>
        /// Hot-fix 改了配置之后热更，结果客户端配置不是最新的. 补丁内嵌的配置和程序内置的数据表MD5不符则返回false。
        /// </summary>
        static public bool CheckBinaryConfigMd5(string folder)
        {
            var file = GetBinaryRevFile(folder, "config");
            var path = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
            using (Stream stream = FileUtils.OpenRead(path))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    //skip version
                    reader.ReadLine();
                    var hash = reader.ReadLine();
                    var md5 = CodeGenTools.GeneratorHash(typeof(Config),CALTAVIA.Generated.GeneratorVersion.typeMd5);
                    if (hash == md5)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Private APIs

        /// <summary>
        /// Replaces the shared Config.streamReader, disposing any previous one, and opens
        /// folder/typename.conf. With delayedLoad, only constant and preload sections are decoded
        /// now, and the reader stays open for on-demand reads with the large-table warning enabled.
        /// Without delayedLoad, every section is read and the reader is released.
        /// </summary>
        private static void ReadBinary(Type type, string folder, bool delayedLoad, string district)
        {
            if (Config.streamReader != null) Config.streamReader.Dispose();
            Config.streamReader = new ConfigStreamReader();
            Config.streamReader.Open(type, GetBinaryFile(folder, type.Name.ToLower()));
            if (delayedLoad)
            {
                Config.streamReader.ReadAllConst();
                Config.streamReader.ReadAllPreload();
                Config.streamReader.EnableSizeWarning();
                if (AppConfig.boot.config_use_filestream)
                    Config.streamReader.ChangeToFileStream();
            }
            else
            {
                Config.streamReader.ReadAll();
                Config.streamReader.Dispose();
                Config.streamReader = null;
            }
        }

        /// <summary>
        /// Makes two passes over folder. First it takes each top-level .xml named after an FFData
        /// field of type, then each subfolder named after such a field, whose .xml files are read
        /// recursively. Names that match no tagged field are ignored. A field with both a file and
        /// a folder gets both merged, top-level file first.
        /// </summary>
        private static void ReadXML(Type type, string folder, bool useMultiThread)
        {
            var files = FileUtils.GetFiles(folder, "*.xml", false);
            foreach (var file in files)
            {
                // The external copy of each file is preferred, and the tag comes from the resolved
                // file name.
                var fullFileName = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
                var tag = Path.GetFileNameWithoutExtension(fullFileName);
                FieldInfo field = type.GetField(tag);
                if (field != null && GetODataAttribute(field) != null)
                {
                    // The bare file name labels the merge, for example in AppendField's key-field
                    // crash message.
                    string configName = Path.GetFileNameWithoutExtension(fullFileName);
                    if (!useMultiThread)
                        AppendField(field, ReadXML(fullFileName, field, false), configName);
                    else
                        AddWorkerItem(field, fullFileName, configName);
                }
            }

            var dirs = FileUtils.GetDirectories(folder, "*", false);
            foreach (var dir in dirs)
            {
                var fullFolder = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(dir);
                var tag = Path.GetFileNameWithoutExtension(fullFolder);
                FieldInfo field = type.GetField(tag);

                if (field != null && GetODataAttribute(field) != null)
                {
                    var curFiles = FileUtils.GetFiles(fullFolder, "*.xml", true);
                    foreach (var curFile in curFiles)
                    {
                        var configName = Path.GetFileNameWithoutExtension(curFile);
                        if (!useMultiThread)
                            AppendField(field, ReadXML(curFile, field, false), configName);
                        else
                            AddWorkerItem(field, curFile, configName);
                    }
                }
            }
        }

        /// <summary>
        /// The field's type needs a default constructor; the new instance replaces the static
        /// value.
        /// </summary>
        private static void SetFieldDefault(FieldInfo field)
        {
            object classData = TypeUtil.InvokeDefaultConstructor(field.FieldType);
            field.SetValue(null, classData);
        }

        /// <summary>
        /// Dictionaries are merged by UpdateDictionary into the existing static instance, which is
        /// kept. Other fields are set to element 0 of data, so a later file for the same field
        /// replaces an earlier one.
        /// </summary>
        private static void AppendField(FieldInfo field, Array data, string configPath)
        {
            Type type = field.FieldType;
            if (TypeUtil.IsDictionary(type) || TypeUtil.IsObjectDictionary(type))
            {
                //字典,一般为id->config
                var keyField = GetDictionaryKeyField(field);
                if (keyField == null)
                {
                    LogMan.Crash("Path: {0} keyField == null", configPath);
                    throw new Exception(configPath + " dictionary key must be int or enum, and key type in Config must be match");
                }
                // Label such as items/id: the config name followed by the key field name.
                string configPath2 = configPath + "/" + keyField.Name;
                if (TypeUtil.IsDictionary(type))
                {
                    var conf = (IDictionary)field.GetValue(null);
                    TypeUtil.UpdateDictionary(conf, data, field, keyField, configPath2);
                }
                else
                {
                    var conf = (IObjectDictionary)field.GetValue(null);
                    TypeUtil.UpdateDictionary(conf, data, field, keyField, configPath2);
                }
            }
            else
            {
                //其他
                field.SetValue(null, data.GetValue(0));
            }
        }

        /// <summary>
        /// FFData attribute of the field, inherited attributes included; null if it has none.
        /// </summary>
        private static FFDataAttribute GetODataAttribute(FieldInfo field)
        {
            return TypeUtil.GetCustomAttribute<FFDataAttribute>(field, true);
        }

        #region File name

        /// <summary>
        /// Extensions: .xml for XML data, .conf for binary data and .rev for rev text files.
        /// </summary>
        private static string GetXMLFile(string folder, string name)
        {
            return Path.Combine(folder, name + ".xml");
        }

        private static string GetBinaryFile(string folder, string name)
        {
            return Path.Combine(folder, name + ".conf");
        }

        private static string GetBinaryRevFile(string folder, string name)
        {
            return Path.Combine(folder, name + ".rev");
        }

        #endregion

        /// <summary>
        /// Registers each FFData field that has a map with that map, identifying maps by name. The
        /// first field of each map is added with true and later ones with false: fields A and B on
        /// map M and C on map N give A true, B false, C true.
        /// </summary>
        public static void RebuildSuperTypeMap(Type config)
        {
            var addedMap = new HashSet<string>();

            foreach(var field in TypeUtil.GetTagedFields(config, typeof(FFDataAttribute)))
            {
                var attr = GetODataAttribute(field);
                if (attr != null && attr.map != null)
                {
                    attr.AddToMap(field, !addedMap.Contains(attr.map.Name));
                    addedMap.Add(attr.map.Name);
                }
            }
        }

        #endregion
    }
}
