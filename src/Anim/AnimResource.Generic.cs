/*
 * Generic base for animation resources that passes lifecycle calls, visibility, ticking and
 * custom-curve values on to an attached implementation object, and narrows timeline events down to
 * one event type. While no implementation is set, most members do nothing or return false or null.
 * Init reaches the implementation only if it is already set at that moment, so one assigned later
 * through SetImplement gets no Init call from here. Typed events reach subclasses through
 * DoTriggerEvent, and previews use the same path unless DoPreviewEvent is overridden.
 */
using UnityEngine;
using Anim.Config;
namespace Anim
{
    public abstract class AnimResource<TImpl, TEvent> : AnimResource where TImpl : class, IAnimImplement where TEvent : TimelineEventMetadata
    {
        protected TImpl implement;
        protected abstract void DoTriggerEvent(TEvent evt);

        protected AnimResource(int id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Takes the id from the implementation and passes a null name; impl must not be null,
        /// since impl.ID is read before SetImplement runs.
        /// </summary>
        protected AnimResource(TImpl impl) : base(impl.ID, null)
        {
            SetImplement(impl);
        }

        public override void Init(StoryBoard storyBoard, AnimUnit unit)
        {
            // A null storyBoard skips both the base and the implementation init, leaving the
            // resource uninitialised.
            if (storyBoard != null)
            {
                base.Init(storyBoard, unit);
                if (implement != null)
                    implement.Init(storyBoard, unit);
            }
        }

        public override bool Visible
        {
            get
            {
                return implement != null ? implement.Visible : false;
            }
            set
            {
                if (implement != null)
                    implement.Visible = value;
            }
        }

        public override GameObject UnityGameObject
        {
            get
            {
                return implement != null ? implement.UnityGameObject : null;
            }
        }

        public override void Finish()
        {
            if (implement != null)
                implement.Finish();
        }

        public override void Destroy()
        {
            if (implement != null)
                implement.Destroy();
        }

        public override void Tick(float deltaTime)
        {
            if (implement != null)
                implement.Tick(deltaTime);
        }

        /// <summary>
        /// Set impl for unit
        /// </summary>
        public void SetImplement(TImpl impl)
        {
            implement = impl;
            // The subclass hook runs on every assignment, including one with a null impl.
            OnImplementInited();
        }

        protected virtual void OnImplementInited()
        {
        }

        /// <summary>
        /// Get impl for unit
        /// </summary>
        public TImpl GetImplement()
        {
            return implement;
        }

        /// <summary>
        /// trigger event
        /// </summary>
        /// <param name="evt"></param>
        public sealed override void TriggerEvent(TimelineEventMetadata evt)
        {
            // Events of any other type are ignored without error; the as cast cannot give null
            // here because the is check passed.
            if (evt is TEvent)
            {
                DoTriggerEvent(evt as TEvent);
            }
        }

        public sealed override void PreviewEvent(TimelineEventMetadata evt, float delay, bool pause)
        {
            if (evt is TEvent)
            {
                DoPreviewEvent(evt as TEvent, delay, pause);
            }
        }

        protected virtual void DoPreviewEvent(TEvent evt, float delay, bool pause)
        {
            DoTriggerEvent(evt);
        }

        protected override void ApplyCustomCurve(AnimCustomCurve curve, float time)
        {
            CustomCurveKey defKey = GetDefaultCustomCurveKey(curve.curveType, curve.customCurveType);
            if (defKey != null)
            {
                if (implement != null)
                {
                    // The cached default key goes into the evaluator, and the key it returns is
                    // the one applied; this code does not write that result back to the cache.
                    defKey = CustomCurveKeyEvaluator.Evaluator.Evaluate(this, curve, time, false, defKey);
                    implement.ApplyCustomKeyValue(defKey);
                }
            }
        }

        private CustomCurveKey GetDefaultCustomCurveKey(CurveType curveType, int customCurveType)
        {
            // The custom type is added to the enum value as an integer offset, so each custom
            // curve gets its own dictionary key; for example, base value 10 with custom type 3 is
            // stored under 13.
            CurveType _curveType = curveType + customCurveType;
            if (!customCurveKeys.ContainsKey(_curveType))
            {
                // A blank key is created once and cached; if creation returns null, nothing is
                // cached and the next call tries again.
                CustomCurveKey curveKey = AnimManager.Instance.API.CreateBlankCustomCurveKey(customCurveType);
                if (curveKey == null)
                    return null;
                customCurveKeys[_curveType] = curveKey;
            }
            return customCurveKeys[_curveType];
        }
    }
}
