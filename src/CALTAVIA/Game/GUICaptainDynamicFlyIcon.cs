/*
 * Moves one pooled icon from a start to an end world position while shrinking it, then hides it
 * and floats a short text up from the end point. The owner calls SetIconFly, then calls LateTick
 * each frame, and removes the icon once IsDead is true.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICaptainDynamicFlyIcon : MonoBehaviour 
	{

        public GameObject root;
        public UIUnifiedIcon icon;
        public UILabel text;
        private GameObject go;

        public bool IsDead
        {
            get { return lifeTime <= 0; }
        }

        void SetLifeTime(float lifeTime_)
        {
			// A duration of 0 or less becomes float.MaxValue, so that icon never counts as dead.
			lifeTime = lifeTime_ > 0 ? lifeTime_ : float.MaxValue;
        }

        public void SetIconFly(Vector3 _startPos, Vector3 _endPos, float duration, ConfItem icon, string info)
        {
            tweenP = null;
            tweenS = null;
			SetLifeTime (duration);
            transform.position = _startPos;
            startPos = _startPos;
            endPos = _endPos;
            infoText = info;
            if (this.icon != null)
            {
                this.icon.Show(icon);
            }
        }

        private float lifeTime = float.MaxValue;

        /// <summary>
        /// The first tick after SetIconFly starts the tweens over the full lifetime. lifeTime is
        /// counted down only on later ticks, so IsDead turns true about one lifetime after the
        /// tweens start.
        /// </summary>
        public void LateTick(float deltaTime)
        {
            if (tweenP == null)
            {
                transform.position = startPos;
                tweenP = TweenPosition.Begin(gameObject, lifeTime, endPos, true);
                tweenP.SetOnFinished(OnTweenPositionFinished);
                // Scaling to 0.4 ends 0.02 seconds before the move, so the scale's finish handler
                // hides the icon and starts the text first.
                tweenS = TweenScale.Begin(gameObject, lifeTime - 0.02f, targetScale);
                tweenS.SetOnFinished(OnTweenScaleFinished);
            }
            else
            {
                lifeTime -= deltaTime;
            }
        }

        private void OnTweenPositionFinished()
        {
            transform.position = startPos;
        }

        private void OnTweenScaleFinished()
        {
            transform.localScale = Vector3.one;
            gameObject.SetActive(false);
            SetTextStart(infoText);
        }

        private void SetTextStart(string text)
        {
            // Unity's bool conversion is false when the label is missing or destroyed.
            if ((bool) this.text)
            {
                this.text.SetTextEx(text);
                // The text rises 0.1 above the end point over half a second and is cleared when
                // the tween finishes.
                TweenPosition tweenPosition = TweenPosition.Begin(this.text.gameObject, .5f, endPos, true);
                tweenPosition.from = endPos;
                tweenPosition.to = endPos + new Vector3(0, .1f);
                tweenPosition.value = endPos;
                tweenPosition.delay = 0f;
                tweenPosition.method = UITweener.Method.EaseOut;
                tweenPosition.SetOnFinished(HideText);
            }
        }

        void HideText()
        {
            text.SetTextEx(string.Empty);
        }

        private Vector3 startPos;
        private Vector3 endPos;
        private TweenPosition tweenP;
        private TweenScale tweenS;
        private Vector3 targetScale = new Vector3(.4f, .4f, .4f);
	    private string infoText;
    }
}
