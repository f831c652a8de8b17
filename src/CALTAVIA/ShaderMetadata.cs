/*
 * An asset that holds shader names and shader paths as two string arrays.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class ShaderMetadata : ScriptableObject
    {
        public string[] shaderNames;
        public string[] shaderPaths;
    }
}
