// Stands in for the Unity engine: Object and the scene graph (GameObject, Component, Transform, Behaviour, MonoBehaviour, ScriptableObject).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		static int nextId;
		int instanceId = ++nextId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }
		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return instanceId; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return EngineLoop.Clone(original, null); }
		public static Object Instantiate(Object original, Transform parent) { return EngineLoop.Clone(original, parent); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = EngineLoop.Clone(original, null);
			Transform t = EngineLoop.TransformOf(o);
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return o;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineLoop.Clone(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineLoop.Clone(original, parent); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj)
				EngineLoop.DestroyLater(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub and an asset is destroyed like any object,
		/// while Unity refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (obj)
				EngineLoop.DestroyNow(obj);
		}
		// The player has one scene, never unloaded, so every object outlives the load of another.
		public static void DontDestroyOnLoad(Object target) {}

		public static Object[] FindObjectsOfType(Type type) { return EngineLoop.FindAll(type, false).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return EngineLoop.FindAll(typeof(T), false).ConvertAll(o => (T)o).ToArray(); }

		internal Object CloneObject()
		{
			Object c = (Object)MemberwiseClone();
			c.instanceId = ++nextId;
			return c;
		}
	}

	public partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		[SerializeField] internal bool m_IsActive = true;
		internal bool isAsset;
		Transform m_Transform;

		public GameObject() : this("New Game Object") {}
		public GameObject(string name)
		{
			this.name = name;
			isAsset = EngineLoop.creatingAssets;
			m_Transform = new Transform();
			m_Transform.gameObject = this;
			this.components.Add(m_Transform);
			EngineLoop.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool isStatic { get; set; }
		public bool activeSelf { get { return m_IsActive; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && m_IsActive && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_IsActive == value)
				return;
			List<Behaviour> before = EngineLoop.LiveBehaviours(this);
			m_IsActive = value;
			EngineLoop.ActivationChanged(this, before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type required in r.Types)
					if (required != null && !required.IsAbstract && GetComponent(required) == null)
						AddComponent(required);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			EngineLoop.Awaken(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (c && type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c && c.GetType().Name == type)
					return c;
			return null;
		}
		public T[] GetComponents<T>() { return EngineLoop.Collect<T>(this, false, true, true).ToArray(); }
		public Component[] GetComponents(Type type) { return EngineLoop.Collect(type, this, false, true, true).ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			List<T> l = EngineLoop.Collect<T>(this, true, includeInactive, false);
			return l.Count > 0 ? l[0] : default(T);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				// The third argument is the includeInactive flag (the other overloads pass it in
				// that place), and true here means inactive parents are searched too, while
				// Unity's GetComponentInParent<T>() skips inactive objects.
				List<T> l = EngineLoop.Collect<T>(t.gameObject, false, true, false);
				if (l.Count > 0)
					return l[0];
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return EngineLoop.Collect<T>(this, true, includeInactive, true).ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return EngineLoop.Collect(type, this, true, includeInactive, true).ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c)
					found |= EngineLoop.Send(c, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineLoop.Objects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (name.IndexOf('/') < 0 ? go.name == name : EngineLoop.PathMatches(go.transform, name))
					return go;
			}
			return null;
		}
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			// This stub adds only a MeshFilter with no mesh and a MeshRenderer, while Unity also
			// gives the primitive its mesh and adds a collider.
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			return go;
		}
	}

	public partial class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type)
		{
			List<Component> l = EngineLoop.Collect(type, m_GameObject, true, false, false);
			return l.Count > 0 ? l[0] : null;
		}
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
		{
			result.Clear();
			result.AddRange(EngineLoop.Collect<T>(m_GameObject, true, includeInactive, true));
		}
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
	}

	public partial class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				bool was = isActiveAndEnabled;
				m_Enabled = value;
				EngineLoop.EnabledChanged(this, was);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }

		// What the engine itself does for this behaviour each frame (animation players advance).
		internal virtual void EngineUpdate() {}
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<EngineLoop.Invocation> invokes = new List<EngineLoop.Invocation>();
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The coroutine starts even on an inactive object in this stub, while Unity refuses
			// and logs an error when the game object is inactive.
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new EngineLoop.Invocation { method = methodName, at = Time.time + time });
		}
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }
	}

	public partial class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
			EngineLoop.Send(o, "Awake", null);
			EngineLoop.Send(o, "OnEnable", null);
			return o;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[Flags]
	public enum HideFlags { HideInHierarchy = 1, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }

	public enum PrimitiveType { Capsule = 1, Plane = 4 }
}
