/*
 * Caches shader property IDs for _MainTex and _AlphaMask, looking each one up on first access
 * only.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ShaderKeyCache
    {
        /// <summary>
        /// Zero means "not fetched yet"; a real ID of zero would only cause a repeated lookup that
        /// returns the same value.
        /// </summary>
        private static int _MainTexKey = 0;
        private static int _AlphaMaskKey = 0;
        public static int MainTexKey
        {
            get
            {
                if (_MainTexKey == 0)
                    return _MainTexKey = Shader.PropertyToID("_MainTex");
                else
                    return _MainTexKey;
            }
        }
        public static int AlphaMaskKey
        {
            get
            {
                if (_AlphaMaskKey == 0)
                    return _AlphaMaskKey = Shader.PropertyToID("_AlphaMask");
                else
                    return _AlphaMaskKey;
            }
        }
    }
}
