/*
 * Turns this object each LateUpdate to face the camera that renders its layer. The camera is
 * chosen in Start and chosen again whenever Global3DCameraMan raises OnCameraChange; Awake
 * subscribes to that event and OnDestroy unsubscribes. In 2D mode the object looks straight at the
 * camera and then applies the forwardAxis offset. Otherwise it copies only the camera's yaw turned
 * by half a circle, keeping its own pitch and roll.
 */
using UnityEngine;
using System;

using CALTAVIA;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using Client;

namespace Unique.Scripts
{
    /// <summary>
    /// 跟随指定摄像机的朝向
    /// 正常情况下，跟随挂载此脚本的game object所在层所处的摄像机，在lateupdate适用
    /// </summary>
    class MBLookAtCamera : MonoBehaviour
    {
        public bool is2D = false;

        //摄像机正常状态下朝向的整体偏移，以调整至正确朝向
        public Vector3 forwardAxis = Vector3.forward;

        private Quaternion _forwardRotation;
        private Transform _transform;
        private Transform _cameraTransform;

        void Awake()
        {
            Global3DCameraMan man = Singleton<Global3DCameraMan>.Instance;
            man.OnCameraChange += _OnCameraChange;
        }

        void Start()
        {
            _transform = transform;

            forwardAxis.Normalize();
            // The rotation that carries the default forward onto forwardAxis; with the default
            // axis it is the identity.
            _forwardRotation = Quaternion.FromToRotation(Vector3.forward,
                forwardAxis);

            _InitCameraTransform();

            MBVisibleNotifier.Subscribe(this);
        }


        /// <summary>
        /// 初始化摄像机信息
        /// </summary>
        void _InitCameraTransform()
        {
            // Cleared first, so a failed search leaves LateUpdate idle instead of following an old
            // camera.
            _cameraTransform = null;

            Camera cam = _FindCameraForLayer(gameObject.layer);
            if (null != cam)
            {
                _cameraTransform = cam.transform;
            }
        }


        void OnDestroy()
        {
            Global3DCameraMan man = Singleton<Global3DCameraMan>.Instance;
            man.OnCameraChange -= _OnCameraChange;
        }

        void _OnCameraChange()
        {
            _InitCameraTransform();
        }

        void LateUpdate()
        {
            if (_cameraTransform == null)
                return;

            if (is2D)
            {
                _transform.LookAt(_cameraTransform);
                // Applied in local space after LookAt, so forwardAxis names the local axis that
                // ends up facing the camera.
                _transform.rotation *= _forwardRotation;
            }
            else
            {
                float x = _transform.eulerAngles.x;
                float y = _cameraTransform.eulerAngles.y;
                float z = _transform.eulerAngles.z;
                // Example: camera yaw 30 gives object yaw 210, so the object's forward points back
                // against the camera's view direction.
                _transform.eulerAngles = new Vector3(x, y + 180, z);
            }
        }

        /// <summary>
        /// 寻找对应层的摄像机
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        Camera _FindCameraForLayer(int layer)
        {
            // Layer 8 gives mask 256; a camera renders the layer when that bit is set in its
            // culling mask.
            int mask = 1 << layer;
            Camera result = Singleton<Global3DCameraMan>.Instance.GetCamera();
            if (result != null && (result.cullingMask & mask) != 0)
            {
                return result;
            }

            // Falls back to the first camera found whose mask includes the layer;
            // FindObjectsOfType returns only active cameras.
            Camera[] cams = FindObjectsOfType<Camera>();
            foreach (Camera cam in cams)
            {
                if ((cam.cullingMask & mask) != 0)
                {
                    return cam;
                }
            }

            return null;
        }
    }
}
