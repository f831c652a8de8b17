/*
 * Plays and stops a group of child particle systems, plus an optional Animation, as one effect.
 * Init runs lazily once, collects every child ParticleSystem including inactive ones, and sets
 * each particle system's playOnAwake to PlayOnAwake. With ActiveAsPlay, Play and Stop only
 * activate or deactivate the object. When Duration is nonzero, Update counts playing time and
 * calls Stop once Duration is exceeded.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIParticleController : CALTAVIA.Unity.GUIView
    {
        public float Duration;

        public bool PlayOnAwake;

        public bool ActiveAsPlay;//无旋转粒子特效切换方法：通过激活和失活；有旋转粒子特效切换方法：通过播放和停止。

        private readonly List<ParticleSystem> particles = new List<ParticleSystem>();

        public bool IsPlaying
        {
            get
            {
                return isPlaying;
            }
        }

        private bool isInit;
        private bool isPlaying;
        private float elapsedTime;
        private Animation anim;

        /// <summary>
        /// The isInit flag lets Play, Stop and Awake all call this freely, because it collects the
        /// particles only once.
        /// </summary>
        private void Init()
        {
            if (isInit)
                return;
            isInit = true;
            anim = GetComponent<Animation>();
            particles.Clear();
            GetComponentsInChildren(true, particles);
            SetPlayOnAwake(PlayOnAwake);
        }

        private void Awake()
        {
            Init();
            if (PlayOnAwake)
                isPlaying = true;
            else if (!isPlaying)
                Stop();
        }

        private void Update()
        {
            if (!isPlaying)
                return;

            // A Duration of 0 means the effect plays until Stop is called.
            if (!Mathf.Approximately(Duration, 0))
            {
                elapsedTime += Time.deltaTime;
                // With a Duration of 2, the effect stops on the first frame where the summed
                // deltaTime goes past 2.
                if (elapsedTime > Duration)
                    Stop();
            }
        }

        public void Replay()
        {
            Stop();
            Play();
        }

        public void Play()
        {
            Init();
            isPlaying = true;
            // The timer restarts, so calling Play again extends the run to a full Duration.
            elapsedTime = 0;
            gameObject.SetActive(true);
            if (ActiveAsPlay)
                return;

            if (anim != null)
                anim.Play();
            for (int i = 0, imax = particles.Count; i < imax; ++i)
            {
                var particle = particles[i];
                particle.Play();
            }
        }

        public void Stop()
        {
            Init();
            isPlaying = false;
            elapsedTime = 0;
            if (ActiveAsPlay)
            {
                // Deactivating the object also stops Update from running.
                gameObject.SetActive(false);
                return;
            }

            if (anim != null)
                anim.Stop();
            for (int i = 0, imax = particles.Count; i < imax; ++i)
            {
                var particle = particles[i];
                particle.Stop();
                // Clear removes particles that are already alive, so a later Play starts from
                // empty.
                particle.Clear();
            }
        }

        public void SetPlayOnAwake(bool val)
        {
            for (int i = 0, imax = particles.Count; i < imax; ++i)
            {
                var particle = particles[i];
                particle.playOnAwake = val;
            }
        }
    }
}
