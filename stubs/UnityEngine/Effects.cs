// Stands in for the Unity engine: particles, trails, lines, skinned meshes, sprites, render targets,
// lightmaps and sound sources. They keep their settings and play state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemRenderMode { Stretch = 1, Mesh = 4 }

	// Keeps its settings; no particle is simulated, so playing, pausing and clearing change nothing seen.
	public partial class ParticleSystem : Component
	{
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public Color startColor { get; set; } = Color.white;
		public float playbackSpeed { get; set; } = 1f;
		public float gravityModifier { get; set; }

		public void Play() {}
		public void Stop() {}
		public void Pause() {}
		public void Clear() {}
		public void Simulate(float t, bool withChildren, bool restart) {}
	}

	public partial class ParticleSystemRenderer : Renderer
	{
		public ParticleSystemRenderMode renderMode { get; set; }
		public float lengthScale { get; set; } = 2f;
		public float velocityScale { get; set; }
		public float cameraVelocityScale { get; set; }
		public float maxParticleSize { get; set; } = 0.5f;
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

		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	public partial class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
	}

	public enum RenderTextureFormat { Default = 7 }

	public partial class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) {}
		RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			// The depth argument is not kept, while Unity keeps it as the texture's depth buffer
			// bits.
			this.width = width;
			this.height = height;
			this.format = format;
		}

		public RenderTextureFormat format { get; private set; }

		public void DiscardContents() {}
		/// <summary>
		/// Always builds a new texture, where Unity may hand back a pooled one released earlier;
		/// ReleaseTemporary keeps nothing to reuse.
		/// </summary>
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

	public enum LightmapsMode { NonDirectional = 0 }

	public sealed partial class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public sealed partial class LightProbes : Object {}

	public static partial class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightmapsMode lightmapsMode { get; set; }
		public static LightProbes lightProbes { get; set; }
	}

	public partial class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
	}

	public static partial class Profiler
	{
		public static int maxNumberOfSamplesPerFrame { get; set; }
		public static uint GetMonoHeapSize() { return (uint)Math.Min(GC.GetGCMemoryInfo().HeapSizeBytes, uint.MaxValue); }
		public static uint GetMonoUsedSize() { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); }
	}
}
