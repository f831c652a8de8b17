// The host's part of input and screen: lines typed on standard input, read between frames.
//   tap <object>          the NGUI click of a tap on the active GameObject of that name or path (on an object that
//                         listens for presses: pressed, then a frame later released and clicked), or else on
//                         the parent of the active label showing that text (a row's button by its caption);
//                         an object in a list's row that takes no click itself (the row, a caption in it) is
//                         tapped through the list's layout, with the pointer on the row: the layout finds the
//                         row under the pointer; an object of the 3D scene (a collider, not under the UI root) is
//                         tapped where it shows: the finger goes down there for a frame (Input's touch and mouse
//                         button), over what NGUI's event camera hits there; an object whose colliders are all
//                         disabled takes no tap (a touch never reaches it): the line says so and does nothing
//   type <object> <text>  the text of the UIInput on that object, submitted as the widget runs it
//   drag <object> <onto>  the NGUI drag of the object let go over the other: its OnDragStart, OnDrop on the
//                         other (with the dragged object), its OnDragEnd
//   show                  UIMan's open windows and the text of each active label in them
using System;
using System.Collections.Concurrent;
using System.Threading;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

public static class PlayerInput
{
	static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

	/// <summary>
	/// Reads stdin on a thread of its own, so frames run on while nothing is typed.
	/// </summary>
	public static void Start()
	{
		new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
				lines.Enqueue(line);
		}) { IsBackground = true }.Start();
	}

	/// <summary>
	/// Runs the lines typed since the last frame.
	/// </summary>
	public static void Run()
	{
		if (pressed != null)
		{
			// released over it (a skill button casts on a release over itself)
			UICamera.hoveredObject = pressed;
			UICamera.Notify(pressed, "OnPress", false);
			UICamera.Notify(pressed, "OnClick", null);
			UICamera.hoveredObject = null;
			pressed = null;
		}
		if (touched)
		{
			UICamera.hoveredObject = null;
			touched = false;
		}
		string line;
		while (lines.TryDequeue(out line))
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 3);
			GameObject go = words.Length > 1 ? GameObject.Find(words[1]) ?? Captioned(words[1]) : null;
			if (words[0] == "show")
				Show();
			else if (words[0] != "tap" && words[0] != "type" && words[0] != "drag")
				continue;
			else if (go == null)
				Console.WriteLine("no active object " + (words.Length > 1 ? words[1] : ""));
			else if (words[0] == "tap" && go.GetComponent<Collider>() != null && !Array.Exists(go.GetComponents<Collider>(), c => c.enabled))
				Console.WriteLine("collider disabled " + words[1]);
			else if (words[0] == "type" && go.GetComponent<UIInput>() == null && go.GetComponentInChildren<UIInput>() == null)
				Console.WriteLine("no input " + words[1]);
			else if (words[0] == "tap" && go.GetComponent<Collider>() != null && go.GetComponentInParent<UIRoot>() == null)
				TapScene(go);
			else if (words[0] == "tap")
				Tap(go);
			else if (words[0] == "drag")
			{
				// the finger takes the object and lets it go over the other one: its drag start, the drop on
				// the other, its drag end
				UICamera.Notify(go, "OnDragStart", null);
				UICamera.Notify(words.Length > 2 ? GameObject.Find(words[2]) ?? Captioned(words[2]) : null, "OnDrop", go);
				UICamera.Notify(go, "OnDragEnd", null);
			}
			else
			{
				UIInput input = go.GetComponent<UIInput>() ?? go.GetComponentInChildren<UIInput>();
				input.value = words.Length > 2 ? words[2] : "";
				input.Submit();
			}
		}
	}

	static UICamera pointer;
	/// <summary>
	/// The object a tap pressed in the last frame: a finger's tap is held for a frame (a held
	/// button's long press acts in the frames it is held).
	/// </summary>
	static GameObject pressed;

	static void Tap(GameObject go)
	{
		Component row = go.GetComponent<UIEventListener>() != null ? null :
			(Component)go.GetComponentInParent<UIListItem>() ?? go.GetComponentInParent<UILayoutViewItem>();
		Component layout = row is UIListItem ? row.GetComponentInParent<UILayout>() :
			row != null ? (Component)row.GetComponentInParent<UILayoutView>() : null;
		if (layout == null && go.GetComponent<UIEventListener>()?.onPress != null)
		{
			// the touch a press handler reads (a long press's button cancels the touch's click)
			UICamera.currentTouch = new UICamera.MouseOrTouch { current = go, pressed = go };
			UICamera.Notify(go, "OnPress", true);
			UICamera.currentTouch = null;
			pressed = go;
			return;
		}
		if (layout == null)
		{
			// the finger on the object: pressed, released over it, then the click
			UICamera.hoveredObject = go;
			UICamera.Notify(go, "OnPress", true);
			UICamera.Notify(go, "OnPress", false);
			UICamera.Notify(go, "OnClick", null);
			UICamera.hoveredObject = null;
			return;
		}
		// The UI's event camera (kept inactive, so no other code finds it) sees the row's centre
		// where the pointer goes, for the tap's event.
		if (pointer == null)
		{
			GameObject camera = new GameObject("UICamera");
			camera.transform.position = new Vector3(0f, 0f, -10f);
			camera.AddComponent<Camera>();
			pointer = camera.AddComponent<UICamera>();
			camera.SetActive(false);
		}
		Vector3[] corners = row.GetComponent<UIWidget>().worldCorners;
		Input.mousePosition = pointer.cachedCamera.WorldToScreenPoint((corners[0] + corners[2]) * 0.5f);
		UICamera.current = pointer;
		UICamera.Notify(layout.gameObject, "OnClick", null);
		UICamera.current = null;
	}

	/// <summary>
	/// Whether a tap on the 3D scene put the finger down for the frame that runs next.
	/// </summary>
	static bool touched;

	/// <summary>
	/// The finger goes down where the object shows, through the camera that has it in view (the one
	/// drawn last); NGUI's event camera hits what of the UI lies there, nearest first (its last hit, the hovered object).
	/// </summary>
	static void TapScene(GameObject go)
	{
		Camera seeing = null;
		foreach (Camera camera in Camera.allCameras)
		{
			Vector3 v = camera.WorldToViewportPoint(go.transform.position);
			if (camera.GetComponent<UICamera>() == null && (camera.cullingMask & 1 << go.layer) != 0
				&& v.z > camera.nearClipPlane && v.z < camera.farClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f
				&& (seeing == null || camera.depth >= seeing.depth))
				seeing = camera;
		}
		if (seeing == null)
		{
			Console.WriteLine("no camera sees " + go.name);
			return;
		}
		Input.mousePosition = seeing.WorldToScreenPoint(go.transform.position);
		Input.pointerDownFrame = Time.frameCount + 1;
		// (the UI camera draws the UI layers only: what of the scene its ray meets is not hit)
		RaycastHit hit = new RaycastHit();
		foreach (UICamera ui in UICamera.list)
			if (ui.isActiveAndEnabled)
				foreach (RaycastHit h in Physics.RaycastAll(ui.cachedCamera.ScreenPointToRay(Input.mousePosition), ui.cachedCamera.farClipPlane, ui.eventReceiverMask))
					if (hit.collider == null && h.collider.GetComponentInParent<UIRoot>() != null)
						hit = h;
		UICamera.lastHit = hit;
		UICamera.hoveredObject = hit.collider == null ? null : hit.collider.gameObject;
		touched = true;
	}

	static GameObject Captioned(string text)
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			if (label.text == text && label.transform.parent != null)
				return label.transform.parent.gameObject;
		return null;
	}

	static void Show()
	{
		foreach (WindowID id in Enum.GetValues(typeof(WindowID)))
		{
			GUIWindow window = UIMan.Instance?.GetWindow(id);
			if (window == null || !window.IsVisible)
				continue;
			Console.WriteLine("window " + id);
			foreach (UILabel label in window.GetComponentsInChildren<UILabel>())
				if (!string.IsNullOrEmpty(label.text))
					Console.WriteLine("  " + label.name + ": " + label.text);
		}
	}
}
