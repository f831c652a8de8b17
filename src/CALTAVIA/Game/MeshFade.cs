/*
 * Fades a set of renderers in or out by writing a "_Visibility" float to the first material of
 * each, advanced frame by frame from Update. FadeIn and FadeOut only arm the fade state (start
 * value, end value, duration, elapsed time). Update then steps it until the elapsed time reaches
 * the duration, when IsFading drops back to false.
 */
using UnityEngine;
using Client;

namespace CALTAVIA.Game
{
    public class MeshFade : MonoBehaviour
    {
        [SerializeField]
        private Renderer[] rendererList = null;
        public bool IsFading {
            get; private set;
        }

        void Start()
        {
            IsFading = false;
        }

        private float from;
        private float to;
        private float totalTime;
        private float currentTime;

        public void FadeIn(float time)
        {
            // A running fade is never interrupted; this call is ignored until Update clears
            // IsFading.
            if(this.IsFading)
            {
                return;
            }
            this.IsFading = true;
            this.from = 0.0f;
            this.to = 1.0f;
            this.totalTime = time;
            this.currentTime = 0.0f;
        }

        public void FadeOut(float time)
        {
            if(this.IsFading)
            {
                return;
            }
            this.IsFading = true;
            this.from = 1.0f;
            this.to = 0.0f;
            this.totalTime = time;
            this.currentTime = 0.0f;
        }

        void Update()
        {
            // Checked before dividing, so a zero duration ends the fade on the next frame without
            // applying any value.
            if(this.currentTime >= this.totalTime)
            {
                this.IsFading = false;
            } 
            else
            {
                this.currentTime += Time.deltaTime;
                if(this.currentTime > this.totalTime)
                {
                    this.currentTime = this.totalTime;
                }
                float p = this.currentTime / this.totalTime;
                // Quadratic ease: halfway through (p = 0.5) a fade in gives 0.25 and a fade out
                // gives 0.75.
                float visible = (this.to - this.from) * p * p + this.from;
                this._SetVisible(visible);
            }
        }

        public void SetVisible(float visible)
        {
            if(this.IsFading)
            {
                return;
            }
            this._SetVisible(visible);
        }

        private void _SetVisible(float visible)
        {
            for(int i = 0; i < this.rendererList.Length; ++i)
            {
                this.rendererList[i].materials[0].SetFloat("_Visibility", visible);
            }
        }
    }
}
