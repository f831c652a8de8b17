/*
 * Captures the screen into a texture when the window is shown and plays a queue of effects on it
 * through the material of uiTex. Cmd carries two callbacks and an ordered effect list. OnShow
 * starts a coroutine that reads the finished frame into a texture and sets it on the material,
 * then the next late update fires OnScreenShot once. _OnLateUpdate takes effects off the list one
 * at a time, times them with a shared counter and calls OnEffectFinished once nothing remains;
 * OnHide frees the texture and resets the material parameters.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIScreenShot : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public enum Effect
            {
                None,
                Broken,
                Filled,
                Wait,
                Tint,
                Lum
            }

            public Action OnScreenShot;
            public Action OnEffectFinished;
            public List<Effect> effects = new List<Effect>();


            /// <summary>
            /// The array is copied into effects in order; null leaves the list empty.
            /// </summary>
            public Cmd(Action onShot, Action onEffect, Effect[] effect = null) : base(CmdID.CmdScreenShot)
            {
                OnScreenShot = onShot;
                OnEffectFinished = onEffect;

                if (effect != null)
                {
                    effects.AddRange(effect);
                }
            }
        }

        public UITexture uiTex;
        /// <summary>
        /// Tint colour the Tint effect writes to the material's _TintColor.
        /// </summary>
        public Color defaultTintColor = new Color(0.5f, 0.345f, 0.11f, 1);
        private Texture2D tex;
        /// <summary>
        /// Durations in seconds that SetTimer gives to Wait, Broken and Filled.
        /// </summary>
        public float stayTime = 0.5f;
        public float brokenTime = 0.5f;
        public float fillTime = 1;

        private Unique.Counter timer = new Unique.Counter(0.0f);
        /// <summary>
        /// Set by the coroutine once the capture is on the material, cleared after OnScreenShot
        /// fires.
        /// </summary>
        private bool onShot = false;
        /// <summary>
        /// Effect being played; None means idle and ready to take the next effect.
        /// </summary>
        private Cmd.Effect current = Cmd.Effect.None;

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnShow()
        {
            base.OnShow();

            onShot = false;
            StartCoroutine(ScreenShot());
        }

        protected override void OnHide()
        {
            GameObjectUtil.Destroy(tex);
            uiTex.fillAmount = 1;
            uiTex.material.SetFloat("_Progress", 0);
            uiTex.material.SetFloat("_Lum", 0);
            uiTex.material.SetColor("_TintColor", Color.white);
        }

        protected override void OnRefresh()
        {
        }

        protected override void _OnLateUpdate()
        {
            var cmd = GetCmd<Cmd>();

            if (onShot)
            {
                if (cmd.OnScreenShot != null)
                {
                    cmd.OnScreenShot();
                }

                onShot = false;
            }


            // An exceeded timer ends the current effect.
            if (timer.IsExceed())
            {
                current = Cmd.Effect.None;
            }

            // Effects are taken from the front, so they play in the order given to Cmd; the list
            // is emptied as they play.
            if (current == Cmd.Effect.None)
            {
                if (cmd.effects.Count > 0)
                {
                    current = cmd.effects[0];
                    cmd.effects.RemoveAt(0);
                    SetTimer();
                }
                else
                {
                    // Fires on every late update in which no effect is playing and the list is
                    // empty.
                    if (cmd.OnEffectFinished != null) cmd.OnEffectFinished();
                }
            }

            timer.Increase(Time.deltaTime);

            // Excludes None, the first enum member. Wait has no branch and only holds for
            // stayTime.
            if (current > 0)
            {
                if (current == Cmd.Effect.Filled)
                {
                    // Filled shrinks the texture's fill as the timer runs over fillTime.
                    uiTex.fillAmount = timer.RemainNormalized;
                }
                else if (current == Cmd.Effect.Broken)
                {
                    // Broken, Tint and Lum write one material value, then exceed the timer so the
                    // next effect starts on the following late update.
                    uiTex.material.SetFloat("_Progress", 1);
                    uiTex.SetActiveEx(false);
                    uiTex.SetActiveEx(true);
                    timer.Exceed();
                }
                else if (current == Cmd.Effect.Tint)
                {
                    uiTex.material.SetColor("_TintColor", defaultTintColor);
                    timer.Exceed();
                }
                else if (current == Cmd.Effect.Lum)
                {
                    uiTex.material.SetFloat("_Lum", 0.5f);
                    uiTex.SetActiveEx(false);
                    uiTex.SetActiveEx(true);
                    timer.Exceed();
                }
            }
        }

        /// <summary>
        /// Waiting for the end of the frame lets ReadPixels copy the fully rendered screen; Apply
        /// uploads the pixels before the texture is set on the material.
        /// </summary>
        private IEnumerator ScreenShot()
        {
            yield return new WaitForEndOfFrame();
            tex = new Texture2D(Screen.width, Screen.height);
            tex.name = "ScreenShot";
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();
            uiTex.material.SetTexture("_MainTex", tex);
            onShot = true;
        }


        /// <summary>
        /// Tint, Lum and None leave the timer's length unchanged.
        /// </summary>
        void SetTimer()
        {
            switch (current)
            {
                case Cmd.Effect.Broken:
                    timer.Redefine(brokenTime);
                    break;
                case Cmd.Effect.Filled:
                    timer.Redefine(fillTime);
                    break;
                case Cmd.Effect.Wait:
                    timer.Redefine(stayTime);
                    break;
            }
        }
    }
}
