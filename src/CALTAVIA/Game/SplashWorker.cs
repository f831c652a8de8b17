/*
 * Drives a splash texture. The constructor makes it fully transparent, and each Update raises its
 * alpha toward 1. Open either shows it at once or, with delay, disables the camera, hides the
 * splash and lets Update show it on the third Update after that. Close hides it, unloads its
 * texture, drops both references and then runs the optional callback.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class SplashWorker
    {
        public Camera   Camera;
        public UITexture  Splash;

        private const int   _waitFrame = 3;
        private int         _count;

        private bool        _splashEnabled;
        private bool        _beginOpenSplash;

        private bool        _isDelay;
        private bool        _haveShown;
        private Action      onClose;
        public SplashWorker(Camera cam, UITexture tex, Action onClose = null)
        {
            Camera = cam;
            Splash = tex;
            Splash.alpha = 0f;
            this.onClose = onClose;
        }
        public void Update()
        {

            // The fade-in runs on every Update whatever the open state: alpha grows by
            // deltaTime/2, so it goes from 0 to 1 in about two seconds.
            float w = Splash.alpha + Time.deltaTime / 2f;
            Splash.alpha = w > 1f ? 1f : w;

            if (!_isDelay)
                  return;

            if(_beginOpenSplash && !_splashEnabled)
            {
                // _count rises only while a delayed open is pending. On the third such Update the
                // splash is shown at full alpha, and _haveShown stops this from happening again.
                if (++_count == _waitFrame && !_haveShown)
                {
                    _splashEnabled = true;
                    Splash.SetActiveEx(true);
                    Splash.alpha = 1f;
                    _haveShown = true;
                    
                }
            }
        }

        /// <summary>
        /// 打开Slpash面板, delay参数表示是否延迟一帧打开, 主要用于寻找场景面板
        /// </summary>
        /// <param name="delay"></param>
        public void Open(bool delay)
        {
            _isDelay = delay;

            if (delay)
            {
                _beginOpenSplash = true;
                
                Camera.enabled = false;
                Splash.SetActiveEx(false);

            }
            else
            {
                Splash.SetActiveEx(true);
            }
        }

        public void Close()
        {
            _beginOpenSplash = false;
            
            Splash.SetActiveEx(false);
            
             
            // The texture is unloaded before Splash is cleared, because the reference is needed to
            // reach mainTexture.
            Resources.UnloadAsset(Splash.mainTexture);
            Splash = null;
            Camera = null;

            if (onClose != null) onClose();
        }
    }
}
