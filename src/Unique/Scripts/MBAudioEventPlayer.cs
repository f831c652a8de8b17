/*
 * Posts the audio event named by eventName once per enable, bound to this game object. The post
 * waits for the first Update after enabling, and disabling before that Update drops it; a null or
 * empty name posts nothing.
 */
using UnityEngine;

using CALTAVIA;
using CALTAVIA.Unity;
using CALTAVIA.Game;
using Client;

using Unique.Scripts.GFX;

using Audio = Unique.Audio;

namespace Unique.Scripts
{
    internal class MBAudioEventPlayer : MonoBehaviour
    {
        public string eventName;

        private bool _needPostEvent = false;

        void OnEnable()
        {
            _needPostEvent = true;
        }

        void OnDisable()
        {
            _needPostEvent = false;
        }

        void Update()
        {
            if (_needPostEvent)
            {
                _needPostEvent = false;
                if (!eventName.IsNullOrEmpty())
                    Audio.AudioEngine.PostEvent(eventName, gameObject);
            }
        }
    }
}
