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
        /// A copy of the object (Object.Instantiate); null for a null or destroyed object.
        /// </summary>
        public static GameObject CloneEx(this GameObject go)
        {
            if (go == null)
                return null;
            return Object.Instantiate(go) as GameObject;
        }
    }
}
