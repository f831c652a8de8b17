using System;
using System.Collections.Generic;
using System.IO;
using CALTAVIA;
using UnityEngine;

namespace Unique.Audio
{
	/// <summary>
	/// 场景特效二进制读取器 ...
	/// </summary>
	public static class SceneSFXBinaryReader
	{
		/// <summary>
		/// 导入场景特效数据图
		/// </summary>
		/// <param name="stream"></param>
		public static SceneSFXDataMap ImportSceneSFXDataMap(Stream stream)
		{
			// The file layout is an entry count followed by that many entries. Map keys are entry
			// names, so a later entry with a duplicate name overwrites the earlier one.
			using (BeeReader reader = new BeeReader(stream, BeeReaderMode.UseFilter)) {
				SceneSFXDataMap map = new SceneSFXDataMap();
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					SceneSFXData data = ImportSceneSFXData(reader);
					map.SFXDataMap[data.Name] = data;
				}

				return map;
			}
		}

		/// <summary>
		/// 导入单个场景特效数据
		/// </summary>
		/// <param name="reader"></param>
		public static SceneSFXData ImportSceneSFXData(BinaryReader reader)
		{
			SceneSFXData data = new SceneSFXData();
			data.Name = reader.ReadString();

			// Each entry holds its name, a count, and then for each object its event name, three
			// position floats and four rotation floats (x, y, z, w). The writer below must keep
			// exactly this order.
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				data.SFXs.Add(ImportSceneSFXObjectData(reader));
			}

			return data;
		}

		/// <summary>
		/// 导入单个场景特效对象数据
		/// </summary>
		/// <param name="reader"></param>
		public static SceneSFXObjectData ImportSceneSFXObjectData(BinaryReader reader)
		{
			SceneSFXObjectData data = new SceneSFXObjectData();
			data.SFXEventName = reader.ReadString();
			// The position is read as three floats. The reads evaluate left to right, giving x, y,
			// z.
			data.Position = (FFVector3)new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			data.Rotation = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			return data;
		}
	}

	/// <summary>
	/// 场景特效二进制写入器 ...
	/// </summary>
	public static class SceneSFXBinaryWriter
	{
		/// <summary>
		/// 导出场景特效数据图
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="map"></param>
		public static void ExportSceneSFXDataMap(Stream stream, SceneSFXDataMap map)
		{
			// Disposing the BinaryWriter also closes the stream passed in.
			using (BinaryWriter writer = new BinaryWriter(stream)) {
				// The count is written from the dictionary, so no duplicate names can exist in
				// written data.
				writer.Write(map.SFXDataMap.Count);
				foreach (KeyValuePair<string, SceneSFXData> data in map.SFXDataMap)
				{
					ExportSceneSFXData(writer, data.Value);
				}
			}
		}

		/// <summary>
		/// 导出单个场景特效数据
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="data"></param>
		public static void ExportSceneSFXData(BinaryWriter writer, SceneSFXData data)
		{
			writer.Write(data.Name);
			writer.Write(data.SFXs.Count);

			foreach(SceneSFXObjectData objectData in data.SFXs)
			{
				ExportSceneSFXObjectData(writer, objectData);
			}
		}

		/// <summary>
		/// 导出单个场景特效对象数据
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="data"></param>
		public static void ExportSceneSFXObjectData(BinaryWriter writer, SceneSFXObjectData data)
		{
			writer.Write(data.SFXEventName);
			writer.Write(data.Position.x);
			writer.Write(data.Position.y);
			writer.Write(data.Position.z);
			writer.Write(data.Rotation.x);
			writer.Write(data.Rotation.y);
			writer.Write(data.Rotation.z);
			writer.Write(data.Rotation.w);
		}
	}

	/// <summary>
	/// 场景相关特效 ...
	/// </summary>
	public class SceneSFXData
	{
		/// <summary>
		/// 名称 ...
		/// </summary>
		public string Name;

		/// <summary>
		/// 特效 ...
		/// </summary>
        public List<SceneSFXObjectData> SFXs = new List<SceneSFXObjectData>();
	}

	/// <summary>
	/// 场景特效数据图 ...
	/// </summary>
	public class SceneSFXDataMap
	{
		/// <summary>
		/// 特效数据图 ...
		/// </summary>
		public Dictionary<string, SceneSFXData> SFXDataMap = new Dictionary<string, SceneSFXData>();
	}

	/// <summary>
	/// 场景特效管理器
	/// </summary>
	public class SceneSFXManager
	{
		/// <summary>
		/// 实例 ...
		/// </summary>
		public static readonly SceneSFXManager Instance = new SceneSFXManager();

		/// <summary>
		/// 场景特效数据图 ...
		/// </summary>
		private SceneSFXDataMap _sceneSFXDataMap = new SceneSFXDataMap();

		/// <summary>
		/// 特效列表
		/// </summary>
		private List<SceneSFXObject> _SFXs = new List<SceneSFXObject>();
		
		/// <summary>
		/// 私有构造
		/// </summary>
		private SceneSFXManager() { }

		/// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
			DestroyAllSFX();
		}

		/// <summary>
		/// 加载场景特效二进制资源
		/// </summary>
		/// <param name="stream"></param>
		public void LoadBinary(Stream stream) {
			_sceneSFXDataMap = SceneSFXBinaryReader.ImportSceneSFXDataMap (stream);
		}

		/// <summary>
		/// 加载特效的ASSETS
		/// </summary>
		/// <param name="key"></param>
		public void LoadAllSFX(string key)
		{
			// Any previously loaded emitters are destroyed first, so only one scene's set is alive
			// at a time. An unknown or empty key leaves none loaded.
			DestroyAllSFX();

			if (!string.IsNullOrEmpty(key) && _sceneSFXDataMap.SFXDataMap.ContainsKey(key))
			{
				LoadAllSFX(_sceneSFXDataMap.SFXDataMap[key]);
			}
		}

		/// <summary>
		/// 加载特效的ASSETS
		/// </summary>
		/// <param name="data"></param>
		public void LoadAllSFX(SceneSFXData data)
		{
			// Objects are appended without clearing. Calling this overload directly keeps existing
			// emitters.
			if (data != null)
			{
				for (int i = 0; i < data.SFXs.Count; i++)
				{
					_SFXs.Add(new SceneSFXObject(data.SFXs[i]));
				}
			}
		}

		/// <summary>
		/// 播放所有特效 ...
		/// </summary>
		public void PlayAllSFX()
		{
			for (int i = 0; i < _SFXs.Count; i++)
			{
				_SFXs[i].Play();
			}
		}

		/// <summary>
		/// 停止所有特效 ...
		/// </summary>
		public void StopAllSFX()
		{
			for (int i = 0; i < _SFXs.Count; i++)
			{
				_SFXs[i].Stop();
			}
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		public void DestroyAllSFX()
		{
			for (int i = 0; i < _SFXs.Count; i++)
			{
				_SFXs[i].Destroy();
			}

			_SFXs.Clear();
		}

		/// <summary>
		/// 刷新特效
		/// </summary>
		/// <param name="deltaTime"></param>
		public void Tick(float deltaTime)
		{
			for (int i = 0; i < _SFXs.Count; i++)
			{
				_SFXs[i].Tick(deltaTime);
			}
		}

		/// <summary>
		/// 在编辑器模式下绘制
		/// </summary>
		public void OnDrawGizmos()
		{
            for (int i = 0; i < _SFXs.Count; i++)
			{
				_SFXs[i].OnDrawGizmos();
			}
		}
	}

	/// <summary>
	/// 场景特效对象 ...
	/// </summary>
	public class SceneSFXObject : TransformObject
	{
		/// <summary>
		/// 播放中 ...
		/// </summary>
		private bool _isPlaying;

		/// <summary>
		/// 数据 ...
		/// </summary>
		private SceneSFXObjectData _data;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data"></param>
		public SceneSFXObject(SceneSFXObjectData data) : base(null)
		{
			_data = data;

			// The object is named after its event and placed in world space from the stored data.
			SetRootName(SFXEventName);
			SetPosition(SFXPosition);
			SetRotation(SFXRotation, Space.World);
		}

		/// <summary>
		/// 刷新特效
		/// </summary>
		/// <param name="deltaTime"></param>
		public override void Tick(float deltaTime)
		{
			if (!IsDestroyed)
			{
				base.Tick(deltaTime);
			}
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		public override void Destroy()
		{
			// Stop must run before base.Destroy, because once IsDestroyed is true Stop no longer
			// posts the stop event.
			Stop();

			// 调用父类
			base.Destroy();
		}

		/// <summary>
		/// 播放
		/// </summary>
		public void Play()
		{
			// A second Play while already playing is ignored. The playing flag is set only when
			// the event was actually posted.
			if (!IsDestroyed && !IsPlaying())
			{
				if (_gameObject != null && !string.IsNullOrEmpty(SFXEventName))
				{
					AudioEngine.PostEvent(SFXEventName, _gameObject);
					_isPlaying = true;
				}
			}
		}

		/// <summary>
		/// 停止
		/// </summary>
		public void Stop()
		{
			if (!IsDestroyed && IsPlaying())
			{
				if (_gameObject != null)
				{
					// The "StopAll" event is posted on this emitter only, not globally.
					AudioEngine.PostEvent("StopAll", _gameObject);
					_isPlaying = false;
				}
			}
		}

		/// <summary>
		/// 正在播放 ...
		/// </summary>
		/// <returns></returns>
		public bool IsPlaying()
		{
			if (!IsDestroyed)
			{
				return _isPlaying;
			}

			return false;
		}

		/// <summary>
		/// 特效事件名称
		/// </summary>
		public string SFXEventName
		{
			get {
				return _data.SFXEventName;
			}
		}

		/// <summary>
		/// 位置
		/// </summary>
		public Vector3 SFXPosition
		{
			get	{
                return (Vector3)_data.Position;
			}
		}

		/// <summary>
		/// 旋转
		/// </summary>
		public Quaternion SFXRotation
		{
			get {
                return _data.Rotation;
			}
		}

		/// <summary>
		/// 在编辑器模式下绘制
		/// </summary>
		public void OnDrawGizmos()
		{
			Gizmos.color = new Color(0.25f, 0.75f, 1.0f, 0.75f);
			Gizmos.DrawSphere((Vector3)GetPosition(), 0.5f);
		}
	}

	/// <summary>
	/// 场景特效数据 ...
	/// </summary>
	public class SceneSFXObjectData
	{
		/// <summary>
		/// 特效事件名称
		/// </summary>
		public string SFXEventName = "SFX";

		/// <summary>
		/// 位置
		/// </summary>
		public FFVector3 Position = FFVector3.zero;

		/// <summary>
		/// 旋转
		/// </summary>
		public Quaternion Rotation = Quaternion.identity;
	}
}
