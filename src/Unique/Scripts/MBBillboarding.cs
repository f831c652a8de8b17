/*
 * Each frame, turns the object's forward vector toward the main camera, limited to the plane of
 * forward and up (X setting) or forward and right (Z setting). It caches the camera transform once
 * found.
 */
using UnityEngine;

namespace Unique.Scripts
{
    class MBBillboarding : MonoBehaviour
    {
        //ビルボーディングの回転軸
        public enum Axis { X, Z }
        public Axis axis = Axis.X;
        Transform _transform;   //このスクリプトが乗っているオブジェクトのTransform
        Transform _cameraTransform; //マップカメラのTransform
        void Awake()
        {
            _transform = transform;
        }
        void Update()
        {
            // The camera lookup is retried each frame until a main camera exists; until then the
            // rotation stays unchanged.
            if (_cameraTransform == null){
                Camera camera = Camera.main;    //マップカメラを取得
                if (camera == null)return;
                _cameraTransform = camera.transform;
            }
            //カメラ方向から法線を計算
            Vector3 normal = (_cameraTransform.position - _transform.position).normalized;
            float dotForward = Vector3.Dot(normal, _transform.forward);
            if (axis == Axis.X){  //X軸で平面にならないように軸を作る
                float dotUp = Vector3.Dot(normal, _transform.up); 
                // Dropping the right-hand component keeps the turn in the forward–up plane.
                normal = (_transform.up * dotUp + _transform.forward * dotForward).normalized;
            }
            else { //Z軸
                float dotRight = Vector3.Dot(normal, _transform.right);
                normal = (_transform.right * dotRight + _transform.forward * dotForward).normalized;
            }
            Vector3 pos = _transform.position;
            _transform.position = Vector3.zero;
            // Pre-multiplying applies the forward-to-normal turn in world space on top of the
            // current rotation.
            _transform.rotation = Quaternion.FromToRotation(_transform.forward, normal) * _transform.rotation;
            _transform.position = pos;
        }
    }
}
