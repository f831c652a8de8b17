/*
 * Creates an instance of the assigned prefab under this object and exposes the instance's
 * components. The instance sits inside a new child that carries a UIPanel and this object's layer.
 * Calling Init again replaces the instance while a prefab is set.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class PrefabObject : MonoBehaviour
    {
        public GameObject prefab = null;
        GameObject go = null;

        public void OnDestroy()
        {
            prefab = null;
        }

        public void Init()
        {
            // With no prefab set, an existing instance is kept.
            if (go != null && prefab != null)
            {
                GameObject.DestroyImmediate(go);
                go = null;
            }

            if (prefab != null && go == null)
            {
                GameObject emptyGo = new GameObject("prefab_root");
                emptyGo.transform.localScale = Vector3.one;
                emptyGo.transform.localPosition = Vector3.zero;
                emptyGo.transform.localRotation = Quaternion.identity;
                emptyGo.transform.SetParent(gameObject.transform, false);
                emptyGo.layer = gameObject.layer;
                if(emptyGo.GetComponent<UIPanel>() == null)
                {
                    emptyGo.AddComponent<UIPanel>();
                }

                go = GameObject.Instantiate<GameObject>(prefab);
                // Parenting with worldPositionStays set to false keeps the prefab's own local
                // position, rotation and scale under the wrapper.
                go.transform.SetParent(emptyGo.transform, false);
            }
        }

        public T GetGoComponent<T>() where T:Component
        {
            // Returns null before Init has created an instance.
            if (go == null)
                return null;

            return go.GetComponent<T>();
        }
    }
}
