/*
 * Spawns a clone of a loaded resource at this object's pose after createDelay seconds and destroys
 * it destroyDelay seconds later. On enable, the remapped resource path is marked as a placeholder
 * and _CreateObject is scheduled with Invoke. Creation unmarks that path, clones by the unremapped
 * key and schedules _DestroyObject. Disabling destroys a live clone unless the app is exiting, and
 * cancels a pending creation.
 */
using UnityEngine;

using CALTAVIA;
using CALTAVIA.Unity;

namespace Unique.Scripts
{
    /// <summary>
    /// 加载神器！
    /// 支持同时开启多个实例
    /// </summary>
    public class MBClassifiedObjectCreator : MonoBehaviour
    {
        public float createDelay = 0f;
        public float destroyDelay = 1f;
        public bool followParent = false;

        [SerializeField]
        private string _resourceKey;
        [SerializeField, HideInInspector]
        private GameObject _virtualPrefab;

        private Transform _transform;
        private GameObject _goCloned;

        void OnEnable()
        {
            _transform = transform;

            if (!string.IsNullOrEmpty(_resourceKey))
            {
                // A mark is made only when a key is set, and _CreateObject unmarks the same
                // remapped path.
                string resPath = BundleRemapMan.Instance.Remap(_resourceKey);
                Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(resPath);

                // Invoke finds the method by this exact name string.
                Invoke("_CreateObject", createDelay);
            }
        }

        void _CreateObject()
        {
            string resPath = BundleRemapMan.Instance.Remap(_resourceKey);
            Singleton<ResourceManAsync>.Instance.UnmarkForPlaceholder(resPath);

            _goCloned = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(_resourceKey);
            _goCloned.SetActiveEx(true);
            if (null != _goCloned)
            {
                Transform tranCloned = _goCloned.transform;
                tranCloned.position = _transform.position;
                tranCloned.rotation = _transform.rotation;
                if (followParent)
                {
                    // Parenting after setting world position and rotation keeps them; scale is
                    // then reset to one in local space.
                    tranCloned.parent = _transform;
                    tranCloned.localScale = Vector3.one;
                }

                // The destroy timer counts from creation: createDelay 0.5 and destroyDelay 1
                // remove the clone 1.5 seconds after enable.
                Invoke("_DestroyObject", destroyDelay);
            }
        }

        void _DestroyObject()
        {
            if (null != _goCloned)
            {
                Object.Destroy(_goCloned);
                _goCloned = null;
            }
        }

        void OnDisable()
        {
            if (!App.IsExiting)
                _DestroyObject();

            // Cancels a still pending creation so a disabled component spawns nothing later.
            if (IsInvoking("_CreateObject"))
                CancelInvoke("_CreateObject");
        }
    }
}
