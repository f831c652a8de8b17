/*
 * Keeps the editor's active and passive skill records keyed by ID, each wrapped in a
 * LazyBinaryDataBody that is decoded on demand from one shared BinaryReader. ReadBinary clears
 * everything, opens the file and reads two offset tables, active skills first. Later lookups pass
 * the reader field to GetData, and DisposeStreamReader sets that field to null, so LoadAll is the
 * step that asks every body for its data while the reader is still open. Editing methods add,
 * renumber and remove records in memory within one ID space shared by both maps, and WriteXml
 * saves all records to a file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class SkillEditorDataManager
    {
        public static readonly SkillEditorDataManager Instance = new SkillEditorDataManager();

        /// <summary>
        /// Bodies built from a file offset are decoded through the reader field; bodies made by the
        /// Create...Body(data) overloads start with offset -1 and their data already set.
        /// </summary>
        private readonly Dictionary<int, LazyBinaryDataBody<SkillEditorData>> SkillEditorDataMap = new Dictionary<int, LazyBinaryDataBody<SkillEditorData>>();
        private readonly Dictionary<int, LazyBinaryDataBody<PassiveSkillEditorData>> PassiveSkillEditorDataMap = new Dictionary<int, LazyBinaryDataBody<PassiveSkillEditorData>>();
        private BinaryReader reader;
        /// <summary>
        /// Asks every body in both maps for its data with the current reader, so in a load sequence
        /// it belongs before DisposeStreamReader.
        /// </summary>
        public void LoadAll()
        {
            foreach (var pair in SkillEditorDataMap)
            {
                pair.Value.GetData(reader);
            }
            foreach (var pair in PassiveSkillEditorDataMap)
            {
                pair.Value.GetData(reader);
            }
        }
        /// <summary>
        /// Closes the reader and empties both maps; ReadBinary calls it first so a reload never
        /// mixes old and new records.
        /// </summary>
        public void Dispose()
        {
            DisposeStreamReader();
            SkillEditorDataMap.Clear();
            PassiveSkillEditorDataMap.Clear();
        }
        public void DisposeStreamReader()
        {
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
        }
        /// <summary>
        /// Active skills are written as SkillData elements and passive skills as PassiveSkillData
        /// elements under one SkillDatabase root. Any existing file at path is deleted and then
        /// replaced.
        /// </summary>
        public void WriteXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement("SkillDatabase");
            foreach (var body in SkillEditorDataMap.Values)
            {
                XmlElement skillElement = doc.CreateElement("SkillData");
                body.GetData(reader).WriteXml(doc, skillElement);
                element.AppendChild(skillElement);
            }
            foreach (var body in PassiveSkillEditorDataMap.Values)
            {
                XmlElement skillElement = doc.CreateElement("PassiveSkillData");
                body.GetData(reader).WriteXml(doc, skillElement);
                element.AppendChild(skillElement);
            }
            doc.AppendChild(element);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            doc.Save(path);
        }

        public void ReadBinary(string file)
        {
            try
            {
                SkillDataManager.Instance.Dispose();
                Dispose();

                //NOTE: 效果库的格式名称没改是因为技能库和技能效果库以前是一个文件
                file = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
                if (FileUtils.FileExists(file))
                    reader = new BinaryReader(FileUtils.OpenRead(file));
                else
                    LogMan.Crash("找不到文件 '{0}'", file);


                // The file holds two index tables read in sequence, active skills and then passive
                // ones. Each delegate call gives an ID and the offset its body will later be read
                // from. Dictionary.Add throws on a repeated ID, which the catch below turns into
                // the same FFException.
                LazyBinaryDataReader.ReaderBinary(reader, delegate(int id, int offset)
                {
                    SkillEditorDataMap.Add(id, CreateSkillBody(offset));
                });
                LazyBinaryDataReader.ReaderBinary(reader, delegate(int id, int offset)
                {
                    PassiveSkillEditorDataMap.Add(id, CreatePassiveSkillBody(offset));
                });
            }
            catch (Exception e)
            {
                // Any exception from opening or indexing is logged and rethrown as FFException
                // with BadFightSkillEffectConfig, so callers see a single error type.
                Debug.Log(e);
                FFException fe = new FFException(FFResult.BadFightSkillEffectConfig);
                LogMan.Error(fe.Message);
                throw fe;
            }
        }
        public bool HasSkillEditorData(int id)
        {
            return SkillEditorDataMap.ContainsKey(id);
        }
        public SkillEditorData GetSkillEditorData(int id)
        {
            return HasSkillEditorData(id) ? SkillEditorDataMap[id].GetData(reader) : null;
        }
        /// <summary>
        /// Returns the existing record when the ID is already an active skill, and null when a
        /// passive skill owns it. Otherwise it registers a new in-memory record with Group 1;
        /// setting Group after registration still reaches the stored object because the body holds
        /// the same reference.
        /// </summary>
        public SkillEditorData CreateSkillEditorData(int id)
        {
            if (HasSkillEditorData(id))
                return SkillEditorDataMap[id].GetData(reader);
            if (HasPassiveSkillEditorData(id)) //被动技能和技能的ID共用一套ID库，所以不能重复
            {
                LogMan.Error("被动技能和技能的ID共用一套ID库，所以不能重复，{0}", id);
                return null;
            }
            SkillEditorData data = new SkillEditorData();
            data.ID = id;
            SkillEditorDataMap[id] = CreateSkillBody(data);
            data.Group = 1;
            return data;
        }
        /// <summary>
        /// Renumbers the given record to the first free ID at or above its own and stores it,
        /// changing data.ID on the caller's object. Example: ID 100 with 100 and 101 taken becomes
        /// 102.
        /// </summary>
        public SkillEditorData AddSkillEditorData(SkillEditorData data)
        {
            if (data == null)
                return null;
            int id = GetNextSkillID(data.ID);

            data.ID = id;
            SkillEditorDataMap[data.ID] = CreateSkillBody(data);
            return data;
        }
        /// <summary>
        /// Uses GetSkillEditorData rather than HasSkillEditorData, so the record is decoded before
        /// removal, and an ID whose body yields null is left in place.
        /// </summary>
        public bool DestroySkillEditorData(int id)
        {
            SkillEditorData data = GetSkillEditorData(id);
            if (data != null)
            {
                SkillEditorDataMap.Remove(id);
                return true;
            }
            return false;
        }
        public bool HasPassiveSkillEditorData(int id)
        {
            return PassiveSkillEditorDataMap.ContainsKey(id);
        }
        public PassiveSkillEditorData GetPassiveSkillEditorData(int id)
        {
            return HasPassiveSkillEditorData(id) ? PassiveSkillEditorDataMap[id].GetData(reader) : null;
        }
        public PassiveSkillEditorData CreatePassiveSkillEditorData(int id)
        {
            if (HasPassiveSkillEditorData(id))
                return PassiveSkillEditorDataMap[id].GetData(reader);
            if (HasSkillEditorData(id)) //被动技能和技能的ID共用一套ID库，所以不能重复
            {
                LogMan.Error("被动技能和技能的ID共用一套ID库，所以不能重复，{0}", id);
                return null;
            }
            PassiveSkillEditorData data = new PassiveSkillEditorData();
            data.ID = id;
            PassiveSkillEditorDataMap[id] = CreatePassiveSkillBody(data);
            data.Group = 1;
            return data;
        }
        public PassiveSkillEditorData AddPassiveSkillEditorData(PassiveSkillEditorData data)
        {
            if (data == null)
                return null;
            int id = GetNextSkillID(data.ID);

            data.ID = id;
            PassiveSkillEditorDataMap[data.ID] = CreatePassiveSkillBody(data);
            return data;
        }
        public bool DestroyPassiveSkillEditorData(int id)
        {
            PassiveSkillEditorData data = GetPassiveSkillEditorData(id);
            if (data != null)
            {
                PassiveSkillEditorDataMap.Remove(id);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the smallest ID from 1 that neither map uses; e.g. with 1, 2 and 4 taken it
        /// returns 3.
        /// </summary>
        public int GetNextSkillID()
        {
            int id = 1;
            while(HasSkillEditorData(id) || HasPassiveSkillEditorData(id))
            {
                ++id;
            }
            return id;
        }
        /// <summary>
        /// Same search, starting at id; an id that is already free is returned unchanged.
        /// </summary>
        public int GetNextSkillID(int id)
        {
            while (HasSkillEditorData(id) || HasPassiveSkillEditorData(id))
            {
                ++id;
            }
            return id;
        }
        public LazyBinaryDataBody<SkillEditorData> CreateSkillBody(int offset)
        {
            LazyBinaryDataBody<SkillEditorData> data = new LazyBinaryDataBody<SkillEditorData>(offset);
            data.DeSerialize = SkillEditorData.CreateFromBinary;
            return data;
        }
        /// <summary>
        /// Builds a body for a record created in memory: offset -1 and data preset, with
        /// DeSerialize set as for file-backed bodies.
        /// </summary>
        public LazyBinaryDataBody<SkillEditorData> CreateSkillBody(SkillEditorData data)
        {
            LazyBinaryDataBody<SkillEditorData> dataBody = new LazyBinaryDataBody<SkillEditorData>(-1);
            dataBody.data = data;
            dataBody.DeSerialize = SkillEditorData.CreateFromBinary;
            return dataBody;
        }
        public LazyBinaryDataBody<PassiveSkillEditorData> CreatePassiveSkillBody(int offset)
        {
            LazyBinaryDataBody<PassiveSkillEditorData> data = new LazyBinaryDataBody<PassiveSkillEditorData>(offset);
            data.DeSerialize = PassiveSkillEditorData.CreateFromBinary;
            return data;
        }
        public LazyBinaryDataBody<PassiveSkillEditorData> CreatePassiveSkillBody(PassiveSkillEditorData data)
        {
            LazyBinaryDataBody<PassiveSkillEditorData> dataBody = new LazyBinaryDataBody<PassiveSkillEditorData>(-1);
            dataBody.data = data;
            dataBody.DeSerialize = PassiveSkillEditorData.CreateFromBinary;
            return dataBody;
        }
    }
}
