// Stands in for the Unity engine: particles, trails, lines, skinned meshes, sprites, render targets,
// lightmaps and sound sources. They keep their settings and play state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4 }

	public partial class ParticleSystem : Component
	{
		bool playing;
		float startedAt;

		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public Color startColor { get; set; } = Color.white;
		public float playbackSpeed { get; set; } = 1f;
		public float time { get { return playing ? (Time.time - startedAt) * playbackSpeed : 0f; } }
		public bool isPlaying { get { return playing && (loop || time < duration + startLifetime); } }
		public bool isStopped { get { return !isPlaying; } }
		public bool IsAlive() { return isPlaying; }
		public bool IsAlive(bool withChildren) { return isPlaying; }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			playing = true;
			startedAt = Time.time;
			if (withChildren)
				foreach (ParticleSystem p in ChildSystems())
					p.Play(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			playing = false;
			if (withChildren)
				foreach (ParticleSystem p in ChildSystems())
					p.Stop(false);
		}
		public void Pause() { playing = false; }
		public void Clear() {}
		public void Clear(bool withChildren) {}
		public float gravityModifier { get; set; }
		public void Simulate(float t) {}
		public void Simulate(float t, bool withChildren, bool restart) {}

		List<ParticleSystem> ChildSystems()
		{
			List<ParticleSystem> l = new List<ParticleSystem>(GetComponentsInChildren<ParticleSystem>(true));
			l.Remove(this);
			return l;
		}
	}

	public partial class ParticleSystemRenderer : Renderer
	{
		public ParticleSystemRenderMode renderMode { get; set; }
		public float lengthScale { get; set; } = 2f;
		public float velocityScale { get; set; }
		public float cameraVelocityScale { get; set; }
		public float maxParticleSize { get; set; } = 0.5f;
		public Mesh mesh { get; set; }
	}

	public partial class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public void Clear() {}
	}

	public partial class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];

		public bool useWorldSpace { get; set; } = true;
		public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }
		public void SetWidth(float start, float end) {}
		public void SetColors(Color start, Color end) {}
	}

	public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

	public partial class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public SkinQuality quality { get; set; }
		public bool updateWhenOffscreen { get; set; }
	}

	public partial class Sprite : Object
	{
		public Rect rect { get; set; }
		public Texture2D texture { get; set; }
		public Vector2 pivot { get; set; }
	}

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public partial class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) {}
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
			this.format = format;
		}

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public static RenderTexture active { get; set; }

		public bool Create() { return true; }
		public void Release() {}
		public bool IsCreated() { return true; }
		public void DiscardContents() {}
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
		public static void ReleaseTemporary(RenderTexture temp) {}
	}

	public partial struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public static partial class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) {}
		public static void Combine(GameObject[] gos, GameObject staticBatchRoot) {}
	}

	public static partial class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) {}
		public static void Blit(Texture source, RenderTexture dest, Material mat) {}
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) {}
	}

	public static partial class GL
	{
		public const int LINES = 1;
		public const int QUADS = 7;

		public static void Begin(int mode) {}
		public static void End() {}
		public static void Vertex(Vector3 v) {}
		public static void Vertex3(float x, float y, float z) {}
		public static void Color(Color c) {}
	}

	public static partial class Gizmos
	{
		public static Color color { get; set; } = UnityEngine.Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void DrawLine(Vector3 from, Vector3 to) {}
		public static void DrawSphere(Vector3 center, float radius) {}
		public static void DrawWireSphere(Vector3 center, float radius) {}
		public static void DrawWireCube(Vector3 center, Vector3 size) {}
	}

	public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

	public sealed partial class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
		public Texture2D lightmapDir { get; set; }
		public Texture2D lightmapFar { get { return lightmapColor; } set { lightmapColor = value; } }
		public Texture2D lightmapNear { get { return lightmapDir; } set { lightmapDir = value; } }
	}

	public sealed partial class LightProbes : Object {}

	public static partial class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightmapsMode lightmapsMode { get; set; }
		public static LightProbes lightProbes { get; set; }
	}

	public partial class AudioClip : Object
	{
		public float length { get; set; }
	}

	public partial class AudioSource : Behaviour
	{
		bool playing;
		float startedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - startedAt < clip.length); } }

		public void Play()
		{
			playing = true;
			startedAt = Time.time;
		}
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) {}
		public void PlayOneShot(AudioClip clip, float volumeScale) {}
	}

	public static partial class Profiler
	{
		public static int maxNumberOfSamplesPerFrame { get; set; }
		public static uint GetMonoHeapSize() { return (uint)Math.Min(GC.GetGCMemoryInfo().HeapSizeBytes, uint.MaxValue); }
		public static uint GetMonoUsedSize() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
		public static void BeginSample(string name) {}
		public static void EndSample() {}
	}
}
