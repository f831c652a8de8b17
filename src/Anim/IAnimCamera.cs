/*
 * Declares the animation camera: the Unity Camera it drives, its field of view, and camera effects
 * for each curve type that can be switched on or off, applied from a CameraEffectParam, or filled
 * into one with current or default values.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimCamera : IAnimImplement
    {
        Camera AnimCamera { get; }
        // common
        float FieldOfView { get; set; }
        // camera effect
        bool IsCameraEffectEnabled(Config.CurveType curveType);
        void SetCameraEffectEnabled(Config.CurveType curveType, bool enabled);
        void ApplyCameraEffectCurveProperty(Config.CurveType mainCurveType, Config.CameraEffectParam param);
        void FillCameraEffectProperty(Config.CurveType curveType, Config.CameraEffectParam param);
        void FillDefaultCameraEffectProperty(Config.CurveType curveType, Config.CameraEffectParam param);
    }

}
