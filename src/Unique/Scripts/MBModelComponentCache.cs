/*
 * Copies a model's hierarchy into serialized arrays: every child transform, plus the root's
 * Animation, Animator and CharacterShell. It also stores every renderer and, for each renderer's
 * shared materials, the shader, the main texture and the rim and outline values.
 * RebuildSerializationData fills these arrays, indexed first by renderer and then by material
 * slot. boneDic and CacheMaterials are built lazily from them later. CacheMaterials takes
 * per-instance material copies through Renderer.materials and writes their shaders and main
 * textures into the arrays that RebuildSerializationData sized, so it must run after that method.
 * OnDestroy passes those copies to ExtendedObject.DestroyEx.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Unique.Scripts
{
    public class MBModelComponentCache : MonoBehaviour
    {
        /// <summary>
        /// Per-renderer caches: the outer index i matches cacheRenderers[i], and the inner index j
        /// matches material slot j of that renderer.
        /// </summary>
        public ShaderArray[] cacheShaders;
        public Texture2DArray[] cacheMainTextures;

        public ColorArray[] cacheRimColors;
        public ColorArray[] cacheOutlineColors;
        public FloatArray[] cacheRimPowers;
        public FloatArray[] cacheRimSizes;
        public FloatArray[] cacheOutlineWidths;

        /// <summary>
        /// An entry stays null when that renderer's sharedMaterials was null; later loops skip such
        /// entries, leaving the matching inner arrays of the other caches null.
        /// </summary>
        public MaterialArray[] cacheSharedMaterials;

        public Animation cacheAnimation;
        public Animator cacheAnimator;
        public Renderer[] cacheRenderers;
        public CharacterShell cacheShell;

        /// <summary>
        /// Holds every Transform under this object, including inactive ones and the root's own
        /// transform, in GetComponentsInChildren order.
        /// </summary>
        public TransformArray cacheBones;

        /// <summary>
        /// Filled on demand from cacheBones by the boneDic getter.
        /// </summary>
        Dictionary<string, Transform> _boneDic;

        public void RebuildSerializationData()
        {
            GameObject gameObject = this.gameObject;
            // Passing true includes inactive children.
            var bones = gameObject.GetComponentsInChildren<Transform>(true);
            this.cacheBones = new TransformArray();
            {
                this.cacheBones.array = new Transform[bones.Length];
                for (int i = 0; i < bones.Length; i++)
                {
                    var bone = bones[i];
                    this.cacheBones.array[i] = bone;
                }
            }

            // These three are looked up on the root only, while renderers are gathered from the
            // whole hierarchy.
            cacheAnimation = gameObject.GetComponent<Animation>();
            cacheAnimator = gameObject.GetComponent<Animator>();
            cacheRenderers = gameObject.GetComponentsInChildren<Renderer>(true);
            cacheShell = gameObject.GetComponent<CharacterShell>();

            if (cacheRenderers != null)
            {
                var count = cacheRenderers.Length;
                // A holder is created for every renderer, so cacheShaders[i] and the other caches
                // are never null after this; only their inner arrays can stay null.
                cacheShaders = new ShaderArray[count];
                for (int i = 0, length = cacheShaders.Length; i < length; i++)
                {
                    cacheShaders[i] = new ShaderArray();
                }

                cacheMainTextures = new Texture2DArray[count];
                for (int i = 0, length = cacheMainTextures.Length; i < length; i++)
                {
                    cacheMainTextures[i] = new Texture2DArray();
                }

                cacheRimColors = new ColorArray[count];
                for (int i = 0, length = cacheRimColors.Length; i < length; i++)
                {
                    cacheRimColors[i] = new ColorArray();
                }

                cacheOutlineColors = new ColorArray[count];
                for (int i = 0, length = cacheOutlineColors.Length; i < length; i++)
                {
                    cacheOutlineColors[i] = new ColorArray();
                }

                cacheRimPowers = new FloatArray[count];
                for (int i = 0, length = cacheRimPowers.Length; i < length; i++)
                {
                    cacheRimPowers[i] = new FloatArray();
                }

                cacheRimSizes = new FloatArray[count];
                for (int i = 0, length = cacheRimSizes.Length; i < length; i++)
                {
                    cacheRimSizes[i] = new FloatArray();
                }

                cacheOutlineWidths = new FloatArray[count];
                for (int i = 0, length = cacheOutlineWidths.Length; i < length; i++)
                {
                    cacheOutlineWidths[i] = new FloatArray();
                }

                cacheSharedMaterials = new MaterialArray[count];
                for (int i = 0, length = count; i < length; i++)
                {
                    // sharedMaterials reads the assets without making per-renderer copies.
                    var mats = cacheRenderers[i].sharedMaterials;
                    if (mats == null)
                        continue;

                    cacheSharedMaterials[i] = new MaterialArray();
                    cacheSharedMaterials[i].array = mats;
                }

                // Sizes each renderer's caches to its material count; a renderer with 3 slots gets
                // 3-element arrays in all seven caches.
                for (int i = 0; i < cacheSharedMaterials.Length; i++)
                {
                    var arrayHolder = cacheSharedMaterials[i];
                    if (arrayHolder == null)
                        continue;

                    int matCount = arrayHolder.array.Length;
                    cacheShaders[i].array = new Shader[matCount];
                    cacheMainTextures[i].array = new Texture2D[matCount];
                    cacheRimColors[i].array = new Color[matCount];
                    cacheOutlineColors[i].array = new Color[matCount];
                    cacheRimPowers[i].array = new float[matCount];
                    cacheRimSizes[i].array = new float[matCount];
                    cacheOutlineWidths[i].array = new float[matCount];

                    for (int j = 0; j < matCount; j++)
                    {
                        var mat = arrayHolder.array[j];
                        // A null slot keeps the defaults: null shader and texture, Color (0,0,0,0)
                        // and 0f.
                        if (mat == null)
                            continue;

                        cacheShaders[i].array[j] = mat.shader;

                        // A property the shader lacks leaves the default in that slot, so a 0 in
                        // cacheRimPowers can mean either an absent property or a real 0.
                        if (mat.HasProperty("_MainTex"))
                        {
                            cacheMainTextures[i].array[j] = (Texture2D) mat.GetTexture("_MainTex");
                        }

                        if (mat.HasProperty("_RimColor"))
                        {
                            cacheRimColors[i].array[j] = mat.GetColor("_RimColor");
                        }

                        if (mat.HasProperty("_OutlineColor"))
                        {
                            cacheOutlineColors[i].array[j] = mat.GetColor("_OutlineColor");
                        }

                        if (mat.HasProperty("_RimPower"))
                        {
                            cacheRimPowers[i].array[j] = mat.GetFloat("_RimPower");
                        }

                        if (mat.HasProperty("_RimSize"))
                        {
                            cacheRimSizes[i].array[j] = mat.GetFloat("_RimSize");
                        }

                        if (mat.HasProperty("_Outline"))
                        {
                            cacheOutlineWidths[i].array[j] = mat.GetFloat("_Outline");
                        }
                    }
                }
            }
        }

        private MaterialArray[] cacheMaterials;

        /// <summary>
        /// Keyed by transform name; when names repeat, the bone that comes later in cacheBones
        /// wins.
        /// </summary>
        public Dictionary<string, Transform> boneDic
        {
            get
            {
                if (_boneDic == null)
                {
                    _boneDic = new Dictionary<string, UnityEngine.Transform>();
                }

                // Refills whenever the dictionary is empty, so clearing it from outside makes the
                // next read rebuild it from cacheBones.
                if (_boneDic.Count == 0)
                {
                    if (cacheBones != null && cacheBones.array != null)
                    {
                        foreach (var bone in cacheBones.array)
                        {
                            _boneDic[bone.name] = bone;
                        }
                    }
                }

                return _boneDic;
            }
        }

        public MaterialArray[] CacheMaterials
        {
            get
            {
                // Built once and then returned as is until OnDestroy; returns null while
                // cacheRenderers is null.
                if (cacheMaterials == null && cacheRenderers != null)
                {
                    cacheMaterials = new MaterialArray[cacheRenderers.Length];
                    for (int i = 0, length = cacheRenderers.Length; i < length; i++)
                    {
                        Material[] mats = null;
                        // Renderers with this exact name get no copies, and their entry stays
                        // null.
                        if (cacheRenderers[i].name != "common_shadow_plan")
                        {
                            // Renderer.materials makes per-renderer copies and assigns them to the
                            // renderer, so later changes affect only this model.
                            mats = cacheRenderers[i].materials;
                        }

                        if (mats != null)
                        {
                            cacheMaterials[i] = new MaterialArray();
                            cacheMaterials[i].array = mats;
                        }
                    }

                    // Indexes cacheShaders[i].array[j] directly, which needs
                    // RebuildSerializationData to have sized those arrays for the same renderers
                    // and material counts.
                    for (int i = 0; i < cacheMaterials.Length; i++)
                    {
                        if (cacheMaterials[i] != null)
                        {
                            for (int j = 0; j < cacheMaterials[i].array.Length; j++)
                            {
                                if (cacheMaterials[i].array[j] != null)
                                {
                                    cacheShaders[i].array[j] = cacheMaterials[i].array[j].shader;
                                }
                            }
                        }
                    }

                    // Slots whose copy lacks _MainTex keep the texture recorded by
                    // RebuildSerializationData.
                    for (int i = 0; i < cacheMaterials.Length; i++)
                    {
                        if (cacheMaterials[i] != null)
                        {
                            for (int j = 0; j < cacheMaterials[i].array.Length; j++)
                            {
                                if (cacheMaterials[i].array[j] != null)
                                {
                                    if (cacheMaterials[i].array[j].HasProperty("_MainTex"))
                                    {
                                        cacheMainTextures[i].array[j] =
                                            (Texture2D) cacheMaterials[i].array[j].GetTexture("_MainTex");
                                    }
                                }
                            }
                        }
                    }
                }

                return cacheMaterials;
            }
        }

        private void OnDestroy()
        {
            // Only the copies made by CacheMaterials are destroyed; the shared materials in
            // cacheSharedMaterials are left alone.
            if (cacheMaterials != null)
            {
                for (int i = 0; i < cacheMaterials.Length; i++)
                {
                    if (cacheMaterials[i] != null && cacheMaterials[i].array != null)
                    {
                        var mats = cacheMaterials[i].array;
                        for (int j = 0; j < mats.Length; j++)
                        {
                            if (mats[j] != null)
                                ExtendedObject.DestroyEx(mats[j]);
                        }
                    }
                }

                cacheMaterials = null;
            }
        }
    }
}
