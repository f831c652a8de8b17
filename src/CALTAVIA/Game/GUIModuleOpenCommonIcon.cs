/*
 * Drives one pooled module icon through its life: SetData places and shows it and starts an idle
 * countdown. LateTick counts that down and calls FlyImmediately just before it ends, which starts
 * a TweenPosition to endPos over animDuration. When the tween finishes, or when HideImmediately
 * cuts a running tween short, OnFinished hides the object and sets IsDead, which the owning panel
 * checks to recycle it.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIModuleOpenCommonIcon : GUIView
    {
        public UISprite spriteModule;
        public UILabel labelModuleName;

        private TweenPosition tweenPos;
        private float idleDuration = float.MaxValue;
        private float animDuration = float.MaxValue;
        private Vector3 endPos = Vector3.zero;
        private bool isIdel = false;

        public bool IsDead { get; set; }

        public void SetData(string iconPath, string localeName, Vector3 startPos, Vector3 endPos, float idleDuration, float animDuration)
        {
            this.idleDuration = idleDuration;
            this.animDuration = animDuration;
            this.endPos = endPos;
            CacheTransform.position = startPos;
            CacheGameObject.SetActiveEx(true);
            if (!string.IsNullOrEmpty(iconPath))
                spriteModule.SetSpriteEx(iconPath);
            labelModuleName.SetTextEx(Locale.L(localeName));
            if (null != tweenPos)
            {
                tweenPos = null;
                // A pooled object can still carry the tween from its last use. It is removed at
                // once rather than at frame end, so a later Begin creates a fresh tween.
                DestroyImmediate(GetComponent<TweenPosition>());
            }
            isIdel = true;
            IsDead = false;
        }

        public void FlyImmediately()
        {
            isIdel = false;
            // The null check keeps a second call, whether from a tap or from the countdown, from
            // restarting the flight.
            if (null == tweenPos)
            {
                tweenPos = TweenPosition.Begin(CacheGameObject, animDuration, endPos, true);
                tweenPos.AddOnFinished(OnFinished);
            }
        }

        public void LateTick(float deltaTime)
        {
            if (!isIdel)
                return;

            idleDuration -= deltaTime;
            if (idleDuration < 0.1f)
            {
                FlyImmediately();
            }
        }

        public void HideImmediately()
        {
            // An icon still idle has no tween, so this leaves it visible and not dead.
            if (null != tweenPos)
            {
                tweenPos = null;
                Destroy(GetComponent<TweenPosition>());
                OnFinished();
            }
        }

        private void OnFinished()
        {
            CacheGameObject.SetActiveEx(false);
            IsDead = true;
        }
    }

}
