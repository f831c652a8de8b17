// Stands in for the Unity engine: assets (Resources, TextAsset, textures) read from the data folder.
// A missing prefab, texture or other asset is a blank placeholder; a missing text is missing (null).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public partial class TextAsset : Object
	{
		byte[] m_Bytes;

		public TextAsset() : this("") {}
		public TextAsset(string text) { m_Bytes = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }

		public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	public static partial class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			Object o;
			if (loaded.TryGetValue(key, out o) && o)
				return o;
			o = Assets.Read(Root, path, systemTypeInstance);
			if (o != null)
				loaded[key] = o;
			return o;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(loaded))
				if (ReferenceEquals(kv.Value, assetToUnload))
					loaded.Remove(kv.Key);
		}

		/// <summary>
		/// Frees nothing and finishes at once, whereas Unity unloads the assets that nothing
		/// references, over several frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Finish();
			return op;
		}

		public static Object[] FindObjectsOfTypeAll(Type type) { return EngineLoop.FindAll(type, true).ToArray(); }
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return EngineLoop.FindAll(typeof(T), true).ConvertAll(o => (T)o).ToArray(); }
	}

	internal static class Assets
	{
		static readonly string[] textKinds = { ".txt", ".bytes", ".xml", ".json", ".csv", ".lua", ".html", ".htm", ".yaml" };

		static string FindFile(string root, string path)
		{
			string full = Path.Combine(root, path);
			if (File.Exists(full))
				return full;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			string[] found = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			return found.Length > 0 ? found[0] : null;
		}

		// The asset at path below root, of the type asked for.
		internal static Object Read(string root, string path, Type type)
		{
			string name = Path.GetFileNameWithoutExtension(path);
			string file = FindFile(root, path);
			bool text = file != null && Array.IndexOf(textKinds, Path.GetExtension(file).ToLowerInvariant()) >= 0;
			if (type == typeof(TextAsset) || (type == typeof(Object) && text))
				return file == null ? null : new TextAsset(name, File.ReadAllBytes(file));
			return Blank(name, type);
		}

		internal static Object Blank(string name, Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject))
				return EngineLoop.Placeholder(name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = EngineLoop.Placeholder(name, typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract ? type : null);
				return go.GetComponent(type) ?? go.AddComponent(type);
			}
			if (type.IsAbstract || type == typeof(TextAsset))
				return null;
			Object o = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
			o.name = name;
			FillSerialized(o, typeof(Object), 0);
			return o;
		}

		// What the deserializer leaves in an empty asset: "" strings, empty arrays and lists, nested
		// [Serializable] objects made; references to other assets stay null.
		internal static void FillSerialized(object o, Type upTo, int depth)
		{
			for (Type type = o.GetType(); type != null && type != upTo && type != typeof(object); type = type.BaseType)
				foreach (System.Reflection.FieldInfo f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) || f.IsInitOnly || f.IsNotSerialized || f.GetValue(o) != null)
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(string))
						f.SetValue(o, "");
					else if (ft.IsArray)
						f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(o, Activator.CreateInstance(ft));
					else if (depth < 8 && ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsSerializable && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object nested = Activator.CreateInstance(ft);
						FillSerialized(nested, typeof(object), depth + 1);
						f.SetValue(o, nested);
					}
				}
		}
	}
}
