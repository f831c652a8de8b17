/*
 * Scales the render resolution on mobile devices below the native screen size. EarlyInit records
 * the screen size and turns a portrait size into landscape, and AdjustResolution later multiplies
 * that landscape size by the factor DeviceClassifier supplies. The factor in use is kept so that
 * RealDpi and GetCurrentScreenScaleFactor reflect it. EarlyInit must run before any scaling,
 * because until then the base size is zero.
 */
using UnityEngine;

namespace CALTAVIA.Unity{
    static public class ResolutionAdjuster {
        static float screenScaleFactor = 1;
        static int screenWidth;
        static int screenHeight;
        static float originalDpi = 0;
        static int deviceScreenWidth;
        static int deviceScreenHeight;

        static public float RealDpi{
            get {
                // Screen.dpi is cached on first read and the scaled value is derived from it; for
                // example, 400 dpi at factor 0.75 gives 300. If Screen.dpi reads 0, it is read
                // again on the next call.
                if (originalDpi==0)
                    originalDpi = Screen.dpi;
                return originalDpi * screenScaleFactor;
            }
        }

        static public int OrgScreenWidth {
            get { return deviceScreenWidth; }
        }

        static public int OrgScreenHeight {
            get { return deviceScreenHeight; }
        }

        /// <summary>
        /// This method must be called as early as possible.
        /// </summary>
        static public void EarlyInit() {
            screenWidth = Screen.width;
            screenHeight = Screen.height;

            deviceScreenWidth = Screen.width;
            deviceScreenHeight = Screen.height;
            // The device fields keep the raw size while screenWidth and screenHeight take the
            // swapped one; for example, 1080x1920 becomes a 1920x1080 request and base size.
            if (screenHeight > screenWidth) {
                LogMan.Info("Find upside down resolution. Screen.width:{0}, Screen.height:{1}. Device model:{2}",
                    screenWidth, screenHeight, PlatformInfo.deviceModel);
                Screen.SetResolution(screenHeight, screenWidth, Screen.fullScreen);

                // flip
                var tmp = screenWidth;
                screenWidth = screenHeight;
                screenHeight = tmp;
            }
        }

        static public bool ShouldScaleScreenResolution() {
            float scaleFactor;
            return DeviceClassifier.ShouldScaleScreenResolution(out scaleFactor);
        }

        static public float CalcScreenScaleFactor() {
            float scaleFactor;
            if (DeviceClassifier.ShouldScaleScreenResolution(out scaleFactor))
                return scaleFactor;
            else
                return 1f;
        }

        static public void AdjustResolution() {
            if (ShouldScaleScreenResolution()) {
                // The factor is stored here too, so on non-mobile platforms it changes even though
                // the overload returns without resizing.
                screenScaleFactor = CalcScreenScaleFactor();
                AdjustResolution(screenScaleFactor);
            }

            DeviceQuality deviceQuality = Os.DeviceQuality;

            LogMan.LogWithLevel(LogMan.Tag.Log,
                "DeviceQuality:{0}",
                true,
                deviceQuality);
        }

        static public void AdjustResolution(float f) {
            if (!PlatformInfo.IsMobile)
                return;

            screenScaleFactor = f;
            // The int cast truncates: 1920x1080 at 0.75 gives 1440x810, and a width of 1366 at
            // 0.75 gives 1024.
            var w = (int)(screenWidth * f);
            var h = (int)(screenHeight * f);
            Screen.SetResolution(w, h, Screen.fullScreen);

            LogMan.Verbose("ResolutionAdjuster.AdjustResolution,factor:{0}, scaled to:{1}, {2}", f, w, h);
        }

        static public Vector2 GetCurrentResolution() {
            // this maybe different because of render texture usage
            return new Vector2((float) Screen.width, (float) Screen.height);
        }

        static public float GetCurrentScreenScaleFactor() {
            return screenScaleFactor;
        }
    }
}
