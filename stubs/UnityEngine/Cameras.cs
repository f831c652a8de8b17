// Stands in for the Unity engine: cameras and lights. A camera keeps its settings and does the
// screen/world projection math for real; it renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { SolidColor = 2, Depth = 3, Nothing = 4 }

	public partial class Camera : Behaviour
	{
		static readonly List<Camera> cameras = new List<Camera>();

		internal Camera() { cameras.Add(this); }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				cameras.RemoveAll(c => !c);
				return cameras.Find(c => c.isActiveAndEnabled && c.gameObject.tag == "MainCamera");
			}
		}

		// The enabled cameras of the scene's active objects.
		public static Camera[] allCameras { get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled); } }

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.SolidColor;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }
		float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }
		Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
		int pixelWidth { get { return (int)pixelRect.width; } }
		int pixelHeight { get { return (int)pixelRect.height; } }

		// Camera space: x right, y up, z forward, seen through a perspective or orthographic frustum.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			Vector3 s = transform.lossyScale;
			p = new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
			// Always projects as a perspective camera from fieldOfView; orthographicSize is never
			// read, whereas Unity uses it for an orthographic camera.
			float halfH = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z;
			float halfW = halfH * aspect;
			if (halfH == 0f)
				return new Vector3(0.5f, 0.5f, p.z);
			return new Vector3(0.5f + p.x / halfW * 0.5f, 0.5f + p.y / halfH * 0.5f, p.z);
		}
		Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfH = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
			float halfW = halfH * aspect;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
			return transform.position + transform.rotation * local;
		}
		Vector3 ViewportToScreenPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z); }
		Vector3 ScreenToViewportPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return new Vector3(r.width == 0f ? 0f : (p.x - r.x) / r.width, r.height == 0f ? 0f : (p.y - r.y) / r.height, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		Ray ViewportPointToRay(Vector3 position)
		{
			// The ray starts at the camera's own position, where Unity starts it on the near clip
			// plane.
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}

	[Flags]

	public enum LightType { Directional = 1, Point = 2 }

	public enum LightShadows { None, Hard, Soft }

	public partial class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float bounceIntensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public int cullingMask { get; set; } = -1;
		public LightShadows shadows { get; set; }
	}
}
