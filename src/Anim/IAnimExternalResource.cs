/*
 * Declares controls for an external resource: shadow visibility, playing, stopping, pausing and
 * resuming 3D sounds, playing actions, and attaching a GameObject to a bone.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimExternalResource : IAnimImplement
    {
        bool ShadowVisible { get; set; }
        void DoPlay3DSound(string sound);
        void DoStop3DSound(string sound);
        void DoPause3DSound();
        void DoResume3DSound();
        void DoPlayAction(string actionName, float speed, float startTime, float fadeTime, bool enableGfx);
        bool DoAttachResource(GameObject res, string bone);
    }
}
