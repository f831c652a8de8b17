/*
 * Keeps the set of loaded animation resources for one animation template, keyed by GUID, and
 * answers lookups by GUID, unit type or unit key. AnimContextBase holds the template, an optional
 * override config, and a position and rotation whose setters also record that a caller set them.
 * AnimEditorContext loads each template unit through AnimManager's callback-based loader, starting
 * with the stage unit. It counts finished units and calls the completion callback when that count
 * equals the number of units. AnimInvalidResource is registered for units that fail to load, so
 * they still count and can still be found by GUID.
 */
using UnityEngine;
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using Anim.Config;
using Vector3 = UnityEngine.Vector3;

namespace Anim
{
    public abstract class AnimContextBase
    {
        public float startTime;
        protected Vector3 position;
        protected Quaternion rotation;
        /// <summary>
        /// These flags are set to true only by the Position and Rotation setters. Writing the
        /// protected fields directly leaves them unchanged.
        /// </summary>
        protected bool manualPosition;
        protected bool manualRotation;

        protected AnimTemplate template;
        public AnimTemplate Template
        {
            get { return template; }
            set { template = value; }
        }

        protected AnimOverrideConfig overrideConfig;
        public AnimOverrideConfig OverrideConfig
        {
            get { return overrideConfig; }
            set { overrideConfig = value; }
        }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; manualPosition = true; }
        }

        public Quaternion Rotation
        {
            get { return rotation; }
            set { rotation = value; manualRotation = true; }
        }
        public int callerId;
        public AnimTickType TickType { get { return template.ticking_type; } }
        /// <summary>
        /// When an override config is present, its skip_time is used even if it is zero. Otherwise
        /// the template's value is used.
        /// </summary>
        public float SkipTime { get { return overrideConfig != null ? overrideConfig.skip_time : template.skip_time; } }

        protected readonly Dictionary<string, AnimResource> resources = new Dictionary<string, AnimResource>();

        public T GetResource<T>(string guid) where T : AnimResource
        {
            // Returns null for a null or empty guid, for an unknown guid, or when the stored
            // resource is not a T, because the as-cast fails.
            return !string.IsNullOrEmpty(guid) && resources.ContainsKey(guid) ? (resources[guid] as T) : null;
        }

        /// <summary>
        /// Null entries are skipped. The scan follows the dictionary's enumeration order, so with
        /// several matches GetResourceOfType returns whichever one comes first in that order.
        /// </summary>
        public bool HasResourceOfType(AnimUnitType type)
        {
            foreach (AnimResource resource in resources.Values)
            {
                if (resource != null && resource.Type == type)
                {
                    return true;
                }
            }
            return false;
        }

        public List<AnimResource> GetResourcesOfType(AnimUnitType type)
        {
            List<AnimResource> list = new List<AnimResource>();
            foreach (AnimResource resource in resources.Values)
            {
                if (resource != null && resource.Type == type)
                {
                    list.Add(resource);
                }
            }
            return list;
        }

        public AnimResource GetResourceOfType(AnimUnitType type)
        {
            foreach (AnimResource resource in resources.Values)
            {
                if (resource != null && resource.Type == type)
                {
                    return resource;
                }
            }
            return null;
        }


        public IEnumerable<AnimResource> Resources { get { return resources.Values; } }

        /// <summary>
        /// Resources with a null or empty GUID are never stored. If the GUID is already registered,
        /// the first resource is kept and the new one is ignored.
        /// </summary>
        public void AddResource(AnimResource r)
        {
            if (!string.IsNullOrEmpty(r.GUID) && !resources.ContainsKey(r.GUID))
                resources.Add(r.GUID, r);
        }

        public void RemoveResource(AnimResource r)
        {
            // Removing a GUID that is not present does nothing.
            resources.Remove(r.GUID);
        }

        public void HideAllExternalResource()
        {
            foreach (AnimResource resource in resources.Values)
            {
                if (resource is AnimExternalResource)
                {
                    resource.Visible = false;
                }
            }
        }

        /// <summary>
        /// Leaves external resources, cameras and input resources in their current visibility
        /// state, and makes every other resource visible.
        /// </summary>
        public void ShowAllNonInputExceptExternalResource()
        {
            foreach (AnimResource res in resources.Values)
            {
                if (!(res is AnimExternalResource) && !(res is AnimCamera) && !res.Input)
                {
                    res.Visible = true;
                }
            }
        }

        public void ClearResource()
        {
            resources.Clear();
        }

        /// <summary>
        /// Scans template.units in array order and returns the first match. A unit with a null or
        /// empty guid never matches.
        /// </summary>
        public AnimUnit FindUnitWithGuid(string guid)
        {
            if (template != null && template.units != null)
            {
                foreach (AnimUnit unit in template.units)
                {
                    if (unit != null && !string.IsNullOrEmpty(unit.guid) && unit.guid == guid)
                    {
                        return unit;
                    }
                }
            }
            return null;
        }

        public AnimUnit FindUnitWithKey(string key)
        {
            if (template != null && template.units != null)
            {
                foreach (AnimUnit unit in template.units)
                {
                    if (unit != null && !string.IsNullOrEmpty(unit.key) && unit.key == key)
                    {
                        return unit;
                    }
                }
            }
            return null;
        }
        public AnimUnit FindUnitWithType(AnimUnitType type, string key = null)
        {
            if (template != null && template.units != null)
            {
                foreach (AnimUnit unit in template.units)
                {
                    if (unit != null && unit.type == type)
                    {
                        // Units marked disable_in_runtime are skipped unless this is an editor
                        // context. A non-null key must match exactly. Example: a runtime context,
                        // key "a", and two units of the requested type, the first disabled in
                        // runtime and the second keyed "a", returns the second.
                        if ((unit.disable_in_runtime && !(this is AnimEditorContext)) || (key != null && unit.key != key)) continue;
                        return unit;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tries the unit keyed "host" first, then "hero0". Each must resolve to an AnimHero that
        /// is both Input and IsFemale, otherwise the search moves on or returns null.
        /// </summary>
        public virtual AnimResource GetFemaleHost()
        {
            AnimUnit u = this.FindUnitWithKey("host");
            if (u != null)
            {
                AnimHero host = this.GetResource<AnimHero>(u.guid);
                if (host != null && host.Input && host.IsFemale) return host;
            }
            u = this.FindUnitWithKey("hero0");
            if (u != null)
            {
                AnimHero host = this.GetResource<AnimHero>(u.guid);
                if (host != null && host.Input && host.IsFemale) return host;
            }
            return null;
        }
    }

    public class AnimEditorContext : AnimContextBase
    {
        /// <summary>
        /// Counts units whose load has completed, including null slots. It is only ever
        /// incremented.
        /// </summary>
        private int loadCount = 0;
        /// <summary>
        /// Progress is reported once with the current count before any load starts. If a stage unit
        /// exists, only the first one is loaded here, and the other units start loading from its
        /// completion callback.
        /// </summary>
        public void CreateResources(StoryBoard storyBoard, Action onCreate, Action<int, int> onLoadProgress)
        {
            if (template.units == null) return;
            if(onLoadProgress != null) onLoadProgress(loadCount, template.units.Length);
            for (int i = 0; i < template.units.Length; ++i)
            {
                AnimUnit unit = template.units[i];
                if(unit != null && unit.type == AnimUnitType.AnimUnitStage)
                {
                    CreateUnit(storyBoard, unit, false, r => {
                        IncLoadCount(onCreate, onLoadProgress);
                        CreateNonStageResources(storyBoard, onCreate, onLoadProgress);
                    });
                    //stage资源加载顺序最优先，表示环境的资源必须最后加载，否则会发生一些奇怪的Bug
                    return;
                }
            }
            CreateNonStageResources(storyBoard, onCreate, onLoadProgress);
        }

        /// <summary>
        /// A null slot is counted at once so the total can still reach units.Length. Example: four
        /// units made of a stage, two others and a null. The stage callback brings the count to 1,
        /// the null to 2, and the two others to 4, which fires onCreate.
        /// </summary>
        void CreateNonStageResources(StoryBoard storyBoard, Action onCreate, Action<int, int> onLoadProgress)
        {
            for (int i = 0; i < template.units.Length; ++i)
            {
                AnimUnit unit = template.units[i];
                if(unit != null)
                {
                    if (unit.type == AnimUnitType.AnimUnitStage) continue;
                    CreateUnit(storyBoard, unit, false, r => IncLoadCount(onCreate, onLoadProgress));
                } else
                {
                    IncLoadCount(onCreate, onLoadProgress);
                }
            }
        }

        /// <summary>
        /// onAllLoaded runs when the count equals units.Length. The final progress report follows
        /// it.
        /// </summary>
        private void IncLoadCount(Action onAllLoaded, Action<int, int> onLoadProgress)
        {
            loadCount++;
            if (loadCount == template.units.Length && onAllLoaded != null)
                onAllLoaded();
            if (onLoadProgress != null) onLoadProgress(loadCount, template.units.Length);
        }

        /// <summary>
        /// If a resource is already registered under the unit's GUID, onLoaded is called at once
        /// with it and nothing is loaded.
        /// </summary>
        public void CreateUnit(StoryBoard storyBoard, AnimUnit unit, bool createNew, Action<AnimResource> onLoaded = null)
        {
            AnimResource r = this.GetResource<AnimResource>(unit.guid);
            if(r == null)
            {
                AnimManager.Instance.Load(storyBoard, unit, (res) =>
                {
                    if (res != null)
                    {
                        // Init runs before SetProperty, and the resource is registered before any
                        // parenting, so later lookups by GUID find it.
                        res.Init(storyBoard, unit);
                        res.SetProperty();
                        AddResource(res);
                        if(res.UnityGameObject != null)
                        {
                            var goTrans = res.UnityGameObject.transform;
                            // Non-stage objects are parented under the storyboard. Passing false
                            // keeps their local transform values rather than their world pose.
                            if (!res.IsStageResource())
                                goTrans.SetParent(storyBoard.transform, false);
                            if (createNew)
                            {
                                // Default properties are applied only when createNew is true and a
                                // GameObject exists.
                                res.CreateDefaultProperty();
                            }
                        }
                        if(res is AnimCamera)
                            res.Visible = true;
                    }
                    else if(!AnimUtil.IsEventUnit(unit.type))
                    {
                        // External resources keep their path as the name. Every other failed unit
                        // gets a fixed placeholder name.
                        res = new AnimInvalidResource(unit.id, unit.type == AnimUnitType.AnimUnitExternalResource? unit.path : "非法资源");
                        res.Init(storyBoard, unit);
                        AddResource(res);
                    }
                    if (onLoaded != null) onLoaded(res);
                });
            } else
            {
                if(onLoaded != null) onLoaded(r);
            }
        }
        
        public void MoveAllResourcesBy(Vector3 offset)
        {
            foreach (AnimResource res in resources.Values)
            {
                // Stage and scene resources stay where they are. Every other resource is shifted
                // by the offset.
                if (res is AnimStage || res is AnimScene) continue;
                res.MovePositionBy(offset);
            }
        }

        /// <summary>
        /// Every resource is detached in a first pass, before any is finished or destroyed in a
        /// second pass. The dictionary is then emptied.
        /// </summary>
        public void Finish()
        {
            foreach (AnimResource res in resources.Values)
            {
                if (res != null)
                    res.DetachFromResource();
            }

            foreach (AnimResource res in resources.Values)
            {
                if(res != null)
                {
                    res.Finish();
                    res.Destroy();
                }
            }
            resources.Clear();
        }
    }

    /// <summary>
    /// Two curve types are equal when their enum values match. The hash is the enum's integer
    /// value.
    /// </summary>
    public class CurveTypeEqualityComparer : IEqualityComparer<Config.CurveType>
    {
        public bool Equals(CurveType x, CurveType y)
        {
            return x == y;
        }

        public int GetHashCode(CurveType obj)
        {
            return (int)obj;
        }
    }

    public class AnimInvalidResource : AnimResource
    {
        public AnimInvalidResource(int id, string name) : base(id, name)
        {

        }

        /// <summary>
        /// Always reports invisible, and assignments are discarded, so the Visible setters in the
        /// context have no effect on it.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// This is AnimUnitNone until Init copies the unit's type, after which type-based lookups
        /// treat it like the unit it replaces.
        /// </summary>
        AnimUnitType unitType = AnimUnitType.AnimUnitNone;
        public override AnimUnitType Type
        {
            get
            {
                return unitType;
            }
        }

        /// <summary>
        /// With no GameObject, CreateUnit skips parenting and default properties for this resource.
        /// </summary>
        public override GameObject UnityGameObject
        {
            get
            {
                return null;
            }
        }
        public override void Init(StoryBoard storyBoard, AnimUnit unit)
        {
            base.Init(storyBoard, unit);
            unitType = unit.type;
        }
        /// <summary>
        /// Ticking, finishing, destroying, events, previews and curves all do nothing, so Finish
        /// and the timeline can call them without special cases.
        /// </summary>
        public override void Tick(float deltaTime)
        {
            
        }

        public override void Finish()
        {
            
        }

        public override void Destroy()
        {
            
        }
        
        public override void TriggerEvent(TimelineEventMetadata evt)
        {
            
        }

        public override void PreviewEvent(TimelineEventMetadata evt, float delay, bool pause)
        {
            
        }

        protected override void ApplyCustomCurve(AnimCustomCurve curve, float time)
        {
        }
    }
}
