using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The main object of a main bundle: the asset the bundle stands for, and the injection that
    /// links the bundle's materials to the shaders of the running client once it is loaded.
    /// </summary>
    public class MainBundleContent : ScriptableObject
    {
        public Object asset;
        public Injection injection = new Injection();

        /// <summary>
        /// Materials of the bundle and, at the same index, the name of the shader each one uses.
        /// </summary>
        [Serializable]
        public class Injection
        {
            public Material[] materials;
            public string[] shaderNames;

            /// <summary>
            /// Gives each material the client's shader of its name; false when the lists don't
            /// match or a shader is not found (those materials keep theirs).
            /// </summary>
            public bool Inject()
            {
                if (materials == null || materials.Length == 0)
                    return true;
                if (shaderNames == null || shaderNames.Length != materials.Length)
                    return false;
                bool ok = true;
                for (int i = 0; i < materials.Length; ++i)
                {
                    var material = materials[i];
                    if (material == null || string.IsNullOrEmpty(shaderNames[i]))
                        continue;
                    var shader = Shader.Find(shaderNames[i]);
                    if (shader == null)
                    {
                        ok = false;
                        continue;
                    }
                    material.shader = shader;
                }
                return ok;
            }
        }
    }
}
