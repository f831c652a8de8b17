/*
 * Plays a one-shot visual effect for a set time. Play activates the object and Update adds frame
 * time; once the timer reaches the length, the object is deactivated and the callback receives
 * this effect. The length comes from the longest particle system duration under the object or from
 * a caller-supplied value.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonStarEffect : CALTAVIA.Unity.GUIView
    {
        private float                   effectLength;

        #region Properties
        public float                    EffectLength { get { return effectLength;  } }
        #endregion

        private bool                    playing;
        private float                   timer;
        private Action<GUIEidolonStarEffect>                callback;

        #region External API
        public void FindEffectLength()
        {
            effectLength            = FindMaxDuration(transform);
        }
        
        public void SetCustomLength(float effectLength)
        {
            this.effectLength       = effectLength;
        }

        public void Play(Action<GUIEidolonStarEffect> callback)
        {
            this.callback           = callback;
            playing                 = true;
            timer                   = 0;
            gameObject.SetActive(true);
        }
        #endregion
        #region Mechanism
        private void Update()
        {
            if(!playing)
            {
                return;
            }
            
            timer              += Time.deltaTime;

            if(timer >= effectLength)
            {
                playing         = false;
                gameObject.SetActive(false);

                if(callback != null)
                {
                    callback(this);
                }
            }
        }

        /// <summary>
        /// Takes a depth-first maximum over this transform and all its children. A looping particle
        /// system returns float.MaxValue at once, which stops the search and means Update never
        /// ends the effect. Example: children lasting 1.5 and 2.0 seconds give 2.0; with no
        /// particle systems the result is 0, so the effect ends on its first Update.
        /// </summary>
        private float FindMaxDuration(Transform t)
        {
            float       duration    = 0;
            ParticleSystem ps       = t.GetComponent<ParticleSystem>();
            if(ps != null)
            {
                if(ps.loop)
                {
                    return float.MaxValue;
                }
                
                if(ps.duration > duration)
                {
                    duration        = ps.duration;
                }
            }

            Transform child         = null;
            
            int childCount          = t.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                child               = t.GetChild(i);
                duration            = Math.Max(duration, FindMaxDuration(child));
                if (duration == float.MaxValue)
                {
                    break;
                }
            }

            return duration;
        }
        
        #endregion
    }
}
