// Stands in for the Unity engine: rendering objects. They keep what is set on them; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		/// <summary>
		/// This always gives a new Shader in this stub, while Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name)
		{
			int id;
			if (!ids.TryGetValue(name, out id))
			{
				ids[name] = id = ids.Count + 1;
				names[id] = name;
			}
			return id;
		}

		// The property name an id from PropertyToID stands for.
		internal static string NameOfID(int id)
		{
			string name;
			return names.TryGetValue(id, out name) ? name : "#" + id;
		}
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		// an asset's material as the deserializer makes it (a blank one: no shader)
		Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			foreach (KeyValuePair<string, object> kv in source.values)
				values[kv.Key] = kv.Value;
			name = source.name;
		}

		public Shader shader { get; set; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public int renderQueue { get; set; } = 2000;
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale
		{
			get { return values.ContainsKey("_MainTex_ST") ? Get<Vector2>("_MainTex_ST") : Vector2.one; }
			set { values["_MainTex_ST"] = value; }
		}
		Vector2 GetTextureOffset(string name) { return Get<Vector2>(name + "_Offset"); }
		public void SetTextureOffset(string name, Vector2 value) { values[name + "_Offset"] = value; }
		public bool SetPass(int pass) { return true; }

		T Get<T>(string name)
		{
			object v;
			return values.TryGetValue(name, out v) && v is T ? (T)v : default(T);
		}

		/// <summary>
		/// This is true only for a name that has been set on this material, while Unity answers
		/// whether the shader has the property.
		/// </summary>
		public bool HasProperty(string name) { return values.ContainsKey(name); }
		public Color GetColor(string name) { return values.ContainsKey(name) ? Get<Color>(name) : Color.white; }
		public void SetColor(string name, Color value) { values[name] = value; }
		/// <summary>
		/// SetInt stores a boxed int here, so GetFloat of that name gives 0, while Unity keeps
		/// SetInt values as floats and returns them.
		/// </summary>
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetInt(string name, int value) { values[name] = value; }
		public void SetVector(string name, Vector4 value) { values[name] = value; }
		public void SetMatrix(string name, Matrix4x4 value) { values[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name); }
		public void SetTexture(string name, Texture value) { values[name] = value; }
		public Texture GetTexture(int nameID) { return GetTexture(Shader.NameOfID(nameID)); }
		public void SetTexture(int nameID, Texture value) { SetTexture(Shader.NameOfID(nameID), value); }
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public partial class Texture : Object
	{
		static int nextNativeId;
		readonly int nativeId = ++nextNativeId;

		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public float mipMapBias { get; set; }
		public int GetNativeTextureID() { return nativeId; }
	}

	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public partial class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) {}
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}


		/// <summary>
		/// Coordinates outside the texture are always clamped here, while Unity clamps or repeats
		/// them according to wrapMode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}
		// The screen holds no picture here: what is read from it is blank (transparent black).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.clear);
		}
		public byte[] EncodeToJPG() { return EncodeToJPG(75); }
		// A JPEG encoder is beyond this stand-in: the pixels go out as an uncompressed 24-bit BMP image.
		public byte[] EncodeToJPG(int quality)
		{
			int row = (width * 3 + 3) & ~3;
			byte[] data = new byte[54 + row * height];
			data[0] = (byte)'B';
			data[1] = (byte)'M';
			BitConverter.GetBytes(data.Length).CopyTo(data, 2);
			BitConverter.GetBytes(54).CopyTo(data, 10);
			BitConverter.GetBytes(40).CopyTo(data, 14);
			BitConverter.GetBytes(width).CopyTo(data, 18);
			BitConverter.GetBytes(height).CopyTo(data, 22);
			BitConverter.GetBytes((short)1).CopyTo(data, 26);
			BitConverter.GetBytes((short)24).CopyTo(data, 28);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					int o = 54 + y * row + x * 3;
					data[o] = c.b;
					data[o + 1] = c.g;
					data[o + 2] = c.r;
				}
			return data;
		}
		public void Apply() {}
	}

	public partial class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		internal int[] triangles { get; set; } = new int[0];
		internal Vector2[] uv { get; set; } = new Vector2[0];
		public Bounds bounds { get; set; }
		public int subMeshCount { get; set; } = 1;
		public int vertexCount { get { return vertices.Length; } }

		// Joins the meshes into this one; with useMatrices each vertex is moved by its instance's matrix.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			System.Collections.Generic.List<Vector3> v = new System.Collections.Generic.List<Vector3>();
			System.Collections.Generic.List<int> t = new System.Collections.Generic.List<int>();
			System.Collections.Generic.List<Vector2> u = new System.Collections.Generic.List<Vector2>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null)
					continue;
				int start = v.Count;
				foreach (Vector3 p in ci.mesh.vertices)
					v.Add(useMatrices ? ci.transform.MultiplyPoint3x4(p) : p);
				foreach (int i in ci.mesh.triangles)
					t.Add(start + i);
				u.AddRange(ci.mesh.uv);
			}
			vertices = v.ToArray();
			triangles = t.ToArray();
			uv = u.ToArray();
			subMeshCount = mergeSubMeshes ? 1 : Math.Max(1, combine.Length);
			RecalculateBounds();
		}

		void RecalculateBounds()
		{
			if (vertices.Length == 0)
			{
				bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices)
				b.Encapsulate(v);
			bounds = b;
		}
	}

	public partial class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public partial class Renderer : Component
	{
		bool m_Enabled = true;
		[SerializeField] Material[] m_Materials = new Material[0];

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// This is always false in this stub, while Unity gives true when any camera sees the
		/// renderer.
		/// </summary>
		public bool isVisible { get { return false; } }
		public int sortingOrder { get; set; }
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = new Material[] { value }; }
		}
		/// <summary>
		/// material and materials hand back the shared objects in this stub, while Unity gives this
		/// renderer its own copies.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
		public Material[] materials { get { return m_Materials; } set { m_Materials = value ?? new Material[0]; } }
	}

	public partial class MeshRenderer : Renderer {}
}
