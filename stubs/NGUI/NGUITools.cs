// Stands in for the UI widget library (NGUI): helpers for objects, hierarchy and activation.
using UnityEngine;

public static class NGUITools
{
	/// Size of the screen in pixels.
	public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

	public static bool GetActive (Behaviour mb)
	{
		return mb && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	public static bool GetActive (GameObject go)
	{
		return go && go.activeInHierarchy;
	}

	public static void SetActive (GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}

	/// Activates or deactivates the object's children, not the object.
	public static void SetActiveChildren (GameObject go, bool state)
	{
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
			t.GetChild(i).gameObject.SetActive(state);
	}

	/// The object's path from the top of its hierarchy, as "A/B/C".
	public static string GetHierarchy (GameObject obj)
	{
		if (obj == null) return "";
		string path = obj.name;
		while (obj.transform.parent != null)
		{
			obj = obj.transform.parent.gameObject;
			path = obj.name + "/" + path;
		}
		return path;
	}

	public static bool IsChild (Transform parent, Transform child)
	{
		if (parent == null || child == null) return false;
		while (child != null)
		{
			if (child == parent) return true;
			child = child.parent;
		}
		return false;
	}

	public static T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		return go.GetComponentInParent<T>();
	}

	/// A new empty child of the parent, on its layer.
	public static GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// A copy of the prefab under the parent, on its layer.
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			go.name = prefab.name;
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void Destroy (Object obj)
	{
		if (obj != null) Object.Destroy(obj);
	}

	public static void DestroyImmediate (Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	/// The camera that draws the layer.
	public static Camera FindCameraForLayer (int layer)
	{
		UICamera uc = UICamera.FindCameraForLayer(layer);
		return uc != null ? uc.cachedCamera : null;
	}

	/// Depth of the topmost widget on the object; int.MaxValue when it has none.
	public static int CalculateRaycastDepth (GameObject go)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) return w.raycastDepth;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return int.MaxValue;
		int depth = int.MaxValue;
		for (int i = 0, imax = widgets.Length; i < imax; ++i)
			if (widgets[i].enabled) depth = Mathf.Min(depth, widgets[i].raycastDepth);
		return depth;
	}

	/// The colour with its RGB multiplied by its alpha.
	public static Color ApplyPMA (Color c)
	{
		if (c.a != 1f)
		{
			c.r *= c.a;
			c.g *= c.a;
			c.b *= c.a;
		}
		return c;
	}
}
