// Stands in for the UI widget library (NGUI): the event camera. Nothing is ray-cast here: an event is
// raised with Notify (by the project or a test), which calls the global listeners and sends the message.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public float clickTime = 0f;
		public ClickNotification clickNotification = ClickNotification.Always;
		public bool dragStarted = false;

		/// Whether the touch is over a widget of the UI (an object under a UIRoot).
		public bool isOverUI
		{
			get { return current != null && NGUITools.FindInParents<UIRoot>(current) != null; }
		}
	}

	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public static List<UICamera> list = new List<UICamera>();

	public static VoidDelegate onClick;
	public static VoidDelegate onDoubleClick;
	public static BoolDelegate onPress;
	public static BoolDelegate onSelect;
	public static VoidDelegate onDragStart;
	public static VectorDelegate onDrag;
	public static VoidDelegate onDragEnd;

	public static UICamera current = null;
	public static Camera currentCamera = null;
	public static MouseOrTouch currentTouch = null;
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;
	public static bool isOverUI { get { return hoveredObject != null; } }

	static Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

	public LayerMask eventReceiverMask = -1;

	Camera mCam;

	public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

	/// The touch of that id if one is going on, else null.
	public static MouseOrTouch GetExistedTouch (int id)
	{
		MouseOrTouch touch;
		return mTouches.TryGetValue(id, out touch) ? touch : null;
	}

	public static MouseOrTouch GetTouch (int id)
	{
		MouseOrTouch touch = GetExistedTouch(id);
		if (touch == null)
		{
			touch = new MouseOrTouch();
			mTouches.Add(id, touch);
		}
		return touch;
	}

	/// The event camera that draws the layer.
	public static UICamera FindCameraForLayer (int layer)
	{
		int layerMask = 1 << layer;
		for (int i = 0; i < list.Count; ++i)
		{
			UICamera cam = list[i];
			Camera uc = cam.cachedCamera;
			if (uc != null && (uc.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	/// Raises an event on the object: the global listener of that event first, then the message.
	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (go == null) return;
		if (funcName == "OnClick") { if (onClick != null) onClick(go); }
		else if (funcName == "OnDoubleClick") { if (onDoubleClick != null) onDoubleClick(go); }
		else if (funcName == "OnPress") { if (onPress != null) onPress(go, (bool)obj); }
		else if (funcName == "OnSelect") { if (onSelect != null) onSelect(go, (bool)obj); }
		else if (funcName == "OnDragStart") { if (onDragStart != null) onDragStart(go); }
		else if (funcName == "OnDrag") { if (onDrag != null) onDrag(go, (Vector2)obj); }
		else if (funcName == "OnDragEnd") { if (onDragEnd != null) onDragEnd(go); }
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	void Awake () { list.Add(this); }

	void OnEnable () { if (!list.Contains(this)) list.Add(this); }

	void OnDisable () { list.Remove(this); }

	/// Each frame an enabled event camera takes its turn at the events (nothing is ray-cast here), so the last
	/// camera that did stays the current one, as NGUI's per-frame pass leaves it.
	void Update () { currentCamera = cachedCamera; }
}
