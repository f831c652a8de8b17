/*
 * Clones the prefab at this object's pose after createDelay seconds and destroys the clone
 * destroyDelay seconds later, timing both by adding up Time.deltaTime in Update. The status field
 * runs the cycle from waiting, to created, to idle. Each enable with a prefab set starts the cycle
 * once. Disabling destroys a live clone unless the app is exiting, and returns to idle.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace Unique.Scripts
{
    public class MBObjectCreator : MonoBehaviour
    {
        public GameObject prefab = null;
        public float createDelay = 0f;
        public float destroyDelay = 1f;
        public bool followParent = false;

        private Transform _transform;
        private GameObject _goCloned;

        private string _resourceKey;
        private int status = -1; //-1：空闲 0：等待创建 1：已创建，等待销毁
        private float curTime = 0f;

        void OnEnable()
        {
            _transform = transform;
            // Reset so the create delay counts from this enable.
            curTime = 0f;

            if (null != prefab)
            {
                status = 0;
            }
        }

        void Update()
        {
            if (status == -1)
                return;

            // The checks below are strict, so with createDelay 0 creation waits for the first
            // Update whose deltaTime is above zero.
            curTime += Time.deltaTime;

            if (status == 0)
            {
                if (curTime > createDelay)
                {
                    _CreateObject();
                    status = 1;
                    // Restarts the clock so destroyDelay counts from creation.
                    curTime = 0f;
                }
            }
            else if (status == 1)
            {
                if (curTime > destroyDelay)
                {
                    _DestroyObject();
                    status = -1;
                }
            }
        }

        private void _CreateObject()
        {
            // The prefab's name is the key passed to PrefabPoolMan.
            _resourceKey = prefab.name;
            _goCloned = PrefabPoolMan.CloneOnly(_resourceKey, prefab, true);
            if (null != _goCloned)
            {
                Transform tranCloned = _goCloned.transform;
                tranCloned.position = _transform.position;
                tranCloned.rotation = _transform.rotation;
                if (followParent)
                {
                    tranCloned.parent = _transform;
                    tranCloned.localScale = Vector3.one;
                }
                // Sets the creator's hasChanged flag, so code polling that flag notices the spawn.
                _transform.hasChanged = true;
            }
        }

        private void _DestroyObject()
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

            if (IsInvoking("_CreateObject"))
                CancelInvoke("_CreateObject");

            // Keeps a later enable without a prefab from resuming an old cycle.
            status = -1;
        }
    }
}
