/*
 * Wraps a Unity camera so a storyboard animation can drive it, and swaps the game over to it while
 * it is shown. Create builds or reuses a GameObject, parents it to the storyboard and sets the
 * camera up disabled at depth 3. It also sets up a depth-2 scene camera ahead of time when the
 * storyboard's camera unit has a DarkenScene custom event; otherwise TriggerCustomEvent creates
 * one on demand. Setting Visible to true swaps the global 3D camera to this one, turns off player
 * control, hides light-wall gadgets and NPC prompts, and clears the game time scale. Setting it to
 * false reverses all of these except the time scale. Post effects are added or found on the main
 * camera lazily. The animation system turns them on by curve type, writes their values through
 * ApplyCameraEffectCurveProperty and reads them back through FillCameraEffectProperty, and Finish
 * turns them all off.
 */
using Anim;
using Anim.Config;
using Client;
using Client.Character;
using Client.StageUnits;
using Client.Stages;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Metadata;
using System;
using System.Collections.Generic;
using Unique.Cameras;
using Unique.StageUnits;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityStandardAssets.ImageEffects;
using Color = UnityEngine.Color;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Most members use mainCamera without a null check, so the camera passed to the constructor
    /// must be non-null; only Visible, BackgroundColor and the static helper test it.
    /// </summary>
    public class FFAnimCamera : IAnimCamera, IAnimImplement
    {
        /// <summary>
        /// Drawn at depth 3 by Create; every post-effect component is added to or looked up on this
        /// camera's GameObject.
        /// </summary>
        private Camera mainCamera;
        /// <summary>
        /// Stays null until CreateSceneCamera or SetSceneCamera sets it; once set it is never
        /// replaced by CreateSceneCamera, which returns early.
        /// </summary>
        private Camera sceneCamera;
        /// <summary>
        /// May be found under the scene camera or attached later by an asynchronous load callback,
        /// so it can still be null when darkening is first enabled.
        /// </summary>
        private MeshRenderer darkBlock;
        private Bloom bloom;
        private RadialBlur radialBlur;
        private DepthOfFieldScatter depthOfField;
        private ColorCorrectionCurves colorCorrection;
        /// <summary>
        /// Set by Init; until then SetLightWallsVisible returns without doing anything.
        /// </summary>
        private Anim.StoryBoard storyBoard;
        /// <summary>
        /// Created on the first screen in/out parameter and reused, passed by ref so UIMan may swap
        /// in its own instance.
        /// </summary>
        private GUIAnim.Cmd animCmd;
        /// <summary>
        /// Rebuilt as a new list on every hide, so a later show only restores the gadgets collected
        /// by the most recent hide.
        /// </summary>
        private List<Client.StageUnits.Gadget> hiddenGadgets;
        /// <summary>
        /// -1 has every bit set, meaning all layers. SetSceneCameraEnable(false) writes this value
        /// back, so disabling darkening before any enable (as Create does) leaves the main camera
        /// rendering every layer.
        /// </summary>
        private int originCameraMask = -1;

        #region IAnimImplement, IAnimCamera
        /// <summary>
        /// Always 0; every instance reports the same ID.
        /// </summary>
        public int ID { get { return 0; } }
        /// <summary>
        /// The setter writes both cameras, so the darkened background and the foreground keep the
        /// same perspective.
        /// </summary>
        public float FieldOfView
        {
            get { return mainCamera.fieldOfView; }
            set
            {
                mainCamera.fieldOfView = value;
                if (sceneCamera != null) sceneCamera.fieldOfView = value;
            }
        }
        /// <summary>
        /// The getter reports false rather than throwing when the camera is missing.
        /// </summary>
        public bool Visible
        {
            get { return mainCamera != null && mainCamera.enabled; }
            set
            {
                // The side effects run only when the value actually changes, so a repeated
                // assignment does not toggle player control, light walls or UI a second time.
                if (mainCamera != null && mainCamera.enabled != value)
                {
                    mainCamera.enabled = value;
                    mainCamera.SetActiveEx(value);

                    if (Singleton<StageHintManager>.Instance != null)
                    {
                        // The value is passed straight through, so stage indicators are disabled
                        // exactly while the animation camera is visible.
                        Singleton<StageHintManager>.Instance.SetIndicatorDisabled(value);
                    }

                    // 如果开启，停止所有的对话。
                    if (value == true && Singleton<DialogueMan>.Instance != null)
                    {
                        Singleton<DialogueMan>.Instance.StopAllDialog();
                    }

                    // 使能摄像机
                    Singleton<Global3DCameraMan>.Instance.SetCamera(
                        value ? mainCamera : SmartCamera.Instance.GetCamera()
                        );

                    // Player control and light walls take the inverse of visibility: showing the
                    // animation camera disables control and hides the walls, and hiding it
                    // restores both.
                    HostPlayerController.SetEnable(!value);
                    SetLightWallsVisible(!value);

                    // 设置非战斗时，显示npc头顶的任务标记。
                    if (Bean<UIMan>.Instance != null)
                    {
                        // The lambda captures value, so HideNPCPositionPrompt runs on show and
                        // ShowNPCPositionPrompt runs on hide.
                        Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(CmdID.CmdFightMain,
                            (cmd) =>
                            {
                                if (value == true)
                                    cmd.HideNPCPositionPrompt();
                                else
                                    cmd.ShowNPCPositionPrompt();
                            }
                        );
                    }

                    // Only showing clears the game time scale; hiding leaves whatever scale is
                    // current.
                    if (value == true)
                        Singleton<TimeScaleManager>.Instance.ClearGameTimeScale();
                }
            }
        }
        /// <summary>
        /// Write-only. Each camera is null-checked, so this can be set before the scene camera
        /// exists; CreateSceneCamera later copies the main camera's color onto it.
        /// </summary>
        public Color BackgroundColor
        {
            set
            {
                if (mainCamera != null) mainCamera.backgroundColor = value;
                if (sceneCamera != null) sceneCamera.backgroundColor = value;
            }
        }
        /// <summary>
        /// Needs mainCamera to be non-null; Destroy hands this GameObject back to the resource
        /// factory.
        /// </summary>
        public GameObject UnityGameObject { get { return this.mainCamera.gameObject; } }
        #endregion

        /// <summary>
        /// Returns the raw main camera, which SetCameraBackGroundColor checks for null before use.
        /// </summary>
        public Camera AnimCamera { get { return this.mainCamera; } }

        /// <summary>
        /// Finds the storyboard's camera resource and applies the color only when its
        /// implementation is an FFAnimCamera. A null storyboard, a missing camera unit or another
        /// implementation type is ignored without error.
        /// </summary>
        public static void SetCameraBackGroundColor(StoryBoard storyBoard, Color color)
        {
            if (storyBoard != null)
            {
                var animCamera = storyBoard.Context.GetResourceOfType(AnimUnitType.AnimUnitCamera) as Anim.AnimCamera;
                if (animCamera != null)
                {
                    var implCamera = animCamera.GetImplement() as FFAnimCamera;
                    if (implCamera != null && implCamera.AnimCamera != null)
                    {
                        implCamera.BackgroundColor = color;
                    }
                }
            }
        }

        /// <summary>
        /// 创建摄像机
        /// </summary>
        public static FFAnimCamera Create(GameObject go, Anim.StoryBoard storyBoard)
        {
            FFAnimCamera aniCamera = null;

            if (go == null)
            {
                // prefab为null，新建一个工程里默认摄像机。
                go = new GameObject("camera");
            }

            // worldPositionStays is false, so the camera keeps its local transform relative to the
            // storyboard rather than its world placement.
            if (storyBoard != null)
                go.transform.SetParent(storyBoard.transform, false);

            var cam = go.GetComponent<Camera>();
            if (cam == null)
            {
                // go没有摄像机（一般是MainCamera的gameobject没有摄像机），就给它加一个。
                cam = go.AddComponent<Camera>();
            }

            if (cam != null)
            {
                // InitCamera leaves the camera disabled; it only starts rendering once Visible is
                // set. Depth 3 draws it after the depth-2 scene camera.
                InitCamera(cam);
                cam.depth = 3;

                aniCamera = new FFAnimCamera(cam);
            }

            // 创建暗背景的SceneCamera
            if (aniCamera != null && storyBoard != null && aniCamera.HasDarkenSceneEvent(storyBoard))
            {
                Camera existCamera = null;
                var cams = go.GetComponentsInChildren<Camera>();
                // GetComponentsInChildren includes the root's own camera as the first element, so
                // a second camera means a child camera exists. For example, a prefab with a root
                // camera and one child camera gives Length 2, and cams[1], the child, is reused.
                if (cams != null && cams.Length > 1)
                {
                    // 优先使用已存在的暗背景摄像机
                    existCamera = cams[1];
                }

                // CreateSceneCamera with null builds a new child camera. With an existing camera
                // it only reconfigures that one.
                aniCamera.CreateSceneCamera(existCamera);
            }
            else if (cam != null)
            {
                // 隐藏子节点
                var cameraTransform = cam.transform;
                // Without a darken event, every direct child of the camera is deactivated, so any
                // child camera or dark block in the prefab does not render.
                for (int i = 0; i < cameraTransform.childCount; ++i)
                {
                    cameraTransform.GetChild(i).SetActiveEx(false);
                }
            }

            // 默认关掉
            if (aniCamera != null)
                aniCamera.SetSceneCameraEnable(false);

            // 设置背景颜色
            if (Singleton<CALTAVIA.Fight.SceneManager>.Instance != null && aniCamera != null)
            {
                // The background comes from the fog color of light renderer metadata index 0, so
                // the solid-color clear matches the scene's fog.
                var scene = Singleton<CALTAVIA.Fight.SceneManager>.Instance.CurrentScene;
                if (scene != null)
                {
                    var renderMeta = scene.GetLightRendererMetadata(0);
                    if (renderMeta != null)
                        aniCamera.BackgroundColor = renderMeta.FogColor;
                }
            }

            return aniCamera;
        }

        /// <summary>
        /// Shared by both cameras: each starts disabled, clears to a solid color and clips at 1000
        /// units.
        /// </summary>
        private static void InitCamera(Camera cam)
        {
            cam.enabled = false;
            cam.clearFlags = CameraClearFlags.SolidColor;
            cam.farClipPlane = 1000;
        }

        /// <summary>
        /// Stores only the camera; the storyboard arrives later through Init.
        /// </summary>
        public FFAnimCamera(Camera camera)
        {
            this.mainCamera = camera;
        }

        /// <summary>
        /// Assigns the reference directly and skips CreateSceneCamera's depth, mask and dark-block
        /// setup.
        /// </summary>
        public void SetSceneCamera(Camera cam)
        {
            this.sceneCamera = cam;
        }

        #region IAnimImplement, IAnimCamera
        /// <summary>
        /// Only the storyboard is kept; the unit argument is not used.
        /// </summary>
        public void Init(StoryBoard storyBoard, Anim.Config.AnimUnit unit)
        {
            this.storyBoard = storyBoard;
        }
        /// <summary>
        /// Nothing happens per frame; effects change only through the Apply and SetEnabled calls.
        /// </summary>
        public void Tick(float deltaTime)
        {
        }
        /// <summary>
        /// Returns the camera's GameObject to the resource factory.
        /// </summary>
        public void Destroy()
        {
            FFAnimResourceFactory.DeallocCamera(this.UnityGameObject);
        }
        /// <summary>
        /// Turns all four effects off. When the cutscene post-process switch is off, only bloom is
        /// actually disabled, because the other three setters return before either branch.
        /// </summary>
        public void Finish()
        {
            this.BloomEnabled = false;
            this.RadialBlurEnabled = false;
            this.DepthOfFieldEnabled = false;
            this.ColorCorrectionEnabled = false;
        }
        /// <summary>
        /// Screen in/out is drawn through the UI rather than by a camera component, so it always
        /// counts as enabled.
        /// </summary>
        public bool IsCameraEffectEnabled(Anim.Config.CurveType curveType)
        {
            switch (curveType)
            {
                case Anim.Config.CurveType.CurveBloomIntensity:
                    return this.BloomEnabled;
                case Anim.Config.CurveType.CurveRadialBlur:
                    return this.RadialBlurEnabled;
                case Anim.Config.CurveType.CurveDepthOfField:
                    return this.DepthOfFieldEnabled;
                case Anim.Config.CurveType.CurveColorCorrection:
                    return this.ColorCorrectionEnabled;
                case Anim.Config.CurveType.CurveScreenInOut:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Screen in/out and any unlisted curve type are ignored here.
        /// </summary>
        public void SetCameraEffectEnabled(Anim.Config.CurveType curveType, bool enabled)
        {
            switch (curveType)
            {
                case Anim.Config.CurveType.CurveBloomIntensity:
                    this.BloomEnabled = enabled;
                    break;
                case Anim.Config.CurveType.CurveRadialBlur:
                    this.RadialBlurEnabled = enabled;
                    break;
                case Anim.Config.CurveType.CurveDepthOfField:
                    this.DepthOfFieldEnabled = enabled;
                    break;
                case Anim.Config.CurveType.CurveColorCorrection:
                    this.ColorCorrectionEnabled = enabled;
                    break;
            }
        }
        /// <summary>
        /// Copies the parameter values onto the matching component. Each case is skipped when the
        /// parameter has the wrong type or the component field is still null, so the effect must be
        /// enabled, or its getter read, first.
        /// </summary>
        public void ApplyCameraEffectCurveProperty(Anim.Config.CurveType mainCurveType, Anim.Config.CameraEffectParam param)
        {
            switch (mainCurveType)
            {
                case Anim.Config.CurveType.CurveBloomIntensity:
                    {
                        var bloomEffectParam = param as Anim.Config.BloomEffect;
                        if (bloomEffectParam != null && bloom != null)
                        {
                            bloom.threshold = bloomEffectParam.threshold;
                            bloom.lowAngle = bloomEffectParam.lowAngle;
                            bloom.highAngle = bloomEffectParam.highAngle;
                            bloom.characterLightScale = bloomEffectParam.characterLightScale;
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveRadialBlur:
                    {
                        var radialBlurParam = param as Anim.Config.RadialBlurEffect;
                        if (radialBlurParam != null && radialBlur != null)
                        {
                            radialBlur.BlurAmount = radialBlurParam.amount;
                            radialBlur.center = radialBlurParam.center;
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveDepthOfField:
                    {
                        var depthOfFieldParam = param as Anim.Config.DepthOfFieldEffect;
                        if (depthOfFieldParam != null && depthOfField != null)
                        {
                            // The config's focalDistance is written to the component's focalLength
                            // field.
                            depthOfField.focalLength = depthOfFieldParam.focalDistance;
                            depthOfField.focalSize = depthOfFieldParam.focalSize;
                            depthOfField.aperture = depthOfFieldParam.aperture;
                            depthOfField.maxBlurSize = depthOfFieldParam.maxBlurSize;
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveScreenInOut:
                    {
                        var screenInOutParam = param as Anim.Config.ScreenInOutEffect;
                        if (screenInOutParam != null)
                        {
                            // The command is created once; BeginShowOrUpdate may replace it
                            // through the ref, and the fade color is set between Begin and End.
                            if (this.animCmd == null)
                                this.animCmd = new GUIAnim.Cmd();
                            Bean<UIMan>.Instance.BeginShowOrUpdate<GUIAnim.Cmd>(CmdID.CmdAnim, ref this.animCmd, null, true);
                            this.animCmd.SetScreenFadeColor(screenInOutParam.color);
                            Bean<UIMan>.Instance.EndShowOrUpdate(CmdID.CmdAnim);
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveColorCorrection:
                    {
                        var colorCorrectionParam = param as Anim.Config.ColorCorrectionEffect;
                        if (colorCorrectionParam != null && colorCorrection != null)
                        {
                            colorCorrection.saturation = colorCorrectionParam.saturation;
                            // The component's existing curve objects are reused where possible
                            // instead of being reassigned each call.
                            colorCorrection.redChannel = ApplyAnimFloatCurveToAnimationCurve(colorCorrection.redChannel,
                                colorCorrectionParam.red);
                            colorCorrection.greenChannel = ApplyAnimFloatCurveToAnimationCurve(colorCorrection.greenChannel,
                                colorCorrectionParam.green);
                            colorCorrection.blueChannel = ApplyAnimFloatCurveToAnimationCurve(colorCorrection.blueChannel,
                                colorCorrectionParam.blue);

                            // Called after the three channel curves are replaced so the component
                            // takes up the new curves.
                            colorCorrection.UpdateTextures();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reuses origin, or a new empty curve when origin is null. If the key counts differ,
        /// origin's keys are replaced with that many default keys, and then each index is
        /// overwritten through MoveKey. For example, an origin with 2 keys and a curve with 3 gets
        /// 3 blank keys, each then filled from curve.
        /// </summary>
        private UnityEngine.AnimationCurve ApplyAnimFloatCurveToAnimationCurve(UnityEngine.AnimationCurve origin, Anim.Config.AnimFloatCurve curve)
        {
            if (origin == null)
                origin = new UnityEngine.AnimationCurve();

            if (origin.length != curve.keyframes.Length)
                origin.keys = new UnityEngine.Keyframe[curve.keyframes.Length];

            for (int i = 0; i < origin.length; ++i)
            {
                UnityEngine.Keyframe keyframe = new UnityEngine.Keyframe();
                keyframe.time = curve.keyframes[i].time;
                keyframe.value = curve.keyframes[i].value;
                keyframe.inTangent = curve.keyframes[i].inTangent;
                keyframe.outTangent = curve.keyframes[i].outTangent;

                origin.MoveKey(i, keyframe);
            }

            return origin;
        }

        /// <summary>
        /// Does the reverse of ApplyCameraEffectCurveProperty and reads live component values into
        /// param. Screen in/out always reports transparent black. Color correction has no case
        /// here, so its param is left untouched.
        /// </summary>
        public void FillCameraEffectProperty(Anim.Config.CurveType curveType, Anim.Config.CameraEffectParam param)
        {
            switch (curveType)
            {
                case Anim.Config.CurveType.CurveBloomIntensity:
                    {
                        var bloomEffectParam = param as Anim.Config.BloomEffect;
                        if (bloomEffectParam != null && this.bloom != null)
                        {
                            bloomEffectParam.threshold = this.bloom.threshold;
                            bloomEffectParam.lowAngle = this.bloom.lowAngle;
                            bloomEffectParam.highAngle = this.bloom.highAngle;
                            bloomEffectParam.characterLightScale = this.bloom.characterLightScale;
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveRadialBlur:
                    {
                        var radialBlurParam = param as Anim.Config.RadialBlurEffect;
                        if (radialBlurParam != null && this.radialBlur != null)
                        {
                            radialBlurParam.amount = this.radialBlur.BlurAmount;
                            radialBlurParam.center = this.radialBlur.center;
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveDepthOfField:
                    {
                        var depthOfFieldParam = param as Anim.Config.DepthOfFieldEffect;
                        if (depthOfFieldParam != null && this.depthOfField != null)
                        {
                            depthOfFieldParam.focalDistance = this.depthOfField.focalLength;
                            depthOfFieldParam.focalSize = this.depthOfField.focalSize;
                            depthOfFieldParam.aperture = this.depthOfField.aperture;
                            depthOfFieldParam.maxBlurSize = this.depthOfField.maxBlurSize;
                        }
                    }
                    break;
                case Anim.Config.CurveType.CurveScreenInOut:
                    {
                        var screenInOutParam = param as Anim.Config.ScreenInOutEffect;
                        if (screenInOutParam != null)
                        {
                            screenInOutParam.color = new Anim.Config.Color(0, 0, 0, 0);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Does nothing; default effect values are not filled here.
        /// </summary>
        public void FillDefaultCameraEffectProperty(Anim.Config.CurveType curveType, Anim.Config.CameraEffectParam param)
        {
        }
        /// <summary>
        /// DarkenScene creates the scene camera if none exists and then switches darkening on.
        /// ResetDarkenScene only switches it off and keeps the camera for reuse.
        /// </summary>
        public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
        {
            if (param is Anim.Config.CustomCameraParam)
            {
                var customParam = param as Anim.Config.CustomCameraParam;
                if (customParam.customEvt == Anim.Config.AnimCameraCustomEventType.DarkenScene)
                {
                    CreateSceneCamera(null);
                    SetSceneCameraEnable(true);
                }
                else if (customParam.customEvt == Anim.Config.AnimCameraCustomEventType.ResetDarkenScene)
                {
                    SetSceneCameraEnable(false);
                }
            }
        }

        /// <summary>
        /// Custom curve keys have no effect on this camera.
        /// </summary>
        public void ApplyCustomKeyValue(CustomCurveKey key)
        {

        }
        #endregion

        #region 摄像机特效处理
        /// <summary>
        /// The getter can adopt a Bloom already on the camera object, while the setter adds one
        /// when none is found.
        /// </summary>
        private bool BloomEnabled
        {
            set
            {
                if (value)
                {
                    // For bloom, the switch blocks only enabling; disabling still goes through.
                    if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.PostProcessorForAnim == false)
                        return; // 过场动画的后效总开关

                    if (bloom == null)
                    {
                        bloom = mainCamera.gameObject.AddComponent<Bloom>();
                        // CheckResources runs both when the component is added and when an
                        // existing one is adopted.
                        bloom.CheckResources();
                    }

                    bloom.enabled = true;
                }
                else
                {
                    if (bloom != null)
                        bloom.enabled = false;
                }
            }
            get
            {
                if (bloom == null)
                {
                    bloom = mainCamera.GetComponent<Bloom>();
                    if (bloom != null)
                        bloom.CheckResources();
                }

                return bloom != null && bloom.enabled;
            }
        }
        /// <summary>
        /// BlurAmount starts at 0, so enabling shows no blur until a curve applies an amount.
        /// </summary>
        private bool RadialBlurEnabled
        {
            set
            {
                // The switch is checked before both branches, so when it is off this setter
                // neither enables nor disables.
                if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.PostProcessorForAnim == false)
                    return; // 过场动画的后效总开关

                if (value)
                {
                    if (radialBlur == null)
                    {
                        radialBlur = mainCamera.gameObject.AddComponent<RadialBlur>();
                        radialBlur.RadialBlurShader = ShaderManager.Find("Hidden/TelroNix/PostEffects/RadialBlur", true);
                        radialBlur.BlurAmount = 0;
                    }

                    radialBlur.enabled = true;
                }
                else
                {
                    if (radialBlur != null)
                        radialBlur.enabled = false;
                }
            }
            get
            {
                if (radialBlur == null)
                    radialBlur = mainCamera.GetComponent<RadialBlur>();

                return radialBlur != null && radialBlur.enabled;
            }
        }
        /// <summary>
        /// Uses a DepthOfFieldScatter that the getter finds on the camera object; this setter never
        /// adds one.
        /// </summary>
        private bool DepthOfFieldEnabled
        {
            set
            {
                if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.PostProcessorForAnim == false)
                    return; // 过场动画的后效总开关

                if (value)
                {
                }
                else
                {
                    if (depthOfField != null)
                        depthOfField.enabled = false;
                }
            }
            // Caches the found component so ApplyCameraEffectCurveProperty and
            // FillCameraEffectProperty can use it.
            get
            {
                if (this.depthOfField == null)
                    this.depthOfField = this.mainCamera.GetComponent<DepthOfFieldScatter>();

                return this.depthOfField != null && this.depthOfField.enabled;
            }
        }
        private bool ColorCorrectionEnabled
        {
            set
            {
                // As with radial blur, a disabled switch stops both enabling and disabling.
                if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.PostProcessorForAnim == false)
                    return; // 过场动画的后效总开关

                if (value)
                {
                    if (colorCorrection == null)
                    {
                        colorCorrection = mainCamera.gameObject.AddComponent<ColorCorrectionCurves>();

                        colorCorrection.colorCorrectionCurvesShader =
                            ShaderManager.Find("Hidden/ColorCorrectionCurves", true);
                        colorCorrection.colorCorrectionSelectiveShader = ShaderManager.Find(
                            "Hidden/ColorCorrectionSelective", true);
                        colorCorrection.simpleColorCorrectionCurvesShader =
                            ShaderManager.Find("Hidden/ColorCorrectionCurvesSimple", true);

                        // Keys (0,0) and (1,1) with tangents of 1 give the straight line y = x.
                        // With saturation 1, enabling alone leaves colors unchanged until curves
                        // are applied.
                        var linearKeyframeOrigin = new UnityEngine.Keyframe(0, 0, 1, 1);
                        var linearKeyframeEnd = new UnityEngine.Keyframe(1, 1, 1, 1);

                        colorCorrection.saturation = 1;

                        colorCorrection.redChannel = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);
                        colorCorrection.greenChannel = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);
                        colorCorrection.blueChannel = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);

                        colorCorrection.zCurve = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);

                        colorCorrection.depthRedChannel = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);
                        colorCorrection.depthGreenChannel = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);
                        colorCorrection.depthBlueChannel = new UnityEngine.AnimationCurve(linearKeyframeOrigin, linearKeyframeEnd);
                    }
                    colorCorrection.enabled = true;
                }
                else
                {
                    if (colorCorrection != null)
                        colorCorrection.enabled = false;
                }
            }
            get
            {
                if (this.colorCorrection == null)
                    this.colorCorrection = this.mainCamera.GetComponent<ColorCorrectionCurves>();

                return this.colorCorrection != null && this.colorCorrection.enabled;
            }
        }
        #endregion

        #region 摄像机状态切换
        /// <summary>
        /// Acts only while the storyboard is running. A hide collects light-wall gadgets from the
        /// stage template and hides them. A show re-shows the recorded ones.
        /// </summary>
        private void SetLightWallsVisible(bool visible)
        {
            if (storyBoard == null || !storyBoard.IsInRuntime)
                return;

            // 非过场动画状态，需要隐藏光墙
            if (!visible)
            {
                var stageUnit = storyBoard.Context.GetResourceOfType(AnimUnitType.AnimUnitStage) as AnimStage;
                if (stageUnit == null)
                    return;

                var stageMeta = Config.Get<StageTemplate>(stageUnit.ID, true);
                if (stageMeta != null)
                {
                    // 创建临时表，用于过场动画结束后显示光墙
                    hiddenGadgets = new List<Client.StageUnits.Gadget>();

                    foreach (var u in stageMeta.gadgets)
                    {
                        var gadgetMeta = u.GetTemplate<GadgetTemplate>();
                        // A gadget counts as a light wall only when its template's asset bundle
                        // name contains "lightwall".
                        if (gadgetMeta == null || gadgetMeta.present.AssetsBundle.Contains("lightwall") == false)
                            continue;

                        var gadget = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeGadget, u.id) as Client.StageUnits.Gadget;
                        // Only gadgets that are visible and in state 0 are recorded, so walls
                        // hidden for other reasons are not shown again later.
                        if (gadget != null && gadget.Visible && gadget.CurrentStateId == 0)
                        {
                            hiddenGadgets.Add(gadget);
                        }
                    }

                    foreach (var gadget in hiddenGadgets)
                    {
                        gadget.Visible = false;
                    }
                }
            }
            else
            {
                // The list is not cleared after showing; a gadget whose state changed from 0 in
                // the meantime stays hidden.
                if (hiddenGadgets != null)
                {
                    foreach (var gadget in hiddenGadgets)
                    {
                        if (gadget.CurrentStateId == 0)
                            gadget.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any custom camera event on the storyboard's camera unit is
        /// DarkenScene, and false when the context or event list is missing.
        /// </summary>
        private bool HasDarkenSceneEvent(StoryBoard storyBoard)
        {
            if (storyBoard != null && storyBoard.Context != null)
            {
                var animUnit = storyBoard.Context.FindUnitWithType(AnimUnitType.AnimUnitCamera);
                if (animUnit != null && animUnit.events != null)
                {
                    for (int i = 0; i < animUnit.events.Length; ++i)
                    {
                        var evt = animUnit.events[i] as Anim.Config.TimelineCameraEvent;
                        if (evt != null && evt.evt == Anim.Config.AnimCameraEventType.CameraEventCustom
                            && evt.param is Anim.Config.CustomCameraParam
                            && (evt.param as Anim.Config.CustomCameraParam).customEvt == Anim.Config.AnimCameraCustomEventType.DarkenScene)
                            return true;
                    }
                }
            }

            return false;
        }

        private void CreateSceneCamera(Camera existCamera)
        {
            // Returning here makes repeated DarkenScene events reuse the first scene camera.
            if (this.sceneCamera != null)
                return; // 已创建

            if (existCamera != null)
                this.sceneCamera = existCamera;
            else
            {
                var sceneObj = new GameObject("scene_camera");
                sceneObj.transform.SetParent(this.mainCamera.transform, false);
                this.sceneCamera = sceneObj.AddComponent<Camera>();
            }

            InitCamera(this.sceneCamera);
            // Depth 2 draws before the main camera's depth 3, so the scene camera produces the
            // background layer.
            this.sceneCamera.depth = 2;
            this.sceneCamera.backgroundColor = this.mainCamera.backgroundColor;
            // This mask is the complement of the main camera's darkening mask: the scene camera
            // draws everything except stage units and GFX, and the main camera draws only those.
            this.sceneCamera.cullingMask = ~(LayerConstants.StageUnitLayerMask | LayerConstants.GFXLayerMask);
            this.sceneCamera.fieldOfView = this.mainCamera.fieldOfView;
            // A near plane of 0.01 keeps the dark block, placed 0.02 in front, from being clipped.
            this.sceneCamera.nearClipPlane = 0.01f;
            this.darkBlock = this.sceneCamera.GetComponentInChildren<MeshRenderer>();
            if (this.darkBlock == null)
            {
                // The block is loaded asynchronously, so darkBlock stays null until the callback
                // runs and darkening may briefly lack it.
                Singleton<ResourceManAsync>.Instance.MarkLoadMainAndDependent(SmartCamera.UI_BLACK);

                Singleton<ResourceManAsync>.Instance.UnloadUnusedAndLoadParallel(() =>
                {
                    var darkBlock = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(SmartCamera.UI_BLACK);
                    if (darkBlock != null)
                    {
                        // The block is parented under the scene camera and set to the scene layer,
                        // which the scene camera's mask does not exclude.
                        darkBlock.transform.SetParent(this.sceneCamera.transform, false);
                        darkBlock.transform.localRotation = Quaternion.identity;
                        this.darkBlock = darkBlock.GetComponentInChildren<MeshRenderer>();
                        this.darkBlock.gameObject.layer = LayerConstants.SceneLayer;

                        var trans = this.darkBlock.transform;
                        trans.localScale = new Vector3(0.2f, 0.1f, 0);
                        trans.localPosition = new Vector3(0, 0, 0.02f);
                    }

                    // The load mark is released once the clone exists.
                    Singleton<ResourceManAsync>.Instance.MarkUnloadMainAndDependent(SmartCamera.UI_BLACK);
                });
            }
        }

        /// <summary>
        /// Enabling saves the main camera's mask and limits it to stage units and GFX; disabling
        /// writes the saved mask back.
        /// </summary>
        private void SetSceneCameraEnable(bool enable)
        {
            if (this.sceneCamera != null)
                this.sceneCamera.enabled = enable;
            // A Depth clear lets the main camera draw its layers over the scene camera's darkened
            // image instead of wiping it.
            this.mainCamera.clearFlags = enable ? CameraClearFlags.Depth : CameraClearFlags.SolidColor;
            if (enable)
            {
                // Each enable overwrites the saved mask. Two enables in a row save the darkening
                // mask itself, so the next disable restores stage units and GFX only, not the
                // original mask.
                originCameraMask = this.mainCamera.cullingMask;
                this.mainCamera.cullingMask = LayerConstants.StageUnitLayerMask | LayerConstants.GFXLayerMask;
            }
            else
            {
                this.mainCamera.cullingMask = originCameraMask;
            }
            // If the asynchronous load has not finished, there is no block to toggle yet.
            if (this.darkBlock != null)
                this.darkBlock.enabled = enable;
        }
        #endregion
    }
}
