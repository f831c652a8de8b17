/*
 * Merges a player's body, hair and face skinned meshes into a single mesh on the body's
 * SkinnedMeshRenderer, drawn with one material built from a combine shader. The public
 * CombineForPlayer filters by platform and combine type. The private overload then gathers
 * CombineInstances and bones from each model through CombineModel and CombineSMR, copies each
 * part's texture, colour and float settings from its first material into prefixed slots of the new
 * material, and rebuilds the body mesh. The two static lists are shared scratch space, cleared at
 * the start of each merge, so a merge never depends on data left by an earlier one.
 */
using System.Collections.Generic;
using Unique;
using UnityEngine;

namespace CALTAVIA.Fight {
    public static class CharacterViewCombineUtils {

        /// <summary>
        /// Collects CombineInstances from all three parts in the order body, hair, face. Because it
        /// is static, its contents belong to whichever merge ran last.
        /// </summary>
        static List<CombineInstance> cacheCombineList = new List<CombineInstance>();
        /// <summary>
        /// Bone list for the merged renderer. It is appended in the same order as the combine list,
        /// so each part's bones sit after the bones of the parts before it.
        /// </summary>
        static List<Transform> cacheBoneList = new List<Transform>();

        public static void CombineForPlayer(CombineType type,Model body, Model hair, Model face) {
            // Any platform other than Android and StandaloneWindows returns here, and the models
            // stay separate.
            if (PlatformInfo.Platform != Platform.Android && PlatformInfo.Platform != Platform.StandaloneWindows) {
                return;
            }

            // Only C_Player_Clothing_Head_Hair merges; C_None and any other value leave the models
            // untouched.
            switch (type) {
                case CombineType.C_None:
                    break;
                case CombineType.C_Player_Clothing_Head_Hair:
                    CombineForPlayer(body, hair, face);
                    break;
            }
        }

        static void CombineForPlayer(Model body, Model hair,Model face) {

            cacheCombineList.Clear();
            cacheBoneList.Clear();
            // If a part has no model, game object or SkinnedMeshRenderer, CombineModel returns
            // null and the merge stops before the body renderer is changed. The lists may then
            // hold partial data until the next call clears them.
            CombineInstance[] bodyCombines = CombineModel(body, cacheBoneList);
            if (bodyCombines == null) {
                return;
            }

            cacheCombineList.AddRange(bodyCombines);

            CombineInstance[] hairCombines = CombineModel(hair, cacheBoneList);
            if (hairCombines == null) {
                return;
            }
            cacheCombineList.AddRange(hairCombines);

            CombineInstance[] faceCombines = CombineModel(face, cacheBoneList);
            if (faceCombines == null) {
                return;
            }
            cacheCombineList.AddRange(faceCombines);

            // The shader is looked up before any model is touched, so a missing shader only logs a
            // warning and leaves all three parts as they were.
            Shader shader = ShaderManager.Find("TelroNix/FF_Battle/FFT0_Battle_Combine_Without_Normal",true);
            if (shader == null) {
                LogMan.Warning("Combine shader does not found!!!");
                return;
            }

            Material material = new Material(shader);

            SkinnedMeshRenderer bodyRenderer = body._UnityGameObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
            // Only the first shared material of each part is read. Any source property that
            // material lacks is skipped by the Copy helpers, so the new material keeps its default
            // for that slot.
            if (bodyRenderer.sharedMaterials.Length>0) {
                Material bodyMat = bodyRenderer.sharedMaterials[0];
                CopyTextureProperty(material,bodyMat,"_ClothingMainTex","_MainTex");
                CopyTextureProperty(material,bodyMat,"_Cube","_Cube");
                CopyColorProperty(material,bodyMat,"_ClothingSpecColor","_SpecColor");
                CopyColorProperty(material,bodyMat,"_RimColor","_RimColor");
                CopyColorProperty(material,bodyMat,"_ClothingReflectColor","_ReflectColor");
                CopyColorProperty(material,bodyMat,"_SkinMaskColor","_SkinMaskColor");
                CopyColorProperty(material,bodyMat,"_SkinSpecColor","_SkinSpecColor");
                CopyColorProperty(material,bodyMat,"_SkinTintColor","_SkinTintColor");
                CopyColorProperty(material,bodyMat,"_IllumColor","_IllumColor");
                CopyFloatProperty(material,bodyMat,"_ClothingSpecularPower","_SpecularPower");
                CopyFloatProperty(material,bodyMat,"_ClothingGlossness","_Glossness");
                CopyFloatProperty(material,bodyMat,"_RimPower","_RimPower");
                CopyFloatProperty(material,bodyMat,"_RimSize","_RimSize");
                CopyFloatProperty(material,bodyMat,"_SkinSpecularPower","_SkinSpecularPower");
                CopyFloatProperty(material,bodyMat,"_SkinGlossness","_SkinGlossness");
                CopyFloatProperty(material,bodyMat,"_IllumPower","_IllumPower");
            }

            SkinnedMeshRenderer hairRenderer = hair._UnityGameObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
            if (hairRenderer.sharedMaterials.Length > 0) {
                Material hairMat = hairRenderer.sharedMaterials[0];
                CopyTextureProperty(material, hairMat, "_HairMainTex", "_MainTex");
                CopyTextureProperty(material, hairMat, "_Cube", "_Cube");
                CopyColorProperty(material, hairMat, "_HairSpecColor", "_SpecColor");
                CopyColorProperty(material, hairMat, "_HairReflectColor", "_ReflectColor");
                CopyColorProperty(material, hairMat, "_HairTintColor", "_TintColor");
                CopyFloatProperty(material, hairMat, "_HairSpecularPower", "_SpecularPower");
                CopyFloatProperty(material, hairMat, "_HairGlossness", "_Glossness");
            }

            SkinnedMeshRenderer faceRenderer = face._UnityGameObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
            if (faceRenderer.sharedMaterials.Length>0) {
                Material faceMat = faceRenderer.sharedMaterials[0];
                CopyTextureProperty(material, faceMat, "_HeadMainTex", "_MainTex");
                CopyColorProperty(material, faceMat, "_HeadSpecColor", "_SpecColor");
                CopyColorProperty(material, faceMat, "_HeadReflectColor", "_ReflectColor");
                CopyFloatProperty(material, faceMat, "_HeadSpecularPower", "_SpecularPower");
                CopyFloatProperty(material, faceMat, "_HeadGlossness", "_Glossness");
            }

            // A fresh mesh replaces the body's shared mesh reference, so the original mesh asset
            // is not written to; its submeshes were already captured in the combine list.
            bodyRenderer.sharedMesh = new Mesh();
            bodyRenderer.sharedMesh.name = "combine";
            bodyRenderer.sharedMaterial = material;

            // 合并前重置shareMaterials
            bodyRenderer.sharedMaterials = new Material[] {material};

            // Bones are assigned before CombineMeshes. Because mergeSubMeshes is true, all parts
            // end up in one submesh, which matches the single material set above.
            bodyRenderer.bones = cacheBoneList.ToArray();
            bodyRenderer.sharedMesh.CombineMeshes(cacheCombineList.ToArray(),true,false);

            // 合并完成之后可以顺便禁用一下那两个Model
            hair._UnityGameObject.SetActive(false);
            face._UnityGameObject.SetActive(false);

            // The body renderer's object is switched on after the merge, since it now draws all
            // three parts while hair and face are hidden.
            bodyRenderer.gameObject.SetActive(true);
        }

        /// <summary>
        /// Copies one texture from src under srcKey into des under desKey. The float and colour
        /// helpers below follow the same rule and do nothing when src lacks srcKey.
        /// </summary>
        static void CopyTextureProperty(Material des,Material src,string desKey,string srcKey) {
            if (src.HasProperty(srcKey)) {
                des.SetTexture(desKey,src.GetTexture(srcKey));
            }
        }

        static void CopyFloatProperty(Material des,Material src,string desKey,string srcKey) {
            if (src.HasProperty(srcKey)) {
                des.SetFloat(desKey,src.GetFloat(srcKey));
            }
        }

        static void CopyColorProperty(Material des,Material src,string desKey,string srcKey) {
            if (src.HasProperty(srcKey)) {
                des.SetColor(desKey,src.GetColor(srcKey));
            }
        }

        /// <summary>
        /// Returns the CombineInstances for the first SkinnedMeshRenderer found under the model,
        /// inactive children included, and appends that renderer's bones to bones. It returns null
        /// if the model, its game object or the renderer is missing.
        /// </summary>
        static CombineInstance[] CombineModel(Model m,List<Transform> bones) {
            if (m != null && m._UnityGameObject != null) {
                SkinnedMeshRenderer smr = m._UnityGameObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
                if (smr != null) {
                    return CombineSMR(smr, bones);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds one CombineInstance per submesh of the shared mesh. The renderer's bone array is
        /// appended once per submesh, so a mesh with 3 submeshes and 20 bones adds 3 instances and
        /// 60 bone entries.
        /// </summary>
        static CombineInstance[] CombineSMR(SkinnedMeshRenderer smr,List<Transform> bones) {
            CombineInstance[] combineInstances = new CombineInstance[smr.sharedMesh.subMeshCount];

            for (int i = 0; i < smr.sharedMesh.subMeshCount; i++) {
                CombineInstance ci = new CombineInstance();
                ci.mesh = smr.sharedMesh;
                ci.transform = smr.transform.localToWorldMatrix;
                ci.subMeshIndex = i;
                combineInstances[i] = ci;
                bones.AddRange(smr.bones);
            }

            return combineInstances;
        }
    }
}
