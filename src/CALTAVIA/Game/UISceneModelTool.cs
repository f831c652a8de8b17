/*
 * Camera helpers for the UI scene model: a field-of-view correction for the current screen shape,
 * and a setter that copies a Transform's world pose onto the SmartCamera singleton.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public static class UISceneModelTool
    {
        public const float DefaultAspectRatio = 1.77777779f;

        /// <summary>
        ///     dynamic compute fov of preview camera by screen size changed
        /// </summary>
        public static float AdjustFieldOfView(float defaultFov)
        {
            // Keeps the product aspect × tan(fov/2) at its value for DefaultAspectRatio. At that
            // ratio, defaultFov comes back unchanged. On a 4:3 screen, 60 becomes 2·atan(1.333·tan
            // 30°) ≈ 75.2°.
            var aspectRatio = (float) Screen.width/(float) Screen.height;
            aspectRatio = DefaultAspectRatio/aspectRatio;
            aspectRatio *= Mathf.Tan(defaultFov/2*ExtensionMath.deg2rad);
            aspectRatio = 2*ExtensionMath.rad2deg*Mathf.Atan(aspectRatio);
            return aspectRatio;
        }

        public static void SetCameraTransform(Transform t)
        {
            // A null transform leaves the camera untouched.
            if (t == null)
            {
                return;
            }
            ///主摄像机位置
            Unique.Cameras.SmartCamera.Instance.SetPosition(t.position);
            Unique.Cameras.SmartCamera.Instance.SetRotation(t.rotation, Space.World);
        }

    }
}
