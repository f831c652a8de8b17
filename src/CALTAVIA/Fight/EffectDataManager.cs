/*
 * Holds skill effect lists and loads them from a binary table only when they are asked for.
 * EffectDataList groups an ID, a name, a group and its EffectData entries. It sorts the entries
 * with EffectData.Compare after every read and before every write, and it hands each entry to
 * EffectDataFactory or to the entry's own writer. EffectDataManager is used through one shared
 * Instance. Its ReadBinary disposes SkillDataManager and itself, opens the file, and stores one
 * offset-backed LazyBinaryDataBody per id. GetEffectDataList, LoadAll and WriteXml then pass the
 * open reader to GetData, so the reader stays open until Dispose or DisposeStreamReader.
 */
using System;
using UnityEngine;
using Unique;
using System.Xml;
using System.IO;
using Unique.Xml;
using System.Collections.Generic;
using Client;

/// <summary>
/// 技能效果数据管理类
/// </summary>
namespace CALTAVIA.Fight
{
	public class EffectDataList : ICloneable
	{
		#region 管理数据
		/// <summary>ID</summary>
		public int ID;
		/// <summary>名字</summary>
		public string Name;
		/// <summary>组ID</summary>
		public int Group;
		/// <summary>效果数据列表</summary>
		public List<EffectData> EffectDatas = new List<EffectData>();
		/// <summary>得到ID</summary>
		public int GetID()
		{
			return ID;
		}
		/// <summary>得到名字</summary>
		public string GetName()
		{
			return Name;
		}
		/// <summary>得到组ID</summary>
		public int GetGroup()
		{
			return Group;
		}
		/// <summary>设置组ID</summary>
		public void SetGroup(int group)
		{
			Group = group;
		}
		/// <summary>排序</summary>
		public void Sort()
		{
			EffectDatas.Sort(EffectData.Compare);
		}
		#endregion

		#region 持久化
		/// <summary>克隆</summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies ID, Name and Group but would share the EffectDatas list, so
			// the copy gets a new list and each entry is cloned through EffectData.Clone.
			EffectDataList list = (EffectDataList)MemberwiseClone();
			list.EffectDatas = new List<EffectData>();
			for (int i = 0; i < EffectDatas.Count; ++i)
			{
				list.EffectDatas.Add(EffectDatas[i].Clone() as EffectData);
			}
			
			return list;
		}
		/// <summary>读取XML</summary>
		public virtual void ReadXml(XmlElement element)
		{
			ID			= XmlIO.ImportInt32Attribute(element, "ID");
			Name		= XmlIO.ImportStringAttribute(element, "Name");
			Group		= XmlIO.ImportInt32Attribute(element, "Group");
			// Entries are appended without clearing EffectDatas, so reading into a list that
			// already holds entries adds to them.
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node.Name == "EffectData")
				{
					// Entries for which the factory returns null are dropped without any message.
					EffectData effecetData		= EffectDataFactory.CreateReadXml(node as XmlElement);
					if (effecetData != null)
					{
						EffectDatas.Add(effecetData);
					}
				}
			}

			// Entries are sorted after loading, so readers of EffectDatas see them in
			// EffectData.Compare order rather than file order.
			Sort();
		}
		/// <summary>写到XML</summary>
		public virtual void WriteXml(XmlDocument doc, XmlElement element)
		{
			XmlIO.ExportAttribute(doc, element, "ID", ID);
			XmlIO.ExportAttribute(doc, element, "Name", Name, false);
			XmlIO.ExportAttribute(doc, element, "Group", Group);
			// Sorting happens in place before export, so writing also reorders the live list.
			Sort();
			foreach (EffectData effectData in EffectDatas)
			{
				XmlElement effectDataElement		= doc.CreateElement("EffectData");
				effectData.WriteXml(doc, effectDataElement);
				element.AppendChild(effectDataElement);
			}
		}
		/// <summary>读取二进制</summary>
		public virtual void ReadBinary(BinaryReader reader)
		{
			// The binary layout is Int32 ID, string Name, Int32 Group, Int32 entry count, then
			// each entry; it must stay in step with WriteBinary below.
			ID			= reader.ReadInt32();
			Name		= reader.ReadString();
			Group		= reader.ReadInt32();
			int effectCount	= reader.ReadInt32();
			// Null results from the factory are skipped, so the list can end up with fewer entries
			// than effectCount.
			for (int i = 0; i < effectCount; ++i)
			{
				EffectData effectData = EffectDataFactory.CreateReadBinary(reader);
				if (effectData != null)
				{
					EffectDatas.Add(effectData);
				}
			}
			
			Sort();
		}
		/// <summary>写到二进制</summary>
		public virtual void WriteBinary(BinaryWriter writer)
		{
			writer.Write(ID);
			writer.Write(Name);
			writer.Write(Group);
			// Sorting before the count is written keeps the written count equal to the number of
			// entries that follow it.
			Sort();
			writer.Write(EffectDatas.Count);
			foreach (EffectData effectData in EffectDatas)
			{
				effectData.WriteBinary(writer);
			}
		}
		/// <summary>写到二进制</summary>
		public static void WriteBinary(BinaryWriter writer, EffectDataList list)
		{
			list.WriteBinary(writer);
		}
		/// <summary>读取二进制</summary>
		public static EffectDataList CreateFromBinary(BinaryReader reader)
		{
			// This is the DeSerialize delegate that CreateBody installs, so each lazy body builds
			// a new list from the reader.
			EffectDataList list		= new EffectDataList();
			list.ReadBinary(reader);
			return list;
		}
		#endregion
	}
}

namespace CALTAVIA.Fight
{
	public class EffectDataManager
	{
		/// <summary>实例</summary>
		public static readonly EffectDataManager Instance	= new EffectDataManager();
		
		private BinaryReader reader;
		/// <summary>
		/// Maps a list ID to a body that holds either a file offset or a list already built in
		/// memory.
		/// </summary>
		private readonly Dictionary<int, LazyBinaryDataBody<EffectDataList>>			effectMap	= new Dictionary<int, LazyBinaryDataBody<EffectDataList>>();

		/// <summary>
		/// The static constructor runs EffectFactory.Init before Instance is first used.
		/// </summary>
		static EffectDataManager()
		{
			EffectFactory.Init();
		}
		
		/// <summary>
		/// Forces GetData on every body with the current reader, so ReadBinary must have opened the
		/// file first.
		/// </summary>
		public void LoadAll()
		{
			foreach (var kvp in effectMap)
			{
				kvp.Value.GetData(reader);
			}
		}
		
		/// <summary>是否有给定的效果列表</summary>
		/// <returns>给定的效果列表ID</returns>
		public bool HasEffectDataList(int id)
		{
			return effectMap.ContainsKey(id);
		}

		/// <summary>取得管理数据池中当前可用之下一个ID值</summary>
		public int GetNextID(int id)
		{
			// Counts upward from id to the first unused value: with 5 and 6 present, GetNextID(5)
			// returns 7, and an unused id comes back unchanged.
			while (HasEffectDataList(id))
			{
				id++;
			}
			
			return id;
		}
		
		/// <summary>取得效果列表用于编辑数据</summary>
		/// <returns>给定的效果列表ID</returns>
		public EffectDataList GetEffectDataList(int id)
		{
			// Returns null for an unknown id instead of throwing.
			return HasEffectDataList(id) ? effectMap[id].GetData(reader) : null;
		}

		// 用于加快访问效率的方法
		public List<EffectData> GetEffectList(int id)
		{
			EffectDataList group = GetEffectDataList(id);
			if (group != null)
			{
				// The list object itself is returned, not a copy, so changes made by the caller
				// affect the EffectDataList.
				return group.EffectDatas;
			}

			return null;
		}

		#region 持久化

		public void WriteXml(string path)
		{
			XmlDocument doc				= new XmlDocument();
			XmlElement databaseElement	= doc.CreateElement("EffectDatabase");
			foreach (KeyValuePair<int, LazyBinaryDataBody<EffectDataList>> kvp in effectMap)
			{
				// Every body is loaded through the reader before export, so the file must still be
				// open.
				EffectDataList list = kvp.Value.GetData(reader);
				XmlElement dataListElement	= doc.CreateElement("EffectDataList");
				list.WriteXml(doc, dataListElement);
				databaseElement.AppendChild(dataListElement);
			}

			doc.AppendChild(databaseElement);
			// An existing file is deleted before the document is saved to the same path.
			if (File.Exists(path))
				File.Delete(path);
			doc.Save(path);
		}

		public void ReadBinary(string file)
		{
			try
			{
				// Both SkillDataManager and this manager's map and reader are cleared before the
				// new file is opened.
				SkillDataManager.Instance.Dispose();
				Dispose();
				string path = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
				if(FileUtils.FileExists(path))
				{
					reader 	= new BinaryReader(FileUtils.OpenRead(path));
				}
				else
				{
					// When the file is missing, LogMan.Crash reports the path and the reader is
					// left null.
					LogMan.Crash("找不到文件 '{0}'", path);
				}

				// ReaderBinary calls back once per entry with its id and offset. A repeated id
				// makes Dictionary.Add throw, and the catch below handles that.
				LazyBinaryDataReader.ReaderBinary(reader, (id, offset) => { effectMap.Add(id, CreateBody(offset)); });
			}
			catch(Exception e)
			{
				// Any failure is logged, turned into an FFException carrying
				// BadFightSkillEffectConfig, reported through LogMan.Crash, and rethrown.
				Debug.Log(e);
				FFException exception	= new FFException(FFResult.BadFightSkillEffectConfig);
				LogMan.Crash(exception.Message);
				throw exception;
			}
		}

		#endregion

		public void Dispose()
		{
			// Clears the map and then closes the reader, leaving the manager empty until the next
			// ReadBinary.
			effectMap.Clear();
			DisposeStreamReader();
		}

		public void DisposeStreamReader()
		{
			if (reader != null)
			{
				reader.Close();
				reader	= null;
			}
		}

		public LazyBinaryDataBody<EffectDataList> CreateBody(EffectDataList list)
		{
			// An offset of -1 combined with preset data builds a body for a list made in memory;
			// DeSerialize is still set so the body has the same shape as one loaded from a file.
			LazyBinaryDataBody<EffectDataList> body	= new LazyBinaryDataBody<EffectDataList>(-1);
			body.data			= list;
			body.DeSerialize	= new Func<BinaryReader, EffectDataList>(EffectDataList.CreateFromBinary);
			return body;
		}

		public LazyBinaryDataBody<EffectDataList> CreateBody(int offset)
		{
			// This body holds only the file offset; its data is produced through DeSerialize when
			// GetData is first called.
			LazyBinaryDataBody<EffectDataList> body	= new LazyBinaryDataBody<EffectDataList>(offset);
			body.DeSerialize	= new Func<BinaryReader, EffectDataList>(EffectDataList.CreateFromBinary);
			return body;
		}
	}
}
