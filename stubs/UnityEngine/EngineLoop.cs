// Stands in for the Unity engine's player loop and scene.
//
// EngineLoop is what the player (player/) and the tests call in place of the engine:
//   EngineLoop.RunFrame()     runs one frame: Time advances by FrameTime, then Start (once) of each
//                             live MonoBehaviour, Update, the engine's own components (animation
//                             players), due Invoke calls, coroutines, LateUpdate,
//                             and finally the pending Destroy calls.
//   EngineLoop.RunFrames(n)   runs n frames.
//   EngineLoop.Reset()        destroys every object of the scene (a fresh start, e.g. between tests).
// The scene itself is every GameObject created and not destroyed; AddComponent runs Awake and
// OnEnable at once when the object is active, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal sealed class Invocation
		{
			public string method;
			public float at;
		}

		sealed class PendingDestroy
		{
			public Object target;
			public float at;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<PendingDestroy> pending = new List<PendingDestroy>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool creatingAssets;
		static int cloning;

		// The length of one frame, in seconds of game time (before Time.timeScale).
		public static float FrameTime = 1f / 30f;

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		public static void RunFrame()
		{
			Time.Advance(FrameTime);
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					object r = Call(b, "Start", null);
					if (r is IEnumerator)
						b.StartCoroutine((IEnumerator)r);
				}
			foreach (MonoBehaviour b in Live())
				if (b.started && b.isActiveAndEnabled)
					Call(b, "Update", null);
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour && !(c is MonoBehaviour) && ((Behaviour)c).isActiveAndEnabled)
							((Behaviour)c).EngineUpdate();
			foreach (MonoBehaviour b in Live())
				RunInvokes(b);
			foreach (MonoBehaviour b in Live())
				foreach (Coroutine c in b.coroutines.ToArray())
					if (c.steppedFrame != Time.frameCount)
						c.Step();
			foreach (MonoBehaviour b in Live())
			{
				b.coroutines.RemoveAll(c => c.done);
				if (b.started && b.isActiveAndEnabled)
					Call(b, "LateUpdate", null);
			}
			foreach (PendingDestroy p in pending.ToArray())
				if (p.at <= Time.time)
				{
					pending.Remove(p);
					DestroyNow(p.target);
				}
		}

		public static void Reset()
		{
			pending.Clear();
			foreach (GameObject go in objects.ToArray())
				if (go && go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
		}

		static void RunInvokes(MonoBehaviour b)
		{
			foreach (Invocation i in b.invokes.ToArray())
			{
				if (i.at > Time.time || !b)
					continue;
				b.invokes.Remove(i);
				Call(b, i.method, null);
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && c)
							l.Add((MonoBehaviour)c);
			return l;
		}

		internal static void Register(GameObject go)
		{
			if (!go.isAsset)
				objects.Add(go);
		}

		internal static List<GameObject> Objects() { return objects.FindAll(go => go); }

		// Every behaviour under go (itself and its children) that is enabled and active now.
		internal static List<Behaviour> LiveBehaviours(GameObject go)
		{
			List<Behaviour> l = new List<Behaviour>();
			foreach (Behaviour b in Collect<Behaviour>(go, true, true, true))
				if (b.isActiveAndEnabled && (!(b is MonoBehaviour) || ((MonoBehaviour)b).awoken))
					l.Add(b);
			return l;
		}

		internal static void ActivationChanged(GameObject go, List<Behaviour> before)
		{
			if (go.isAsset || cloning > 0)
				return;
			List<Behaviour> all = Collect<Behaviour>(go, true, true, true);
			foreach (Behaviour b in all)
				if (!before.Contains(b) && b.isActiveAndEnabled)
					Awaken(b);
			foreach (Behaviour b in before)
				if (!b.isActiveAndEnabled)
				{
					Call(b, "OnDisable", null);
					if (b is MonoBehaviour && !b.gameObject.activeInHierarchy)
						foreach (Coroutine c in ((MonoBehaviour)b).coroutines)
							c.done = true;
				}
			foreach (Behaviour b in all)
				if (b is MonoBehaviour && !b.isActiveAndEnabled && !((MonoBehaviour)b).awoken && b.gameObject.activeInHierarchy)
					Awaken(b);
		}

		internal static void EnabledChanged(Behaviour b, bool was)
		{
			bool now = b.isActiveAndEnabled;
			if (now && !was)
				Awaken(b);
			else if (was && !now)
				Call(b, "OnDisable", null);
		}

		// Awake the first time the object is live, then OnEnable when the behaviour is enabled.
		internal static void Awaken(Component c)
		{
			GameObject go = c.gameObject;
			if (go == null || go.isAsset || !go.activeInHierarchy)
				return;
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && !m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.isActiveAndEnabled && c)
				Call(b, "OnEnable", null);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.ContainsGenericParameters)
					{
						m = mi;
						break;
					}
			methods[key] = m;
			return m;
		}

		// Calls a message on target as the engine does: by name, any access, errors logged.
		internal static object Call(object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static bool Send(object target, string name, object arg)
		{
			if (FindMethod(target.GetType(), name) == null)
				return false;
			Call(target, name, arg);
			return true;
		}

		internal static List<T> Collect<T>(GameObject go, bool children, bool includeInactive, bool all)
		{
			return Collect(typeof(T), go, children, includeInactive, all).ConvertAll(c => (T)(object)c);
		}

		internal static List<Component> Collect(Type type, GameObject go, bool children, bool includeInactive, bool all)
		{
			List<Component> l = new List<Component>();
			CollectInto(type, go, children, includeInactive, all, l);
			return l;
		}

		static void CollectInto(Type type, GameObject go, bool children, bool includeInactive, bool all, List<Component> l)
		{
			if (!includeInactive && !go.activeInHierarchy && children)
				return;
			foreach (Component c in go.components)
				if (c && type.IsInstanceOfType(c))
				{
					l.Add(c);
					if (!all)
						return;
				}
			if (children)
				foreach (Transform t in go.transform.children)
				{
					CollectInto(type, t.gameObject, true, includeInactive, all, l);
					if (!all && l.Count > 0)
						return;
				}
		}

		internal static bool PathMatches(Transform t, string path)
		{
			string[] parts = path.TrimStart('/').Split('/');
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts[i])
					return false;
			return !path.StartsWith("/") || t == null;
		}

		internal static List<Object> FindAll(Type type, bool includeInactive)
		{
			List<Object> l = new List<Object>();
			foreach (GameObject go in Objects())
			{
				if (!includeInactive && !go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					l.Add(go);
				foreach (Component c in go.components)
					if (c && type.IsInstanceOfType(c))
						l.Add(c);
			}
			return l;
		}

		static bool scriptsLoaded;

		internal static Type FindType(string name, Type baseType)
		{
			// The engine has every script assembly of the player's folder loaded before the first scene.
			if (!scriptsLoaded)
			{
				scriptsLoaded = true;
				foreach (string dll in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
					try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); } catch (Exception) {}
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types.Where(t => t != null).ToArray();
				}
				foreach (Type t in types)
					if ((t.Name == name || t.FullName == name) && baseType.IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
						return t;
			}
			return null;
		}

		internal static Transform TransformOf(Object o)
		{
			if (o is GameObject)
				return ((GameObject)o).transform;
			if (o is Component)
				return ((Component)o).transform;
			return null;
		}

		internal static Object Clone(Object original, Transform parent)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is GameObject ? (GameObject)original : (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				Object o = original.CloneObject();
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// no copy wakes before its references point into the copy (a child's SetParent would wake it)
			cloning++;
			GameObject copy;
			try
			{
				copy = CloneTree(src, map);
				foreach (Object o in map.Values.ToArray())
					if (o is Component && !(o is Transform))
						Remap(o, map);
			}
			finally
			{
				cloning--;
			}
			copy.name = src.name + "(Clone)";
			if (parent != null)
				copy.transform.SetParent(parent, false);
			foreach (Object o in map.Values)
				if (o is MonoBehaviour && !((MonoBehaviour)o).awoken)
					Awaken((Component)o);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			bool assets = creatingAssets;
			creatingAssets = false;
			GameObject go = new GameObject(src.name);
			creatingAssets = assets;
			go.layer = src.layer;
			go.tag = src.tag;
			go.m_IsActive = src.m_IsActive;
			Transform t = go.transform, st = src.transform;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || !c)
					continue;
				// A project script's copy is a new object given the original's serialized fields: its
				// other fields are its constructor's (its own state, such as a "started" flag, and the
				// handlers it makes for itself, which act on the copy). The stand-ins' own components
				// keep their state but lose the handlers.
				bool script = IsScript(c.GetType());
				Component cc = script ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.CloneObject();
				cc.gameObject = go;
				for (Type type = cc.GetType(); type != null && type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!IsScript(type) && typeof(Delegate).IsAssignableFrom(f.FieldType))
						{
							if (!f.IsInitOnly)
								f.SetValue(cc, null);
						}
						else if (script && (!IsScript(type) || Serialized(f)))
							f.SetValue(cc, f.GetValue(c));
				MonoBehaviour m = cc as MonoBehaviour;
				if (m != null)
				{
					m.coroutines = new List<Coroutine>();
					m.invokes = new List<Invocation>();
					m.awoken = m.started = false;
				}
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(t, false);
			}
			return go;
		}

		// Points the copy's references into the copied tree, as the engine does for serialized fields.
		static void Remap(Object o, Dictionary<Object, Object> map)
		{
			for (Type type = o.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(o);
					Object uo = v as Object;
					Object mapped;
					if (uo != null && map.TryGetValue(uo, out mapped))
						f.SetValue(o, mapped);
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object e = a.GetValue(i) as Object;
							if (e != null && map.TryGetValue(e, out mapped))
								a.SetValue(mapped, i);
						}
						f.SetValue(o, a);
					}
					else if (v is IList && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v)
							l.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
						f.SetValue(o, l);
					}
					else if (v is Array && SerializedElements(f))
					{
						// a serialized array of plain [Serializable] objects (an icon's label slots): the copy
						// gets copies of them, their references into the tree pointed at the copies
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) != null)
								a.SetValue(Copied(a.GetValue(i), map), i);
						f.SetValue(o, a);
					}
					else if (v != null && !(v is Object) && !(v is string) && v.GetType().IsClass && !f.IsInitOnly && !f.IsNotSerialized
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && v.GetType().IsDefined(typeof(SerializableAttribute), false))
						// a serialized plain [Serializable] object (a widget's anchor): the copy's own
						f.SetValue(o, Copied(v, map));
				}
		}

		// A copy of a plain [Serializable] object, its references into the tree pointed at the copies.
		static object Copied(object v, Dictionary<Object, Object> map)
		{
			object e = memberwiseClone.Invoke(v, null);
			foreach (FieldInfo ef in e.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Object eo = ef.GetValue(e) as Object;
				Object mapped;
				if (eo != null && map.TryGetValue(eo, out mapped))
					ef.SetValue(e, mapped);
				else if (ef.GetValue(e) is Array && SerializedElements(ef))
				{
					// nested ones (an animation collection's steps) too, as the engine serializes every depth
					Array a = (Array)((Array)ef.GetValue(e)).Clone();
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) != null)
							a.SetValue(Copied(a.GetValue(i), map), i);
					ef.SetValue(e, a);
				}
			}
			return e;
		}

		// A type of the game's scripts (not of the engine and its stand-ins).
		static bool IsScript(Type t)
		{
			string a = t.Assembly.GetName().Name;
			return a != "UnityEngine" && a != "NGUI" && !t.Assembly.IsDynamic;
		}

		// What the engine serializes: public or [SerializeField] fields of a plain value, text,
		// asset, [Serializable] class, or array or list of those.
		static bool Serialized(FieldInfo f)
		{
			if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.IsNotSerialized || f.IsInitOnly)
				return false;
			Type t = f.FieldType;
			if (t.IsArray)
				t = t.GetElementType();
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				t = t.GetGenericArguments()[0];
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false));
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static bool SerializedElements(FieldInfo f)
		{
			Type e = f.FieldType.GetElementType();
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && e.IsClass && e != typeof(string) && !typeof(Object).IsAssignableFrom(e) && e.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			pending.Add(new PendingDestroy { target = obj, at = Time.time + delay });
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				foreach (Behaviour b in LiveBehaviours(go))
					Call(b, "OnDisable", null);
				foreach (MonoBehaviour m in Collect<MonoBehaviour>(go, true, true, true))
					if (m.awoken)
						Call(m, "OnDestroy", null);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (comp != null && !(comp is Transform))
			{
				Behaviour b = comp as Behaviour;
				if (b != null && b.isActiveAndEnabled)
					Call(b, "OnDisable", null);
				if (comp is MonoBehaviour && ((MonoBehaviour)comp).awoken)
					Call(comp, "OnDestroy", null);
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
			}
			else if (comp == null)
				obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform t in go.transform.children.ToArray())
				MarkDestroyed(t.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		// A blank prefab for a missing asset: a GameObject carrying the project's MonoBehaviour of
		// that name when one exists, its null serialized Component references filled by blank objects
		// and its other serialized fields as the deserializer leaves them ("" strings, empty arrays).
		internal static GameObject Placeholder(string name, Type t = null)
		{
			bool was = creatingAssets;
			creatingAssets = true;
			try
			{
				GameObject go = new GameObject(name);
				t = t ?? FindType(name, typeof(MonoBehaviour));
				if (t != null)
				{
					Component c = go.AddComponent(t);
					FillReferences(c, go);
				}
				return go;
			}
			finally
			{
				creatingAssets = was;
			}
		}

		static void FillReferences(Component c, GameObject owner, int depth = 0)
		{
			for (Type type = c.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) || f.IsInitOnly || f.GetValue(c) != null)
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(GameObject))
						f.SetValue(c, Child(owner, f.Name));
					else if (ft == typeof(Transform))
						f.SetValue(c, Child(owner, f.Name).transform);
					else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
					{
						Component child = Child(owner, f.Name).AddComponent(ft);
						// A blank object is filled the same way (a blank input's label, too).
						if (depth < 4)
							FillReferences(child, child.gameObject, depth + 1);
						f.SetValue(c, child);
					}
				}
			Assets.FillSerialized(c, typeof(MonoBehaviour), 0);
		}

		static GameObject Child(GameObject owner, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(owner.transform, false);
			return go;
		}
	}
}
