/*
 * Lifecycle driven from outside: Start with a GameObject, per-frame Tick and LateTick, Stop, and
 * application quit.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimEditorManager
    {
        void Start(GameObject go);
        void Tick(float deltaTime);
        void LateTick(float deltaTime);
        void Stop();
        void OnApplicationQuit();
    }
}
