// Stands in for the UI widget library (NGUI): keeps its object at a side of a container (or of the camera's view).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Camera uiCamera = null;
	public GameObject container = null;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	bool mStarted = false;

	void Start ()
	{
		mStarted = true;
		Update();
	}

	/// Puts the object at the side of the container's widget rect.
	void Update ()
	{
		if (!mStarted) return;
		UIWidget wc = (container == null) ? null : container.GetComponent<UIWidget>();
		if (wc != null)
		{
			Vector3[] corners = wc.worldCorners;
			Vector3 min = corners[0];
			Vector3 max = corners[2];
			float x = (side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft) ? min.x
				: (side == Side.BottomRight || side == Side.Right || side == Side.TopRight) ? max.x : (min.x + max.x) * 0.5f;
			float y = (side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight) ? min.y
				: (side == Side.TopLeft || side == Side.Top || side == Side.TopRight) ? max.y : (min.y + max.y) * 0.5f;
			Vector3 v = new Vector3(x + relativeOffset.x * (max.x - min.x), y + relativeOffset.y * (max.y - min.y), transform.position.z);
			Transform parent = transform.parent;
			if (parent != null)
			{
				Vector3 local = parent.InverseTransformPoint(v);
				local.x += pixelOffset.x;
				local.y += pixelOffset.y;
				local.z = transform.localPosition.z;
				transform.localPosition = local;
			}
			else transform.position = v;
		}
		if (runOnlyOnce && Application.isPlaying) enabled = false;
	}
}
