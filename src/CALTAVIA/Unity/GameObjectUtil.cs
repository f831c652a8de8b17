/*
 * Static and extension helpers for GameObject and Transform work. They cover destroying objects
 * and combined meshes, recursive layer changes, reparenting with or without local transforms,
 * cloning under a parent, hierarchy lookups, path strings, and mapping points or bounds between
 * cameras. Destroy, DestroySceneObject and ClearAllChild all check
 * Debug_DestroyAsDestroyImmediate, so flipping that one static flag switches every caller between
 * immediate and end-of-frame destruction.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
    public static class GameObjectUtil
    {
        /// <summary>
        /// Defaults to true, so objects are removed at once rather than at the end of the frame.
        /// </summary>
        public static bool Debug_DestroyAsDestroyImmediate = true;

        public static void Destroy(Object o)
        {
            if (Debug_DestroyAsDestroyImmediate)
            {
                Object.DestroyImmediate(o);
            }
            else
            {
                Object.Destroy(o);
            }
        }

        /// <summary>
        /// Null input is ignored. Meshes named "Combined Mesh" on any child filter, inactive ones
        /// included, are queued with a deferred Object.Destroy whatever the flag says. The
        /// instance-id set makes sure a mesh shared by several filters is destroyed only once.
        /// </summary>
        public static void DestroySceneObject(GameObject go)
        {
            if (go == null) return;
            MeshFilter[] filters = go.GetComponentsInChildren<MeshFilter>(true);
            if (filters != null && filters.Length > 0)
            {
                using (var temp = TempHashSet<int>.Alloc())
                {
                    foreach (MeshFilter f in filters)
                    {
                        if (f == null || f.sharedMesh == null)
                        {
                            continue;
                        }
                        if (f.sharedMesh.name.Contains("Combined Mesh") && temp.Add(f.sharedMesh.GetInstanceID()))
                            Object.Destroy(f.sharedMesh);
                    }
                }
            }

            if (Debug_DestroyAsDestroyImmediate)
            {
                Object.DestroyImmediate(go);
            }
            else
            {
                Object.Destroy(go);
            }
        }

        public static void ChangeLayer(this GameObject gameObject, string layerName)
        {
            if (gameObject == null || layerName == null)
                return;

            int layerId = LayerMask.NameToLayer(layerName);
            ChangeLayer(gameObject, layerId);
        }

        /// <summary>
        /// Sets the layer and recurses depth-first through every child, so the whole subtree ends
        /// up on layerId.
        /// </summary>
        public static void ChangeLayer(this GameObject gameObject, int layerId)
        {
            if (gameObject == null)
                return;

            gameObject.layer = layerId;
            Transform trans = gameObject.transform;
            int nChildCount = trans.childCount;
            for (int iIndex = 0; iIndex < nChildCount; ++iIndex)
            {
                Transform child = trans.GetChild(iIndex);
                ChangeLayer(child.gameObject, layerId);
            }
        }

        public static void ClearAllChild(this GameObject go)
        {
            if (go == null)
                return;

            int childCount = go.transform.childCount;
            // Children are walked backwards so the indices still to be visited stay valid if
            // Destroy removes a child immediately.
            for (int childIdx = childCount - 1; childIdx >= 0; childIdx--)
                Destroy(go.transform.GetChild(childIdx).gameObject);
        }

        /// <summary>
        /// Goes through world space; for example, a point at (1,0,0) under an unrotated, unscaled
        /// origin placed at world (5,0,0) comes out as (6,0,0) relative to a root at the world
        /// origin.
        /// </summary>
        public static Vector3 GetRelativePos(Transform relativeTo, Transform origin, Vector3 posInOrigin)
        {
            Vector3 pos = origin.TransformPoint(posInOrigin);
            return relativeTo.InverseTransformPoint(pos);
        }

        /// <summary>
        /// The clone is created at the world origin, then parented with its local position zeroed.
        /// Its scale is set to one unless preserveLocalScale restores the prototype's scale. Local
        /// rotation is not reset after parenting.
        /// </summary>
        public static GameObject CloneAt(GameObject proto, Transform parent, bool preserveLocalScale = false)
        {
            Vector3 scaleBeforeClone = proto.transform.localScale;
            GameObject go =
                Object.Instantiate(proto, Vector3.zero, Quaternion.identity) as GameObject;
            go.transform.parent = parent;
            go.transform.localScale = preserveLocalScale ? scaleBeforeClone : Vector3.one;
            go.transform.localPosition = Vector3.zero;
            return go;
        }

        /// <summary>
        /// Does nothing while App.IsExiting is true or go is null. Assigning parent keeps the world
        /// pose, so with preserveLocalTransform the local scale, rotation and position are saved
        /// first and written back afterwards. Otherwise they are reset to unit scale, zero position
        /// and identity rotation.
        /// </summary>
        public static void SetParent(this GameObject go, Transform parent, bool preserveLocalTransform = false)
        {
            if (App.IsExiting)
                return;

            if (go == null)
                return;

            Transform t = go.transform;
            if (preserveLocalTransform)
            {
                Vector3 s = t.localScale;
                Vector3 p = t.localPosition;
                Quaternion r = t.localRotation;

                t.parent = parent;
                t.localScale = s;
                t.localRotation = r;
                t.localPosition = p;
            }
            else
            {
                t.parent = parent;
                t.localScale = Vector3.one;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// FindChild is tried first on this level, then each child is searched depth-first in
        /// order. The first match is returned, or null if there is none.
        /// </summary>
        public static Transform FindDescendantTransform(Transform transform, string childName)
        {
                   
            Transform trans = transform.FindChild(childName);
            if (trans != null)
                return trans;
            int childCount = transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform child = transform.GetChild(i);                 
                Transform desiredTrans = FindDescendantTransform(child, childName);                 
                if(desiredTrans)                 
                    return desiredTrans;            
            }
            return null;

        }

        /// <summary>
        /// Uses only FindChild, without the recursive search of FindDescendantTransform. Returns
        /// null when either the child or the component is missing.
        /// </summary>
        public static T FindChildComponent<T>(Transform transform, string childName) where T : Component
        {
            Transform trans = transform.FindChild(childName);
            if (trans != null)
            {
                return trans.GetComponent<T>();
            }
            return null;
        }
  
        public static void RemoveFromParent(GameObject go)
        {
            // Unity's overloaded bool test treats destroyed objects as missing, so they are
            // skipped here.
            if (go  && go.transform )
            {
                go.transform.parent = null;
            }
        }   

       
        /// <summary>
        /// Created on the first ShowKeyInfo call, given a KeyBeholder component and hidden from the
        /// hierarchy. Later calls find it non-null and do nothing.
        /// </summary>
        private static GameObject beholder;
        public static void ShowKeyInfo(GameObject go)
        {
            if (beholder == null)
            {
                beholder = new GameObject("beholder");
                beholder.AddComponent<KeyBeholder>();
                beholder.hideFlags = HideFlags.HideInHierarchy;
            }
        }
        /// <summary>
        /// Names are gathered from the node up to the root and then reversed; Hand under Arm under
        /// Body gives "Body/Arm/Hand".
        /// </summary>
        public static string GetTrasformPath(Transform transform)
        {
            List<string> parents = new List<string>();
            while (transform != null)
            {
                parents.Add(transform.name);
                transform = transform.parent;
            }
            return string.Join("/", parents.AsEnumerable().Reverse().ToArray());
        }

        /// <summary>
        /// Only the max and min corners are projected, through from's screen space and back out
        /// through to. The box is rebuilt around their midpoint, and the absolute values keep its
        /// size positive if the projection swaps their order.
        /// </summary>
        public static Bounds TransformBounds(Bounds bounds, Camera from, Camera to)
        {
            Vector3 max = to.ScreenToWorldPoint(from.WorldToScreenPoint(bounds.max));
            Vector3 min = to.ScreenToWorldPoint(from.WorldToScreenPoint(bounds.min));
            Vector3 size = max - min;
            size = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z));
            return new Bounds((max + min) / 2, size);
        }
    }
}
