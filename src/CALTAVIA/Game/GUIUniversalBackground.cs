/*
 * Background renderer whose texture can be switched by index from anywhere through a static
 * instance. SetTextureIndex maps the index to a texture name. It applies a cached texture
 * directly, or loads the texture asynchronously and caches it when the load completes. OnDisable
 * unloads every cached texture and empties the cache.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIUniversalBackground : MonoBehaviour
    {
        public MeshRenderer backgroundRenderer;
        public string[] textureNames;

        /// <summary>
        /// Set in Awake to the most recently awakened background; ChangeTexture does nothing while
        /// it is null.
        /// </summary>
        private static GUIUniversalBackground instance;
        /// <summary>
        /// Keyed by the bundle name the loader reports, while SetTextureIndex looks up by texture
        /// name, so a cache hit needs the two strings to match.
        /// </summary>
        private readonly Dictionary<string, Texture> loadedTextures = new Dictionary<string, Texture>();

        public static void ChangeTexture(int index)
        {
            if (instance == null)
            {
                return;
            }

            instance.SetTextureIndex(index);
        }

        private void Awake()
        {
            instance = this;
        }

        private void OnDisable()
        {
            foreach (var tex in loadedTextures)
            {
                Singleton<ResourceManAsync>.Instance.UnloadSoloObject(tex.Key);
            }
            loadedTextures.Clear();
        }

        private void SetTextureIndex(int index)
        {
            // A null or empty name for the index leaves the background unchanged.
            var name = textureNames.GetItemEx(index);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            var loadedTexture = GetLoadedTexture(name);
            if (loadedTexture != null)
            {
                ApplyTexture(loadedTexture);
            }
            else
            {
                Singleton<ResourceManAsync>.Instance.LoadSoloObject(name, OnTextureLoaded);
            }
        }

        private Texture GetLoadedTexture(string textureName)
        {
            Texture texture = null;
            loadedTextures.TryGetValue(textureName, out texture);
            return texture;
        }

        private void ApplyTexture(Texture texture)
        {
            if (backgroundRenderer == null)
            {
                return;
            }

            // Renderer.material returns the renderer's own material instance, so only this
            // renderer's texture changes.
            Material material = backgroundRenderer.material;
            material.mainTexture = texture;
            backgroundRenderer.material = material;
            backgroundRenderer.gameObject.SetActiveEx(true);
        }

        /// <summary>
        /// Objects that are not textures are ignored and nothing is cached or applied.
        /// </summary>
        private void OnTextureLoaded(Object loadedObject, string bundleName)
        {
            Texture texture = loadedObject as Texture;
            if (texture == null)
            {
                return;
            }

            loadedTextures[bundleName] = texture;
            ApplyTexture(texture);
        }
    }
}
