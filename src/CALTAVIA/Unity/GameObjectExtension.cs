using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Extension helpers for UnityEngine.GameObject.
    /// </summary>
    public static class GameObjectExtension
    {
        /// <summary>
        /// The object's component of type T; one is added when it has none.
        /// </summary>
        public static T SetDefaultComponentEx<T>(this GameObject go) where T : Component
        {
            if (go == null)
                return null;
            T comp = go.GetComponent<T>();
            if (comp == null)
                comp = go.AddComponent<T>();
            return comp;
        }

        /// <summary>
        /// Whether the object itself is set active (activeSelf); false for a null or destroyed one.
        /// </summary>
        public static bool GetActiveSelfEx(this GameObject go)
        {
            return go != null && go.activeSelf;
        }

        /// <summary>
        /// Puts child under go, keeping the child's local placement (OUTools.AddChild).
        /// </summary>
        public static void AddChild(this GameObject go, GameObject child)
        {
            OUTools.AddChild(go, child);
        }

        /// <summary>
        /// The T components of the object and everything under it; with includeSelf false the
        /// object's own are left out, with includeInactive the inactive children's are counted.
        /// </summary>
        public static T[] GetComponentsInChildrenEx<T>(this GameObject go, bool includeSelf = true, bool includeInactive = false) where T : Component
        {
            if (go == null)
                return new T[0];
            T[] all = go.GetComponentsInChildren<T>(includeInactive);
            if (includeSelf)
                return all;
            List<T> others = new List<T>(all.Length);
            for (int i = 0; i < all.Length; ++i)
            {
                if (all[i] != null && all[i].gameObject != go)
                    others.Add(all[i]);
            }
            return others.ToArray();
        }

        /// <summary>
        /// A copy of the object (Object.Instantiate); null for a null or destroyed object.
        /// </summary>
        public static GameObject CloneEx(this GameObject go)
        {
            if (go == null)
                return null;
            return Object.Instantiate(go);
        }
    }
}
