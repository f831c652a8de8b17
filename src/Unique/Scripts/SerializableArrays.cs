/*
 * Serializable wrappers that each hold one array, so arrays of Transform, float, int, Shader,
 * Texture2D, Color or Material can serve as elements of another serialized array in Unity.
 */
using UnityEngine;

namespace Unique.Scripts
{
	[System.Serializable]
	public class TransformArray
	{
		public Transform[] array;
	}

	[System.Serializable]
	public class FloatArray
	{
		public float[] array;
	}

	[System.Serializable]
	public class IntArray
	{
		public int[] array;
	}

	[System.Serializable]
	public class ShaderArray
	{
		public Shader[] array;
	}

	[System.Serializable]
	public class Texture2DArray
	{
		public Texture2D[] array;
	}

	[System.Serializable]
	public class ColorArray
	{
		public Color[] array;
	}

	[System.Serializable]
	public class MaterialArray
	{
		public Material[] array;
	}
}
