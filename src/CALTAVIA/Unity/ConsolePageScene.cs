/*
 * Renders a debug page showing the external folder, platform, PSS memory and display figures. Its
 * controls change render scale, device quality, UI screen padding, notch simulation, the camera
 * far plane and the game locale. Edited values sit in private fields so they survive the per-frame
 * IMGUI rebuild. Buttons either flip a debug flag or call ResolutionAdjuster, Os, UIMan,
 * SmartCamera or LangSelector. The city and UI sections are drawn only while their manager
 * instances are non-null.
 */
using CALTAVIA.Game;
using Unique.Cameras;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ConsolePageScene : ConsolePage
    {
        /// <summary>
        /// This flag is set on the first DrawResolution call, after screenScaleFactor is seeded
        /// from the real factor. Later frames then keep the user's edits instead of reseeding.
        /// </summary>
        private bool initRealScreenFactor;
        /// <summary>
        /// The far-plane distance last read from SmartCamera; it is refreshed every frame before
        /// being offered for editing.
        /// </summary>
        private float far = 0;
        private float screenScaleFactor = 1;
        /// <summary>
        /// The locale code typed into the text box, passed to ChangeGameLocale when the button is
        /// pressed.
        /// </summary>
        private string lang = "zhcn";
        public ConsolePageScene() : base ("scene")
        {

        }

        public override void OnGUI()
        {
            GUILayout.Label(string.Format("external = {0}", AppConfig.path_context.external_folder));

            using (new GUILayout.HorizontalScope()) 
            {
                GUILayout.Label(string.Format("platform = {0}",PlatformInfo.Platform));
                GUILayout.Label(string.Format("isSimulator = {0}",PlatformInfo.IsSimulator));
            }

            if (MemoryInfo.Implemented)
            {
                // The cached PSS sample is refreshed before it is read. The label divides the
                // kilobyte figure by 1024, so 524288 is shown as 512.0M.
                MemoryInfo.CachePssOnIntervalUpdate();
                GUILayout.BeginVertical("box");
                GUILayout.Label(string.Format("pss {0:F1}M", MemoryInfo.GetCachedPssKb() / 1024.0f));
                GUILayout.EndVertical();
            }

            this.DrawResolution ();

            if (Bean<CityMan>.Instance != null) 
            {
                using (new GUILayout.HorizontalScope ()) 
                {
                    // A leading * on a label means that flag is currently on; clicking the button
                    // inverts it.
                    if (GUILayout.Button ((Bean<CityMan>.Instance.Debug_Limit_Player_Count?"*":"")+"限制玩家数量")) 
                    {
                        Bean<CityMan>.Instance.Debug_Limit_Player_Count = ! Bean<CityMan>.Instance.Debug_Limit_Player_Count;
                    }
                    if (GUILayout.Button((Bean<CityMan>.Instance.Check_Protocol?"*":"")+"检查协议")) {
                        Bean<CityMan>.Instance.Check_Protocol = ! Bean<CityMan>.Instance.Check_Protocol;
                    }
                    if (GUILayout.Button("切换语言")) {
                        CALTAVIA.Game.LangSelector.Instance.ChangeGameLocale(lang);
                    }
                    lang = GUILayout.TextField(lang);
                }
            }
        }

        /// <summary>
        /// Maps QualitySettings.masterTextureLimit, the number of top mip levels dropped from
        /// textures, to a word: 0 Full, 1 Half, 2 Quarter, 3 Eighth, anything else Unknown.
        /// </summary>
        private string GetTextureSize()
        {
            if (QualitySettings.masterTextureLimit == 0)
                return "Full";
            else if (QualitySettings.masterTextureLimit == 1)
                return "Half";
            else if (QualitySettings.masterTextureLimit == 2)
                return "Quarter";
            else if (QualitySettings.masterTextureLimit == 3)
                return "Eighth";
            return "Unknown";
        }

        /// <summary>
        /// Draws the resolution and quality block. The scale factor typed into the field is only
        /// stored; it takes effect when Revert, Adjust or a preset button calls AdjustResolution.
        /// </summary>
        private void DrawResolution()
        {
            if (!initRealScreenFactor)
            {
                initRealScreenFactor = true;
                screenScaleFactor = ResolutionAdjuster.GetCurrentScreenScaleFactor();
            }

            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.VerticalScope())
                {
                    GUILayout.Label(string.Format("分辨率:{0},屏幕缩放:{1},DPI:{2}", ResolutionAdjuster.GetCurrentResolution(), ResolutionAdjuster.GetCurrentScreenScaleFactor(), Screen.dpi));
                    GUILayout.Label(string.Format("贴图质量:{0},像素光数量:{1}", GetTextureSize(), QualitySettings.pixelLightCount));
                    // The scale is clamped every frame, so a typed 1.5 becomes 1 and 0.1 becomes
                    // 0.25 before any Adjust click.
                    screenScaleFactor = Mathf.Clamp(FloatField("ScreenScaleFactor:", screenScaleFactor), 0.25f, 1);
                    this.DrawBtnGrids(
                        new Cmd("Revert", () => 
                        {
                            screenScaleFactor = 1;
                            ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                        })
                        , new Cmd("Adjust", () => ResolutionAdjuster.AdjustResolution(screenScaleFactor))
                        );
                    using (new GUILayout.HorizontalScope())
                    {
                        GUILayout.Label("设备品质");
                        this.DrawBtnGrids(
                            new Cmd("恢复默认", () =>
                            {
                                Os.SetDeviceQualityToDefault();
                            }),
                        new Cmd((Os.DeviceQuality == DeviceQuality.High ? "*" : string.Empty) + DeviceQuality.High, () =>
                        {
                            Os.SetDeviceQuality(DeviceQuality.High);
                        }),
                        new Cmd((Os.DeviceQuality == DeviceQuality.Medium ? "*" : string.Empty) + DeviceQuality.Medium, () =>
                        {
                            Os.SetDeviceQuality(DeviceQuality.Medium);
                        }),
                        new Cmd((Os.DeviceQuality == DeviceQuality.Low ? "*" : string.Empty) + DeviceQuality.Low, () =>
                        {
                            Os.SetDeviceQuality(DeviceQuality.Low);
                        })
                        );
                    }
                    if (Bean<UIMan>.Instance != null)
                    {
                        using (new GUILayout.HorizontalScope())
                        {
                            GUILayout.Label("UIRoot Screen Padding");
                            // Writes directly into the UI root's screenPadding every frame, so
                            // edits take effect live without any button.
                            Bean<UIMan>.Instance.GetRoot().Root.screenPadding.x = this.FloatField("left+right", Bean<UIMan>.Instance.GetRoot().Root.screenPadding.x);
                            Bean<UIMan>.Instance.GetRoot().Root.screenPadding.y = this.FloatField("top+bottom", Bean<UIMan>.Instance.GetRoot().Root.screenPadding.y);
                        }

                        using (new GUILayout.HorizontalScope())
                        {
                            GUILayout.Label("iPhoneX 模拟");
                            bool left, right, rounded;
                            // All three flags are read first. When one toggle changes, the setter
                            // gets that flag inverted and the other two unchanged, so each toggle
                            // flips exactly one overlay piece.
                            Bean<UIMan>.Instance.GetIPhoneXSimulatorVisible(out left, out right, out rounded);
                            var newLeft = this.ToggleField("头帘左", left);
                            if (newLeft != left)
                                Bean<UIMan>.Instance.SetIPhoneXSimulatorVisible(!left, right, rounded);
                            var newRight = this.ToggleField("头帘右", right);
                            if (newRight != right)
                                Bean<UIMan>.Instance.SetIPhoneXSimulatorVisible(left, !right, rounded);
                            var newRouned = this.ToggleField("圆角", rounded);
                            if (newRouned != rounded)
                                Bean<UIMan>.Instance.SetIPhoneXSimulatorVisible(left, right, !rounded);
                        }
                    }
                }
                // Each preset stores its factor and applies it at once; every preset lies inside
                // the 0.25 to 1 clamp. "UI" instead toggles App.Instance.adjustResolutionOn.
                this.DrawBtnGrids(
                    new Cmd("X0.3", () =>
                    {
                        screenScaleFactor = 0.3f;
                        ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                    })
                    ,
                    new Cmd("X0.4", () =>
                    {
                        screenScaleFactor = 0.4f;
                        ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                    })
                    , new Cmd("X0.5", () =>
                    {
                        screenScaleFactor = 0.5f;
                        ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                    })
                    , new Cmd("X0.6", () =>
                    {
                        screenScaleFactor = 0.6f;
                        ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                    })
                    , new Cmd("X0.7",
                        () =>
                        {
                            screenScaleFactor = 0.7f;
                            ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                        })
                    , new Cmd("X0.8", () =>
                    {
                        screenScaleFactor = 0.8f;
                        ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                    })
                    , new Cmd("X0.9", () =>
                    {
                        screenScaleFactor = 0.9f;
                        ResolutionAdjuster.AdjustResolution(screenScaleFactor);
                    })
                    , new Cmd("UI", () => App.Instance.adjustResolutionOn = !App.Instance.adjustResolutionOn)
                    );

                // The far plane is re-read every frame so changes made elsewhere show up. SetFar,
                // with 0 as its second argument, runs only when the typed value differs from the
                // one read.
                far = SmartCamera.Instance.GetFar();
                float newFar = FloatField("Far", far);
                if (newFar != far)
                {
                    far = newFar;
                    SmartCamera.Instance.SetFar(far, 0f);
                }
            } 
        }
    }
}
