/*
 * Drives a cutscene camera from a storyboard's timeline and hands the view back to the game camera
 * afterwards. Making it visible hides the game camera, can turn on the letterbox and pause the
 * fight, and tells AnimManager about the change; hiding it reverses those steps. Each frame,
 * curves are applied shake-first, so the position curve can add the shake offset. FOV is stored in
 * letterbox terms and converted to a full-screen FOV plus a viewport height. Post effects run
 * through pooled CameraEffectParam objects. Static state shared by every AnimCamera records the
 * game camera's visibility, so overlapping cameras restore it only once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Anim.Config;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Color = UnityEngine.Color;

namespace Anim
{
    public class AnimCamera : AnimResource<IAnimCamera, TimelineCameraEvent>
    {
        /// <summary>
        /// Reusable parameter objects, one per effect curve type, shared by all cameras.
        /// GetCameraEffectProperty and GetDefaultCameraEffectProperty hand them out, so each call
        /// refills and returns the same instance. ResetSingleCameraEffect also uses them.
        /// </summary>
        private static readonly Dictionary<CurveType, CameraEffectParam> effectParam = new Dictionary<CurveType, CameraEffectParam>(new CurveTypeEqualityComparer())
        {
            {CurveType.CurveBloomIntensity, new BloomEffect()},
            {CurveType.CurveRadialBlur, new RadialBlurEffect()},
            {CurveType.CurveDepthOfField, new DepthOfFieldEffect()},
            {CurveType.CurveScreenInOut, new ScreenInOutEffect()},
            {CurveType.CurveColorCorrection, ColorCorrectionEffect.CreateDefaultEffect()},
        };
        /// <summary>
        /// A second pool with the same keys, used only while curves are evaluated. Because it is
        /// separate, applying curves does not overwrite an object that GetCameraEffectProperty has
        /// already returned.
        /// </summary>
        private static readonly Dictionary<CurveType, CameraEffectParam> applyParam = new Dictionary<CurveType, CameraEffectParam>(new CurveTypeEqualityComparer())
        {
            {CurveType.CurveBloomIntensity, new BloomEffect()},
            {CurveType.CurveRadialBlur, new RadialBlurEffect()},
            {CurveType.CurveDepthOfField, new DepthOfFieldEffect()},
            {CurveType.CurveScreenInOut, new ScreenInOutEffect()},
            {CurveType.CurveColorCorrection, ColorCorrectionEffect.CreateDefaultEffect()},
        };

        /// <summary>
        /// Cameras that have hidden the game camera and not yet released it. The game camera is
        /// shown again only when this list becomes empty.
        /// </summary>
        private static readonly List<AnimCamera> allAnimCameras = new List<AnimCamera>();
        /// <summary>
        /// Whether the game camera was visible before the first camera in allAnimCameras hid it. It
        /// is recorded only while the list is empty, so later hides cannot overwrite it.
        /// </summary>
        private static bool lastGameCameraVisible;

        /// <summary>
        /// Shake displacement for the current frame. ApplyCurve resets it to zero, the shake curve
        /// sets it, and the position curve adds it.
        /// </summary>
        private Vector3 shakeOffset;

        private IAnimGameCamera gameCamera;

        public AnimCamera()
            : base(0, "摄像机")
        {
            key = "camera";
            // Cached once here. The Visible setter, HideGameCamera and ShowGameCameraIfNeed fetch
            // a fresh game camera from AnimManager instead, through locals that shadow this field.
            gameCamera = AnimManager.Instance.GameCamera;
        }

        public override AnimUnitType Type
        {
            get { return AnimUnitType.AnimUnitCamera; }
        }
        public Camera Camera
        {
            get { return implement != null ? implement.AnimCamera : null; }
        }
        public float FieldOfView
        {
            // Without an implementation this reports the game camera's FOV, and the setter does
            // nothing.
            get { return implement != null ? implement.FieldOfView : gameCamera.FieldOfView; }
            set { if (implement != null) implement.FieldOfView = value; }
        }
        public override bool Visible
        {
            // A camera with no implementation always counts as visible, and its setter returns
            // without storing anything.
            get { if (implement != null) return base.Visible; else return true; }
            set
            {
                if (implement == null)
                    return;

                // The side effects below run only when visibility actually changes. base.Visible
                // is still assigned on every call.
                if (Visible != value)
                {
                    AnimTemplate template = storyBoard.Context.Template;
                    if (value)
                    {
                        IAnimGameCamera gameCamera = AnimManager.Instance.GameCamera;
                        if (gameCamera != null)
                        {
                            HideGameCamera();

                            if (template.always_enable_letterbox)
                                AnimManager.Instance.API.SetLetterBoxVisible(true);

                            // The fight is paused only at runtime, only when the template asks for
                            // it, and only while the context is ticking. Resuming, below, checks
                            // only runtime and pause_fight.
                            if (storyBoard.IsInRuntime &&
                                template.pause_fight &&
                                (storyBoard.Context.TickType == AnimTickType.AnimTicking))
                                AnimManager.Instance.API.PauseFight();
                        }
                    }
                    else
                    {
                        IAnimGameCamera gameCamera = AnimManager.Instance.GameCamera;
                        if (gameCamera != null)
                        {
                            if (template.always_enable_letterbox)
                                AnimManager.Instance.API.SetLetterBoxVisible(false);

                            if (storyBoard.IsInRuntime && template.pause_fight)
                                AnimManager.Instance.API.ResumeFight();

                            // Clears the screen in/out effect and the subtitle before the game
                            // camera comes back.
                            ResetCameraEffects();
                            AnimManager.Instance.API.ShowSubtitle(null, 0f);
                            ShowGameCameraIfNeed();
                        }
                    }
                    // AnimManager is notified even when there is no game camera to hide or show.
                    AnimManager.Instance.AnimCameraVisibilityChanged(value);
                }
                base.Visible = value;
            }
        }
        public void HideGameCamera()
        {
            if (implement == null)
                return;

            IAnimGameCamera gameCamera = AnimManager.Instance.GameCamera;
            if (gameCamera != null)
            {
                // Hide returns the game camera's previous visibility. Only the first hider's value
                // is kept, so a second camera cannot record an already-hidden state.
                bool lastVisible = gameCamera.Hide();
                if (allAnimCameras.Count == 0)
                    lastGameCameraVisible = lastVisible;
                if (!allAnimCameras.Contains(this))
                    allAnimCameras.Add(this);
            }
        }
        public void ShowGameCameraIfNeed()
        {
            if (implement == null)
                return;

            IAnimGameCamera gameCamera = AnimManager.Instance.GameCamera;
            if (gameCamera != null)
            {
                if (allAnimCameras.Contains(this))
                    allAnimCameras.Remove(this);
                // Shows the game camera only after the last hiding camera has left, and only if it
                // was visible before the first one hid it.
                if (allAnimCameras.Count == 0 && lastGameCameraVisible)
                    gameCamera.Show();
            }
        }
        public bool IsCameraEffectEnabled(CurveType curveType)
        {
            return implement != null && implement.IsCameraEffectEnabled(curveType);
        }
        public void SetCameraEffectEnabled(CurveType curveType, bool enabled)
        {
            if (implement != null)
                implement.SetCameraEffectEnabled(curveType, enabled);
        }

        public override void CreateDefaultProperty()
        {
            if (unit == null || implement == null)
                return;

            // A missing property, or one of another type, is replaced by a new AnimCameraProperty.
            AnimCameraProperty property = unit.property as AnimCameraProperty;
            if (property == null)
                unit.property = property = new AnimCameraProperty();

            // The live FOV is stored in letterbox terms. With no Unity camera it falls back to 60,
            // with clip planes of 0.3 and 1000.
            property.fieldOfView = AnimUtil.FovFullToLetterBox(implement.AnimCamera != null ? implement.AnimCamera.fieldOfView : 60f, AnimUtil.ScreenSize);
            property.nearClipPlane = implement.AnimCamera != null ? implement.AnimCamera.nearClipPlane : 0.3f;
            property.farClipPlane = implement.AnimCamera != null ? implement.AnimCamera.farClipPlane : 1000f;
            base.CreateDefaultProperty();
        }
        public override void SetProperty()
        {
            base.SetProperty();

            if (implement != null && implement.AnimCamera != null && unit.property is AnimCameraProperty)
            {
                AnimCameraProperty prop = unit.property as AnimCameraProperty;
                float verticalRate;
                // Converting back gives the full-screen FOV and the viewport height that the rect
                // needs. Example: a verticalRate of 0.8 makes the rect (0, 0, 1, 0.8).
                implement.AnimCamera.fieldOfView = AnimUtil.FovLetterBoxToFull(prop.fieldOfView, out verticalRate);
                implement.AnimCamera.rect = new Rect(0f, 0f, 1f, verticalRate);
                implement.AnimCamera.nearClipPlane = prop.nearClipPlane;
                implement.AnimCamera.farClipPlane = prop.farClipPlane;
                if (unit.curves != null)
                {
                    for (int i = 0; i < unit.curves.Length; i++)
                    {
                        AnimCurveMetadata curve = unit.curves[i];
                        // Turns on each effect that has a curve in this unit, so later curve
                        // values take effect.
                        if (AnimUtil.IsCameraEffectCurve(curve.curveType) && !IsCameraEffectEnabled(curve.curveType))
                            implement.SetCameraEffectEnabled(curve.curveType, true);
                    }
                }
            }
        }

        public object GetCameraEffectProperty(CurveType curveType)
        {
            if (effectParam.ContainsKey(curveType))
            {
                CameraEffectParam param = effectParam[curveType];
                // Fills the shared pooled object with the camera's current effect values.
                implement.FillCameraEffectProperty(curveType, param);
                return param;
            }
            return null;
        }
        public object GetDefaultCameraEffectProperty(CurveType curveType)
        {
            if (effectParam.ContainsKey(curveType))
            {
                CameraEffectParam param = effectParam[curveType];
                // Cleared first so that fields left unset by the default fill do not keep stale
                // values.
                param.Clear();
                implement.FillDefaultCameraEffectProperty(curveType, param);
                return param;
            }
            return null;
        }

        public override void ApplyCurve(Transform root, AnimUnit unit, float time)
        {
            if (unit == null || unit.curves == null || UnityGameObject == null)
                return;

            if (!Visible)
                return;

            // Cleared every frame, so a unit without an enabled shake curve leaves no leftover
            // offset.
            shakeOffset = Vector3.zero;

            // First pass: only shake curves, so shakeOffset is ready before the position curve
            // adds it in the second pass.
            for (int n = 0; n < unit.curves.Length; n++)
            {
                if (!unit.curves[n].disabled &&
                    unit.curves[n].curveType == CurveType.CurveCameraShake)
                    ApplyCurve(root, unit.curves[n], time);
            }

            for (int n = 0; n < unit.curves.Length; n++)
            {
                if (!unit.curves[n].disabled &&
                    unit.curves[n].curveType != CurveType.CurveCameraShake)
                    ApplyCurve(root, unit.curves[n], time);
            }
        }
        protected override void ApplyCurve(Transform root, AnimCurveMetadata curve, float time)
        {
            base.ApplyCurve(root, curve, time);
            if (curve.curveType == CurveType.CurvePosition)
            {
                // The base call has just set the position from the curve, so the shake offset is
                // layered on top of it.
                UnityGameObject.transform.localPosition += shakeOffset;
            }
            else if (curve.curveType == CurveType.CurveCameraFov)
            {
                ApplyFovCurve(curve as AnimCurveMetadata<float>, time);
            }
            else if (curve.curveType == CurveType.CurveCameraShake)
            {
                ApplyShakeCurve(curve as AnimVector2Curve, time);
            }
            else if (AnimUtil.IsCameraEffectCurve(curve.curveType))
            {
                ApplyCameraEffectCurve(curve, time);
            }
        }
        private void ApplyFovCurve(AnimCurveMetadata<float> curve, float time)
        {
            // The current FOV, converted to letterbox terms, is handed to the evaluator as its
            // last argument.
            float lastFov = AnimUtil.FovFullToLetterBox(implement.AnimCamera.fieldOfView, AnimUtil.ScreenSize);
            float currentFov = FloatBezierEvaluator.Evaluator.Evaluate(this, curve, time, false, lastFov);
            float vrate;
            implement.FieldOfView = AnimUtil.FovLetterBoxToFull(currentFov, out vrate);
            // The viewport height changes with the FOV, because the letterbox conversion returns
            // it.
            implement.AnimCamera.rect = new Rect(0f, 0f, 1f, vrate);
        }
        private void ApplyShakeCurve(AnimVector2Curve curve, float time)
        {
            Vector2 mult = Vector2.zero;
            // The x component is the strength and the y component is the vibrato, which acts as a
            // frequency in cycles per time unit.
            mult = (Vector2)Vector2BezierEvaluator.Evaluator.Evaluate(this, curve, time, false, mult);
            float strength = mult.x;
            float vibrato = mult.y;
            // Cosine envelope. Example: with strength 0.2 and vibrato 2, time 0 gives k = 0.2 and
            // time 0.125 gives cos(π/2) = 0, so no shake.
            float k = strength * (float)Math.Cos(2 * Math.PI * vibrato * time);
            // A new random direction each call, with each axis in [-1, 1], so the offset length
            // can reach about 1.73 × k.
            Vector3 randDir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
            shakeOffset = randDir * k;
        }
        private void ApplyCameraEffectCurve(AnimCurveMetadata curve, float time)
        {
            if (applyParam.ContainsKey(curve.curveType))
            {
                CameraEffectParam param = applyParam[curve.curveType];
                // Loaded with the camera's current values first, so fields the curve does not
                // drive keep their state.
                implement.FillCameraEffectProperty(curve.curveType, param);
                if (curve is AnimCurveMetadata<float> && param is FloatValueEffect)
                    ApplyFloatEffect(curve as AnimCurveMetadata<float>, param as FloatValueEffect, time);
                if (curve is AnimCurveMetadata<CameraEffectParam>)
                    ApplyCameraEffect(curve as AnimCurveMetadata<CameraEffectParam>, param, time);
            }
        }
        private void ApplyFloatEffect(AnimCurveMetadata<float> curve, FloatValueEffect param, float time)
        {
            param.value = FloatBezierEvaluator.Evaluator.Evaluate(this, curve, time, false, 0f);
            implement.ApplyCameraEffectCurveProperty(curve.curveType, param);
        }
        private void ApplyCameraEffect(AnimCurveMetadata<CameraEffectParam> curve, CameraEffectParam param, float time)
        {
            param = CameraEffectParamEvaluator.Evaluator.Evaluate(this, curve, time, false, param);
            ApplyCameraEffect(curve.curveType, param);
        }
        private void ApplyCameraEffect(CurveType curveType, CameraEffectParam param)
        {
            IAnimAPI animAPI = AnimManager.Instance.API;
            // When UI is not available, a screen in/out effect is shown as the storyboard's fade
            // colour instead of a camera effect.
            if (curveType == CurveType.CurveScreenInOut &&
                (param is ScreenInOutEffect) &&
                !animAPI.UIAvailable())
            {
                storyBoard.SetScreenFadeColor((Color)(param as ScreenInOutEffect).color);
            }
            else
            {
                implement.ApplyCameraEffectCurveProperty(curveType, param);
            }
        }
        private void ResetCameraEffects()
        {
            // Only the screen in/out effect is reset. Other effects keep their last values.
            ResetSingleCameraEffect(CurveType.CurveScreenInOut);
        }
        private void ResetSingleCameraEffect(CurveType curveType)
        {
            // Applies the cleared pooled parameters, but only if the effect is enabled on the
            // implementation.
            if (implement.IsCameraEffectEnabled(curveType) && effectParam.ContainsKey(curveType))
            {
                CameraEffectParam param = effectParam[curveType];
                param.Clear();
                ApplyCameraEffect(curveType, param);
            }
        }

        public AnimCurveMetadata CreateCameraEffectCurve(CurveType curveType)
        {
            // The curve type is not used; every call returns a new AnimCameraEffectCurve.
            return new AnimCameraEffectCurve();
        }

        protected override void DoTriggerEvent(TimelineCameraEvent e)
        {
            if (e.evt == AnimCameraEventType.CameraEventEnable)
            {
                Visible = true;
                // Setting Visible first hides the game camera, then the template flag is passed to
                // the UI call.
                AnimManager.Instance.API.HideIrrelevantUI(storyBoard.Context.Template.always_hide_ui);
            }
            else if (e.evt == AnimCameraEventType.CameraEventDisable)
            {
                Visible = false;
                AnimManager.Instance.API.ShowIrrelevantUI(storyBoard.Context.Template.always_hide_ui);
            }
            else if (e.evt == AnimCameraEventType.CameraEventCustom)
            {
                implement.TriggerCustomEvent(e.param);
            }
            else if (e.evt == AnimCameraEventType.CameraEventAttach &&
                     e.param is AttachParam)
            {
                AttachToResource(e.param as AttachParam);
            }
            else if (e.evt == AnimCameraEventType.CameraEventDetach)
            {
                DetachFromResource();
            }
        }
        public override void PreviewDefaultEvent(int statusKey)
        {
            // Only status key 1537 does anything: it makes the camera visible.
            if (statusKey == 1537)
            {
                Visible = true;
            }
        }

        protected override bool AttachResource(GameObject res, string bone)
        {
            if (res != null)
            {
                // worldPositionStays is false, so the resource keeps its local transform under the
                // cutscene camera. With no camera object, it is attached to the game camera.
                if (UnityGameObject != null)
                    res.transform.SetParent(UnityGameObject.transform, false);
                else
                    gameCamera.AttachChild(res.transform);
                return true;
            }
            return false;
        }
    }
}
