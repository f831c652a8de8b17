/*
 * Runs coroutines for code that has no MonoBehaviour. RunCoroutine steps the iterator once right
 * away and queues it, and the host's Update hands queued ones to StartCoroutine, then calls the
 * static OnUpdate hook. The static started flag disables any second host and logs a crash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class CoroutineHost : MonoBehaviour
    {
        public static Action OnUpdate;
        public void Awake()
        {
            if (started)
            {
                this.enabled = false;
                LogMan.Crash("Multiply CoroutineHost exists: " + this.name);
            }
            started = true;
        }
        private static bool started;
        public static void RunCoroutine(IEnumerator coroutine)
        {
            // Iterators that finish on their first step are never queued.
            if (!coroutine.MoveNext())
                return;
            pendingCoroutine.Enqueue(coroutine);
        }

        void Update()
        {
            StartPendingCoroutine();
            if (OnUpdate != null)
                OnUpdate();
        }

        private void StartPendingCoroutine()
        {
            while (pendingCoroutine.Count > 0)
                StartCoroutine(pendingCoroutine.Dequeue());
        }
        private static readonly Queue<IEnumerator> pendingCoroutine = new Queue<IEnumerator>();
    }
}
