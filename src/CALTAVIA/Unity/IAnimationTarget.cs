/*
 * The object an animation drives: it exposes its target and visibility, offers component lookups,
 * and has prepare, start, play and finish hooks.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity {
    public interface IAnimationTarget
    {
        object Target { get; }
        void OnPrepare();
        void OnPlay();
        void OnStart();
        void OnFinish();
        bool Visible { get; set; }
        T GetComponent<T>();
        T[] GetComponentsInChildren<T>(Boolean includeSelf = true, Boolean includeInactive = false) where T : MonoBehaviour;
    }
}
