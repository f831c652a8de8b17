/*
 * The base contract that the character, camera, gadget, light, scene, stage and external resource
 * interfaces extend: an id, visibility, a GameObject, Init, Tick, Destroy, Finish, and custom
 * events and curve keys.
 */
using UnityEngine;
using Anim.Config;

namespace Anim
{
    public interface IAnimImplement
    {
        // hero monster stage or scene
        int ID { get; }
        bool Visible { get; set; }
        GameObject UnityGameObject { get; }
        void Init(StoryBoard storyBoard, AnimUnit unit);
        void Tick(float deltaTime);
        void Destroy();
        void Finish();
        void TriggerCustomEvent(TimelineEventParam param);
        void ApplyCustomKeyValue(CustomCurveKey key);
    }
}
