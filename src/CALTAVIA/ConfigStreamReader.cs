/*
 * Reads a binary config file written by ConfigStreamWriter. Open loads the file into memory,
 * checks the generator hash, decodes the header and builds three indexes: element type to section
 * index, base type to per-key derived type, and element type to the static object dictionary that
 * receives values. Constant sections and dictionary elements are then decoded on demand by seeking
 * to the body start plus the recorded offset, and whole-section loads are tracked so each happens
 * once. Open must come first, and Dispose ends use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace CALTAVIA
{
    public class ConfigStreamReader
    {
        /// <summary>
        /// Reasons a caller can pause the large-table warning for; several may be active at once.
        /// </summary>
        [Flags]
        public enum Reasons
        {
            Loading = 1 << 0,
            GUI = 1 << 1,
        }

        private Type configType;
        private BinaryReader reader;
        private ConfigHeader header;
        private IConfigSerializer serializer;
        /// <summary>
        /// Element type to section index; the same index addresses serializer.Fields and
        /// header.contents.
        /// </summary>
        private Dictionary<Type, int> fieldIndex = new Dictionary<Type, int>();
        /// <summary>
        /// Section indexes already read completely.
        /// </summary>
        private HashSet<int> isFullLoaded = new HashSet<int>();
        /// <summary>
        /// Base type to a map from key to the derived element type whose section holds that key.
        /// </summary>
        private Dictionary<Type, Dictionary<int, Type>> baseTypeIndex = new Dictionary<Type, Dictionary<int, Type>>();
        /// <summary>
        /// Element type or base type to the static dictionary that decoded elements are stored in.
        /// </summary>
        private Dictionary<Type, IObjectDictionary> dictsInConfig = new Dictionary<Type, IObjectDictionary>();

        private string   file;
        /// <summary>
        /// Stream position where the body starts; header offsets are relative to it.
        /// </summary>
        private int      bodyOffset;
        private int      totalReadAll = 0;

        /// <summary>
        /// Shared by all readers, and the warning is suppressed while any bit is set. Pausing
        /// Loading and GUI, then resuming Loading, keeps it paused for GUI.
        /// </summary>
        private static Reasons pauseSizeWarning = 0;
        private bool           sizeWarning = false;

        public static void PauseSizeWarning(Reasons reason)
        {
            pauseSizeWarning |= reason;
        }
        public static void ResumeSizeWarning(Reasons reason)
        {
            pauseSizeWarning &= ~reason;
        }
        public void EnableSizeWarning()
        {
            this.sizeWarning = true;
        }

        /// <summary>
        /// Shows bytes read by whole-section loads against body size, and fully loaded sections
        /// against all sections.
        /// </summary>
        public string GetDebugInfo()
        {
            return string.Format("load all{0}/{1},  {2}/{3}",
                StringUtil.BytesFormatString(totalReadAll),
                StringUtil.BytesFormatString(header.bodySize),
                isFullLoaded.Count,
                header.contents.Length);
        }

        /// <summary>
        /// Builds the base-type map from header keys. With base B and derived sections D1 holding
        /// keys 1 and 2 and D2 holding key 3, baseTypeIndex[B] becomes {1: D1, 2: D1, 3: D2}; if
        /// two sections share a key, the later section wins.
        /// </summary>
        public void Open(Type type, String file)
        {
            file = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
            configType = type;
            serializer = CALTAVIA.Generated.GeneratorVersion.typeSerializer[type];
            LogMan.DebugLog("ConfigStream.Open:[{0}]{1}", type, file);
            this.file = file;
            using (Stream s = FileUtils.OpenRead(file))
            {
                // The whole file is copied into a buffer, so later seeks work on memory.
                var buffer = new byte[s.Length];
                s.Read(buffer, 0, buffer.Length);
                reader = new BinaryReader(new MemoryStream(buffer));
            }

            string hash = CodeGenTools.GeneratorHash(type, CALTAVIA.Generated.GeneratorVersion.typeMd5);
            string hashFromFile = reader.ReadString();
            // A mismatch closes the reader and throws FFException with BadConfigSerializorMD5 and
            // both hashes.
            if (hashFromFile != hash)
            {
                reader.Close();
                reader = null;
                throw new FFException(FFResult.BadConfigSerializorMD5, hash, hashFromFile);
            }

            header = (ConfigHeader)ReadCurrentPos(typeof(ConfigHeader));
            bodyOffset = (int)reader.BaseStream.Position;

            // Every object-dictionary static field of the config type, keyed by value type; a base
            // type takes its dictionary from here the first time it is seen.
            var cachedDictsInConfig = new Dictionary<Type, IObjectDictionary>();
            foreach(var field in type.GetFields())
            {
                if (TypeUtil.IsSubclassOfObjectDictionary(field.FieldType))
                {
                    cachedDictsInConfig[TypeUtil.GetDictionaryValueType(field.FieldType)] = (IObjectDictionary)field.GetValue(null);
                }
            }

            for (var i = 0; i < serializer.Fields.Length; i++)
            {
                var item = serializer.Fields[i];
                fieldIndex[item.elemType] = i;
                if (item.mode == ConfigFieldInfo.Mode.KeyValue) dictsInConfig[item.elemType] = (IObjectDictionary)type.GetField(item.name).GetValue(null);
                if (item.mode == ConfigFieldInfo.Mode.KeyValue && item.elemBaseType != null)
                {
                    if (!baseTypeIndex.ContainsKey(item.elemBaseType))
                    {
                        baseTypeIndex.Add(item.elemBaseType, new Dictionary<int, Type>());
                        dictsInConfig[item.elemBaseType] = cachedDictsInConfig[item.elemBaseType];
                    }
                    var subtable = baseTypeIndex[item.elemBaseType];
                    foreach (var elem in header.contents[i].elemOffset)
                        subtable[elem.Key] = item.elemType;
                }
            }
        }

        /// <summary>
        /// Drops the memory copy and reads from the file on disk from then on; offsets stay valid
        /// because it is the same file.
        /// </summary>
        public void ChangeToFileStream()
        {
            LogMan.Log("Change config to file system");
            reader.Close();
            reader = new BinaryReader(FileUtils.OpenRead(file));
        }
        /// <summary>
        /// Releases the reader and clears header, serializer and fieldIndex, so the instance cannot
        /// read again.
        /// </summary>
        public void Dispose()
        {
            if (reader != null)
            {
                reader.Close();
            }
            reader = null;
            header = null;
            serializer = null;
            fieldIndex = null;
        }


        /// <summary>
        /// Answers from the header alone, without decoding. A type with its own section checks that
        /// section's keys, a base type checks its key map, and any other type gives false.
        /// </summary>
        public bool Contains(Type type, int key)
        {
            int index;
            if (fieldIndex.TryGetValue(type, out index))
            {
                return header.contents[index].elemOffset.ContainsKey(key);
            }
            else
            {
                Dictionary<int, Type> subTable;
                if (baseTypeIndex.TryGetValue(type, out subTable))
                {
                    return subTable.ContainsKey(key);
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Covers every section; sections already loaded are skipped inside ReadAll(int, Type).
        /// </summary>
        public void ReadAll()
        {
            for (int index = 0; index < serializer.Fields.Length; index++)
            {
                var field = serializer.Fields[index];
                ReadAll(index, field.elemType);
            }
        }
        public void ReadAllConst()
        {
            for (int index = 0; index < serializer.Fields.Length; index++)
            {
                var field = serializer.Fields[index];
                if (field.mode == ConfigFieldInfo.Mode.Const)
                    ReadAll(index, field.elemType);
            }
        }
        /// <summary>
        /// Preload sections go through ReadAll(Type), which skips sections already read by
        /// ReadAllConst.
        /// </summary>
        public void ReadAllPreload()
        {
            foreach(var field in serializer.Fields)
            {
                if (field.preload)
                    ReadAll(field.elemType);
            }
        }

        public void ReadAll(Type type)
        {
            // Types without their own table are ignored; a base type reads the tables joined into it.
            if (!fieldIndex.ContainsKey(type))
            {
                // The HashSet reads each derived section once, even though many keys map to it.
                Dictionary<int, Type> subTable;
                if (baseTypeIndex.TryGetValue(type, out subTable))
                    foreach (var sub in new HashSet<Type>(subTable.Values))
                        ReadAll(fieldIndex[sub], sub);
                return;
            }
            ReadAll(fieldIndex[type], type);
        }
        /// <summary>
        /// Reads a section once: constants through ReadConst, dictionaries by decoding every key
        /// listed in its header. It then marks the section loaded and adds its byte size to
        /// totalReadAll.
        /// </summary>
        private void ReadAll(int index, Type type)
        {
            if (isFullLoaded.Contains(index))
                return;
            var field = serializer.Fields[index];
            if (field.mode == ConfigFieldInfo.Mode.Const)
            {
                ReadConst(index, field.elemType);
            }
            else
            {
                WarningIfReadHuge(index);
                foreach (var pair in header.contents[index].elemOffset)
                {
                    ReadElem(field.elemType, pair.Key);
                }
            }
            isFullLoaded.Add(index);

            totalReadAll += header.contents[index].size;
        }

        /// <summary>
        /// Tries the type's own section, then the base-type map. ReadElem indexes the section
        /// offsets by key, so a type with its own section needs the key to be present, which
        /// Contains can check first. For a base type, an unknown key returns null.
        /// </summary>
        public object FindElem(Type type, int key)
        {
            var conf = ReadElem(type, key);
            if (conf != null)
                return conf;

            Dictionary<int, Type> subTable;
            if (!baseTypeIndex.TryGetValue(type, out subTable))
                return null;
            Type realType;
            if (!subTable.TryGetValue(key, out realType))
                return null;
            return ReadElem(realType, key);
        }

        /// <summary>
        /// Section labels come from inverting fieldIndex, so a section whose element type also
        /// belongs to a later section has no entry and prints as unknown. Constant sections have no
        /// element map and count as 1.
        /// </summary>
        public string PrintSize()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("header size: {0}\n", header.headerSize);
            sb.AppendFormat("body size: {0}\n", header.bodySize);
            var offsetToType = new Dictionary<int, Type>();
            foreach (var pair in fieldIndex)
            {
                offsetToType.Add(pair.Value, pair.Key);
            }
            for (int i = 0; i < header.contents.Length; i++)
            {
                if (offsetToType.ContainsKey(i))
                    sb.AppendFormat("\t{0}*{1} size {2}\n", offsetToType[i], header.contents[i].elemOffset == null ? 1 : header.contents[i].elemOffset.Count, header.contents[i].size);
                else
                    sb.AppendFormat("\tWarning: UnknownType *{0} size {1}, 请@李雷\n", header.contents[i].elemOffset == null ? 1 : header.contents[i].elemOffset.Count, header.contents[i].size);
            }
            return sb.ToString();
        }

        #region Private APIs
        /// <summary>
        /// Seeks to the body start plus the section offset, then sets the static field named in the
        /// serializer entry to the decoded value.
        /// </summary>
        private void ReadConst(int index, Type type)
        {
            var field = serializer.Fields[index];

            reader.BaseStream.Seek(header.contents[index].offset + bodyOffset, SeekOrigin.Begin);
            configType.GetField(field.name).SetValue(null, ReadCurrentPos(type));
        }

        /// <summary>
        /// Decodes the element at its recorded offset on every call and stores it in its own
        /// dictionary. For derived types it also stores it in the base dictionary, so both hold the
        /// same object. A type with no section gives null.
        /// </summary>
        private object ReadElem(Type type, int key)
        {
            int index;
            if (fieldIndex.TryGetValue(type, out index))
            {
                var field = serializer.Fields[index];

                reader.BaseStream.Seek(header.contents[fieldIndex[type]].elemOffset[key] + bodyOffset, SeekOrigin.Begin);
                var data = ReadCurrentPos(type);
                dictsInConfig[field.elemType].SetElem(key, data);
                if (field.elemBaseType != null)
                    dictsInConfig[field.elemBaseType].SetElem(key, data);
                return data;
            }
            else
                return null;
        }

        /// <summary>
        /// Decodes at the current position with the generated serializer for type.
        /// </summary>
        private object ReadCurrentPos(Type type)
        {
            return CALTAVIA.Generated.GeneratorVersion.typeSerializer[type].Read(reader);
        }

        /// <summary>
        /// Warns only after EnableSizeWarning and while no pause reason is set, for sections over
        /// 102400 bytes. The message estimates memory use at two to three times that size.
        /// </summary>
        private void WarningIfReadHuge(int index)
        {
            if (!sizeWarning || pauseSizeWarning != 0)
                return;
            var content = header.contents[index];
            if (content.size > 102400)
                LogMan.Warning("@请找李雷。游戏过程中动态加载了{0}全表文件{1}，内存占用约 *2 ~ *3", StringUtil.BytesFormatString(content.size), serializer.Fields[index].name);
        }
        #endregion
    }
}
