using System;
using System.Collections.Generic;
using UnityEngine;
using Anim.Config;

namespace Anim
{
    /// <summary>
    /// Context of an animation played in the game: units marked input take the game's own objects
    /// handed in by key; the others are loaded through the manager's factory.
    /// </summary>
    public class AnimRuntimeContext : AnimContextBase
    {
        protected readonly List<KeyValuePair<string, AnimResource>> inputResources = new List<KeyValuePair<string, AnimResource>>();

        public void AddInputResource(string key, AnimResource res)
        {
            res.Input = true;
            inputResources.Add(new KeyValuePair<string, AnimResource>(key, res));
        }

        /// <summary>
        /// Places the story board where the caller asked, else where the template says.
        /// </summary>
        public void PlaceStoryBoard(Transform root)
        {
            root.position = manualPosition ? position : (UnityEngine.Vector3)template.position;
            root.rotation = manualRotation ? rotation : Quaternion.Euler(template.euler_angles);
        }

        /// <summary>
        /// The stage loads first and the other units after it, as in the editor; onCreate runs once
        /// every unit has reported.
        /// </summary>
        public void CreateResources(StoryBoard storyBoard, Action onCreate, Action<int, int> onLoadProgress)
        {
            AnimUnit[] units = template.units ?? new AnimUnit[0];
            int loadCount = 0;
            Action<AnimResource> loaded = r =>
            {
                loadCount++;
                if (onLoadProgress != null) onLoadProgress(loadCount, units.Length);
                if (loadCount == units.Length && onCreate != null) onCreate();
            };
            if (units.Length == 0)
            {
                if (onCreate != null) onCreate();
                return;
            }
            Action createOthers = () =>
            {
                foreach (AnimUnit unit in units)
                    if (unit == null || unit.type != AnimUnitType.AnimUnitStage)
                        CreateUnit(storyBoard, unit, loaded);
            };
            AnimUnit stage = Array.Find(units, u => u != null && u.type == AnimUnitType.AnimUnitStage);
            if (stage != null)
                CreateUnit(storyBoard, stage, r => { loaded(r); createOthers(); });
            else
                createOthers();
        }

        private void CreateUnit(StoryBoard storyBoard, AnimUnit unit, Action<AnimResource> onLoaded)
        {
            if (unit == null || unit.disable_in_runtime || AnimUtil.IsEventUnit(unit.type))
            {
                onLoaded(null);
                return;
            }
            AnimResource input = null;
            if (unit.input)
            {
                foreach (KeyValuePair<string, AnimResource> pair in inputResources)
                    if (pair.Key == unit.key) { input = pair.Value; break; }
            }
            Action<AnimResource> setUp = res =>
            {
                if (res != null)
                {
                    res.Init(storyBoard, unit);
                    res.SetProperty();
                    AddResource(res);
                    if (!res.Input && res.UnityGameObject != null && res.UnityGameObject != storyBoard.gameObject && !res.IsStageResource())
                        res.UnityGameObject.transform.SetParent(storyBoard.transform, false);
                    if (res is AnimCamera)
                        res.Visible = true;
                }
                onLoaded(res);
            };
            if (input != null)
                setUp(input);
            else
                AnimManager.Instance.Load(storyBoard, unit, setUp);
        }

        /// <summary>
        /// Input resources go back to the game, units marked keep_alive_after_anim stay with the
        /// manager, the rest are finished and destroyed.
        /// </summary>
        public void Finish()
        {
            foreach (AnimResource res in resources.Values)
                res.DetachFromResource();
            foreach (AnimResource res in resources.Values)
            {
                if (res.Input)
                    res.ReleaseFromAnim();
                else if (res.Unit != null && res.Unit.keep_alive_after_anim)
                    AnimManager.Instance.AddKeptAliveResource(res);
                else
                {
                    res.Finish();
                    res.Destroy();
                }
            }
            resources.Clear();
        }
    }
}
