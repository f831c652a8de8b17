using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A baked lightmap asset: the lightmap texture and, for each renderer under the scene's
    /// location object in order, where that renderer reads from it.
    /// </summary>
    public class SceneModelLightMapData : ScriptableObject
    {
        public Texture2D lightMapTexture;
        public List<LightMapModelData> modelLightMapInfoList = new List<LightMapModelData>();
    }
}
