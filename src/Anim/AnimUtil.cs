using System;
using UnityEngine;
using Anim.Config;
using Vector2 = UnityEngine.Vector2;

namespace Anim
{
    /// <summary>
    /// Screen and letterbox helpers shared by the animation runtime. A cut scene is framed for a
    /// picture ScreenRatio wide per unit of height; on a narrower screen that picture is letterboxed.
    /// </summary>
    public static class AnimUtil
    {
        public static Vector2 ScreenSize
        {
            get { return new Vector2(Screen.width, Screen.height); }
        }

        public static float ScreenRatio
        {
            get { return AnimManager.Instance.API != null ? AnimManager.Instance.API.ScreenRatio : ScreenSize.x / ScreenSize.y; }
        }

        /// <summary>
        /// Share of the screen height the letterboxed picture takes on a screen of this size.
        /// </summary>
        private static float VerticalRate(Vector2 screenSize)
        {
            if (screenSize.x <= 0 || screenSize.y <= 0)
                return 1f;
            return Mathf.Min(1f, screenSize.x / ScreenRatio / screenSize.y);
        }

        public static float FovFullToLetterBox(float fov, Vector2 screenSize)
        {
            float rate = VerticalRate(screenSize);
            return 2f * Mathf.Atan(Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad) * rate) * Mathf.Rad2Deg;
        }

        public static float FovLetterBoxToFull(float fov, out float verticalRate)
        {
            verticalRate = VerticalRate(ScreenSize);
            return 2f * Mathf.Atan(Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad) / verticalRate) * Mathf.Rad2Deg;
        }

        /// <summary>
        /// Post-effect curves are numbered from CurveRadialBlur up to CurveCustom.
        /// </summary>
        public static bool IsCameraEffectCurve(CurveType curveType)
        {
            return curveType >= CurveType.CurveRadialBlur && curveType < CurveType.CurveCustom;
        }

        /// <summary>
        /// Units that only carry timeline events and load no resource; the story board fires them.
        /// </summary>
        public static bool IsEventUnit(AnimUnitType type)
        {
            return type == AnimUnitType.AnimUnitUI || type == AnimUnitType.AnimUnitPlayControl
                || type == AnimUnitType.AnimUnitGlobalControl || type == AnimUnitType.AnimUnitMovie;
        }

        public static string LightTypeName(LightType lightType)
        {
            return lightType.ToString();
        }
    }
}
