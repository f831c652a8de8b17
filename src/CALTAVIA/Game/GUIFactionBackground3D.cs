/*
 * Moves a camera in a floating pattern around a fixed pose. StartMotion records the camera's
 * current position and its right, up and forward axes, loads the serialized parameters into an
 * AircraftFloatMotion and starts it. Each Update then turns the motion's curve position into an
 * offset along those recorded axes, adds it to the recorded position, and passes the camera pose
 * to SmartCamera. StopMotion halts the motion and puts the camera back at the recorded position.
 * Subclasses choose which transform moves by overriding CameraTransform. The float motion is
 * created in Awake, so none of these calls can run before it.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionBackground3D : MonoBehaviour
    {
        [SerializeField]
        private bool enableMotion = true;

        [SerializeField]
        private int n;

        [SerializeField]
        private float q;

        [SerializeField]
        private Vector3 tense;

        [SerializeField]
        private Vector3 cycle;

        [SerializeField]
        private Vector3 phaseDiff;

        private AircraftFloatMotion floatMotion;

        /// <summary>
        /// Base of every offset, and the position StopMotion restores; it is written only when a
        /// motion starts.
        /// </summary>
        private Vector3 originalDefaultCameraPosition;
        /// <summary>
        /// The axes are captured once per start, so the float follows the camera's orientation at
        /// that moment even if the camera is rotated later.
        /// </summary>
        private Vector3 directionRight;
        private Vector3 directionUp;
        private Vector3 directionForward;

        protected virtual Transform CameraTransform
        {
            // The base returns null, so the float motion still advances but no transform moves and
            // nothing is sent to SmartCamera.
            get { return null; }
        }

        [ContextMenu("RestartMotion")]
        public void RestartMotion()
        {
            StopMotion();
            StartMotion();
        }

        protected void Awake()
        {
            floatMotion = new AircraftFloatMotion();
        }

        protected void Update()
        {
            if (!floatMotion.Working)
                return;

            //更新飘浮动画
            floatMotion.Update(Time.deltaTime);

            // Example: curve (1, 0, 2) with right (1,0,0), up (0,1,0) and forward (0,0,1) gives an
            // offset of (1, 0, 2); if the camera had faced along world X, forward would be (1,0,0)
            // and the same curve would push it 2 units along X.
            Vector3 result =
                    floatMotion.CurvePosition.x * directionRight +
                    floatMotion.CurvePosition.y * directionUp +
                    floatMotion.CurvePosition.z * directionForward
                ;

            if(CameraTransform != null)
                CameraTransform.position = originalDefaultCameraPosition + result;

            //设置摄像机并应用配置
            SetCameraTransform(CameraTransform);
        }

        protected void StartMotion()
        {
            // Returning while a motion is working stops a second start from recording the already
            // displaced position as the new base.
            if (!enableMotion || floatMotion.Working)
                return;

            if (CameraTransform != null)
            {
                originalDefaultCameraPosition = CameraTransform.position;
                directionRight = CameraTransform.right;
                directionUp = CameraTransform.up;
                directionForward = CameraTransform.forward;
            }
            floatMotion.N = n;
            floatMotion.Q = q;
            floatMotion.AVec = tense;
            floatMotion.TVec = cycle;
            floatMotion.PVec = phaseDiff;
            
            //开始飘浮运动
            floatMotion.Start(Rand.Random());
        }

        protected void StopMotion()
        {
            // With enableMotion off this returns at once, so the camera is never restored here.
            if (!enableMotion || !floatMotion.Working)
                return;

            floatMotion.Stop();

            if (CameraTransform != null)
                CameraTransform.position = originalDefaultCameraPosition;
        }

        /// <summary>
        /// 将摄像机控制向特定的状态
        /// </summary>
        protected void SetCameraTransform(Transform t)
        {
            if (t == null)
                return;

            // Only the world position and rotation of the given transform are copied to
            // SmartCamera.
            Unique.Cameras.SmartCamera.Instance.SetPosition(t.position);
            Unique.Cameras.SmartCamera.Instance.SetRotation(t.rotation, Space.World);
        }
    }
}
