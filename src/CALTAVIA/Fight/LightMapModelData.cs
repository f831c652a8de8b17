using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// One renderer's share of a baked lightmap: a negative index means the renderer is not lit by
    /// it; lightmapScaleOffset picks its area of the texture.
    /// </summary>
    [System.Serializable]
    public class LightMapModelData
    {
        public int index;
        public Vector4 lightmapScaleOffset;
    }
}
