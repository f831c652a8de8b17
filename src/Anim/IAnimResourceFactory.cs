/*
 * Loads each kind of animation resource: gadget, camera, stage, hero, external resource, monster,
 * NPC, scene and light. Every loader takes the StoryBoard and hands the created AnimResource to
 * onLoaded instead of returning it, so work that needs the resource continues inside that
 * callback. The factory also exposes the IAnimAPI and the game camera.
 */
using UnityEngine;
using Anim.Config;

namespace Anim
{
    public interface IAnimResourceFactory
    {
        IAnimAPI API { get; }
        IAnimGameCamera GameCamera { get; }
        void LoadGadget(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        void LoadCamera(StoryBoard storyBoard, System.Action<AnimResource> onLoaded);
        void LoadStage(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        void LoadHero(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        /// <summary>
        /// Picks a hero by index instead of by AnimUnit, and initialOrder chooses which ordering
        /// the index is read against.
        /// </summary>
        void LoadHeroAtIndex(StoryBoard storyBoard, int index, bool initialOrder, System.Action<AnimResource> onLoaded);
        void LoadExternalResource(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        void LoadMonster(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        void LoadNPC(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        void LoadScene(StoryBoard storyBoard, AnimUnit unit, System.Action<AnimResource> onLoaded);
        /// <summary>
        /// Takes a Unity LightType instead of an AnimUnit.
        /// </summary>
        void LoadLight(StoryBoard storyBoard, LightType lightType, System.Action<AnimResource> onLoaded);
    }
}
