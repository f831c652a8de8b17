// Stands in for the Unity engine: asset bundles, the download cache and WWW. A bundle is a file of
// the data folder; assets asked of it come as Resources does them (blank placeholders when missing).
// A bundle file may name the type of its main asset: its first line is the type's (full) name, and
// each further line "<field> <type>" names the type of a blank asset put in that field of the main
// asset (for a field the loader can't know the type of, such as MainBundleContent.asset). The field
// may be a path into the asset ("asset.list.container"), through array elements
// ("asset.list.itemProtos[0].UnifiedIcon.LabelSlots[1].Label"); a blank object put in a field of a
// prefab's component is a child of that component's object, one put in an array of objects or
// components without an index (a list's item prototypes, "asset.list.itemProtos") is one more element
// of it (a line repeated for the same array adds one element each time; so for a List<T> of them), and a third word names it ("a/b": named b, a
// child of the component's child a). A field of another type takes the line's second word as its value ("...LabelSlots[1].Usage Count");
// "null" empties a field of an object type (a prefab whose reference is not set); "@a.b" puts the object
// already at that path of the main asset (one object held in two fields; in a field of a component type, that
// object's component of the type: "@asset", a row's link back to its window, as a prefab's references within it); an AnimationCurve field takes
// its keys, "time:value,time:value"; a Vector3 field its "x,y,z" (an object's place: "<path>.m_LocalPosition 0,0,10",
// the field of its Transform; an object left inactive: "<path>.m_IsActive False").
// A type "A+B" is a blank A whose object carries a B too. A name that is no field of a prefab's component names a child object of it ("asset.itemListNew.layout
// CALTAVIA.Unity.UIFlowView": the list's layout, which the list finds among its children).
// WWW reads local files (file:// or a path); it has no network transport.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public partial class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}

	public partial class AssetBundle : Object
	{
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		string root;
		string[] mainTypes;
		Object main;

		public Object mainAsset
		{
			get
			{
				if (mainTypes == null || mainTypes.Length == 0 || mainTypes[0].Trim().Length == 0)
					return LoadAsset(name);
				if (!main)
				{
					main = Assets.Blank(name, EngineLoop.FindType(mainTypes[0].Trim(), typeof(Object)));
					for (int i = 1; i < mainTypes.Length; ++i)
					{
						string[] line = mainTypes[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (line.Length < 2)
							continue;
						object holder = main;
						// the nearest component on the path: a blank object put below it is its child
						Component owner = null;
						string[] path = line[0].Split('.');
						for (int p = 0; p < path.Length; ++p)
						{
							string member = path[p];
							int index = -1, b = member.IndexOf('[');
							if (b >= 0)
							{
								index = int.Parse(member.Substring(b + 1, member.Length - b - 2));
								member = member.Substring(0, b);
							}
							holder = Holder(holder, member);
							if (holder is Component)
								owner = (Component)holder;
							System.Reflection.FieldInfo f = Field(holder, member);
							if (f == null)
							{
								// a name that is no field of a prefab's component: a child object of it
								Transform parent = holder is GameObject ? ((GameObject)holder).transform : ((Component)holder).transform;
								if (p < path.Length - 1)
									holder = parent.Find(member).gameObject;
								else
									((Component)Assets.Blank(member, EngineLoop.FindType(line[1], typeof(Component)))).transform.SetParent(parent, false);
							}
							else if (p < path.Length - 1)
								holder = index >= 0 ? Element(holder, f, index)[index] : f.GetValue(holder);
							else
								Put(holder, f, index, line, owner);
						}
					}
				}
				return main;
			}
		}

		// Puts the line's value in the member (or its element [index]): a blank object of the line's
		// type (named by a third word, else as the bundle), or, in a member of another type, the value
		// the line writes (an enum member's name, a number, a text).
		void Put(object holder, System.Reflection.FieldInfo f, int index, string[] line, Component owner)
		{
			Type t = f.FieldType;
			// an array of objects or components named without an index: one more element for each such line
			if (t.IsArray && (index >= 0 || typeof(Object).IsAssignableFrom(t.GetElementType())))
			{
				t = t.GetElementType();
				index = index >= 0 ? index : ((Array)f.GetValue(holder) ?? Array.Empty<object>()).Length;
			}
			// so is a list of them (List<T>)
			else if (index >= 0 && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				t = t.GetGenericArguments()[0];
			System.Collections.IList list = null;
			if (index < 0 && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(t.GetGenericArguments()[0]))
			{
				if (f.GetValue(holder) == null)
					f.SetValue(holder, Activator.CreateInstance(t));
				list = (System.Collections.IList)f.GetValue(holder);
				t = t.GetGenericArguments()[0];
			}
			object value;
			if (line[1] == "null" && typeof(Object).IsAssignableFrom(t))
			{
				// "null": the field holds no object (the blank one it was filled with goes)
				Object was = (Object)(index >= 0 ? Element(holder, f, index)[index] : f.GetValue(holder));
				if (was)
					Object.DestroyImmediate(was is Component ? ((Component)was).gameObject : was);
				value = null;
			}
			else if (line[1].StartsWith("@") && typeof(Object).IsAssignableFrom(t))
			{
				// "@a.b[1]": the object already at that path of the main asset (one object in two fields)
				value = At(line[1].Substring(1));
				// a GameObject (the window's own, "@asset") put in a field of a component type: its component of that type
				if (value is GameObject && typeof(Component).IsAssignableFrom(t))
					value = ((GameObject)value).GetComponent(t);
				else if (value is Component && t == typeof(GameObject))
					value = ((Component)value).gameObject;
				else if (value is Component && !t.IsInstanceOfType(value))
					value = ((Component)value).GetComponent(t);
			}
			else if (typeof(Object).IsAssignableFrom(t))
			{
				// "A+B": a blank object of type A that carries a component B too
				string[] types = line[1].Split('+');
				string named = line.Length > 2 ? line[2] : name;
				// inside a prefab (a field of one of its components) the blank object is a child of that component's object,
				// or, named "a/b", of its child a (made blank when missing)
				Transform under = owner != null ? owner.transform : null;
				int slash = named.LastIndexOf('/');
				if (slash >= 0 && under != null)
				{
					Transform dir = under.Find(named.Substring(0, slash));
					if (dir == null)
						(dir = ((GameObject)Assets.Blank(named.Substring(0, slash), typeof(GameObject))).transform).SetParent(under, false);
					under = dir;
					named = named.Substring(slash + 1);
				}
				Object blank = Assets.Blank(named, EngineLoop.FindType(types[0], typeof(Object)));
				for (int k = 1; k < types.Length && blank is Component; ++k)
					((Component)blank).gameObject.AddComponent(EngineLoop.FindType(types[k], typeof(Component)));
				if (blank is Component && under != null)
					((Component)blank).transform.SetParent(under, false);
				else if (blank is GameObject && under != null)
					((GameObject)blank).transform.SetParent(under, false);
				if (blank is Component && typeof(Component).IsAssignableFrom(t))
					blank = ((Component)blank).GetComponent(t) ?? ((Component)blank).gameObject.AddComponent(t);
				else if (blank is Component)
					blank = ((Component)blank).gameObject;
				value = blank;
			}
			else if (t == typeof(AnimationCurve))
			{
				// a curve as its keys, time:value, comma-separated (a prefab's serialized keys)
				var keys = new List<Keyframe>();
				foreach (string key in line[1].Split(','))
					keys.Add(new Keyframe(float.Parse(key.Split(':')[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(key.Split(':')[1], System.Globalization.CultureInfo.InvariantCulture)));
				value = new AnimationCurve(keys.ToArray());
			}
			else if (t == typeof(Vector3))
			{
				string[] xyz = line[1].Split(',');
				value = new Vector3(float.Parse(xyz[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xyz[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xyz[2], System.Globalization.CultureInfo.InvariantCulture));
			}
			else
				value = t.IsEnum ? Enum.Parse(t, line[1]) : Convert.ChangeType(line[1], t, System.Globalization.CultureInfo.InvariantCulture);
			if (list != null)
				list.Add(value);
			else if (index >= 0)
				Element(holder, f, index)[index] = value;
			else
				f.SetValue(holder, value);
		}

		// The object at a path of fields (and array elements) from the main asset.
		object At(string path)
		{
			object o = main;
			foreach (string part in path.Split('.'))
			{
				string member = part;
				int index = -1, b = member.IndexOf('[');
				if (b >= 0)
				{
					index = int.Parse(member.Substring(b + 1, member.Length - b - 2));
					member = member.Substring(0, b);
				}
				object value = Field(o, member).GetValue(Holder(o, member));
				o = index >= 0 ? ((IList)value)[index] : value;
			}
			return o;
		}

		// The array of the field, grown to hold [index]; a new element of a serializable class is
		// made as the deserializer makes one.
		static IList Element(object holder, System.Reflection.FieldInfo f, int index)
		{
			// a List<T> of a serializable class by index: grown with elements made as the deserializer makes them
			if (!f.FieldType.IsArray)
			{
				IList items = (IList)f.GetValue(holder);
				if (items == null)
					f.SetValue(holder, items = (IList)Activator.CreateInstance(f.FieldType));
				while (items.Count <= index)
				{
					object item = Activator.CreateInstance(f.FieldType.GetGenericArguments()[0]);
					Assets.FillSerialized(item, typeof(object), 1);
					items.Add(item);
				}
				return items;
			}
			Array a = (Array)f.GetValue(holder);
			Type e = f.FieldType.GetElementType();
			if (a == null || a.Length <= index)
			{
				Array grown = Array.CreateInstance(e, index + 1);
				if (a != null)
					Array.Copy(a, grown, a.Length);
				f.SetValue(holder, a = grown);
			}
			if (a.GetValue(index) == null && !typeof(Object).IsAssignableFrom(e) && e.IsClass && e.GetConstructor(Type.EmptyTypes) != null)
			{
				object element = Activator.CreateInstance(e);
				Assets.FillSerialized(element, typeof(object), 1);
				a.SetValue(element, index);
			}
			return a;
		}

		// The object that holds a field of this name: the object itself, or the component of a
		// GameObject (or beside a component, such as a list's row held as its widget) that has it.
		static object Holder(object o, string field)
		{
			if (o is GameObject || o is Component && Serialized(o.GetType(), field) == null)
				foreach (Component c in (o is Component ? ((Component)o).gameObject : (GameObject)o).GetComponents<Component>())
					if (Serialized(c.GetType(), field) != null)
						return c;
			return o;
		}
		static System.Reflection.FieldInfo Field(object o, string field) { return Serialized(Holder(o, field).GetType(), field); }

		// A field the engine serializes: a public one, or one marked [SerializeField] (of the type or a base type).
		static System.Reflection.FieldInfo Serialized(Type t, string field)
		{
			for (; t != null; t = t.BaseType)
			{
				System.Reflection.FieldInfo f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					return f;
			}
			return null;
		}

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			return Open(path);
		}

		static AssetBundle Open(string path)
		{
			AssetBundle b = new AssetBundle();
			b.name = path == null ? "" : Path.GetFileNameWithoutExtension(path);
			b.root = path == null ? null : Path.Combine(Path.GetDirectoryName(path), b.name);
			if (path != null)
				b.mainTypes = File.ReadAllLines(path);
			return b;
		}

		public string[] GetAllAssetNames() { return new List<string>(loaded.Keys).ToArray(); }

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		Object LoadAsset(string name, Type type)
		{
			Object o;
			if (loaded.TryGetValue(name, out o) && o && type.IsInstanceOfType(o))
				return o;
			o = root != null ? Assets.Read(root, name, type) : Assets.Blank(Path.GetFileNameWithoutExtension(name), type);
			if (o != null)
				loaded[name] = o;
			return o;
		}
		AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.m_Asset = LoadAsset(name, type);
			r.Finish();
			return r;
		}
		public Object[] LoadAllAssets() { return new List<Object>(loaded.Values).ToArray(); }
		public T[] LoadAllAssets<T>() where T : Object
		{
			List<T> l = new List<T>();
			foreach (Object o in loaded.Values)
				if (o is T)
					l.Add((T)o);
			return l.ToArray();
		}
		public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
		public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name, Type type) { return LoadAssetAsync(name, type); }

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in loaded.Values)
					if (o && !(o is GameObject))
						o.destroyed = true;
			loaded.Clear();
			destroyed = true;
		}
	}

	// The download cache: bundles kept under the temporary cache folder.
	public static partial class Caching
	{
		public static bool enabled { get; set; } = true;
		public static bool ready { get { return true; } }
		public static bool compressionEnabled { get; set; } = true;
		public static int expirationDelay { get; set; } = 12960000;
		public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
		static string Folder { get { return Path.Combine(Application.temporaryCachePath, "bundles"); } }
		public static long spaceOccupied
		{
			get
			{
				long n = 0;
				if (Directory.Exists(Folder))
					foreach (string f in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
						n += new FileInfo(f).Length;
				return n;
			}
		}
		public static long spaceFree { get { return Math.Max(0L, maximumAvailableDiskSpace - spaceOccupied); } }
		public static bool CleanCache()
		{
			if (Directory.Exists(Folder))
				Directory.Delete(Folder, true);
			return true;
		}
	}

	public sealed partial class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddField(fieldName, Convert.ToBase64String(contents)); }
		public byte[] data
		{
			get
			{
				List<string> parts = fields.ConvertAll(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
				return System.Text.Encoding.UTF8.GetBytes(string.Join("&", parts.ToArray()));
			}
		}
	}

	// Reads a local file (file:// URL or a path) at once; any other URL ends with an error.
	public partial class WWW : IDisposable
	{
		byte[] m_Bytes;
		string m_Error;
		AssetBundle m_Bundle;

		public WWW(string url) : this(url, (byte[])null) {}
		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data) {}
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
			if (url.Contains("://") && !url.StartsWith("file://"))
				m_Error = "Cannot connect to destination host";
			else if (!File.Exists(path))
				m_Error = "Couldn't open file " + path;
			else
				m_Bytes = File.ReadAllBytes(path);
			localPath = m_Error == null ? path : null;
		}

		string localPath;

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public ThreadPriority threadPriority { get; set; }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && localPath != null)
					m_Bundle = AssetBundle.LoadFromFile(localPath);
				return m_Bundle;
			}
		}

		public void Dispose() {}
	}
}
