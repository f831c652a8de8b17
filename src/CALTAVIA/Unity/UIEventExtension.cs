/*
 * Extension methods that pass each call unchanged to the UIEventUtils helper of the same name, so
 * UI code can attach or reset click, press, release, drag, drop, submit and access-limited click
 * handlers directly on a Component or GameObject. They keep no state and add no checks, so what
 * happens with a null object or action is decided by UIEventUtils.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// The UIEventUtils helpers in call-on-the-object form (btn.OnClick(action)).
    /// </summary>
    public static class UIEventExtension
    {
        public static void OnClick(this Component obj, Action action) { UIEventUtils.OnClick(obj, action); }
        public static void OnClick(this GameObject obj, Action action) { UIEventUtils.OnClick(obj, action); }
        public static void ResetOnClick(this Component obj) { UIEventUtils.ResetOnClick(obj); }
        public static void ResetOnClick(this GameObject obj) { UIEventUtils.ResetOnClick(obj); }
        public static void ResetOnPress(this Component obj) { UIEventUtils.ResetOnPress(obj); }
        /// <summary>
        /// OnSubmit, OnHardPress, ResetOnPress, OnDrag, ResetOnDrag and OnDrop have only Component
        /// forms, so a GameObject caller must pass one of its components.
        /// </summary>
        public static void OnSubmit(this Component obj, Action action) { UIEventUtils.OnSubmit(obj, action); }
        public static void OnHardPress(this Component obj, Action act) { UIEventUtils.OnHardPress(obj, act); }
        public static void OnPress(this Component comp, Action act) { UIEventUtils.OnPress(comp, act); }
        public static void OnPress(this GameObject obj, Action act) { UIEventUtils.OnPress(obj, act); }
        /// <summary>
        /// The Action&lt;bool&gt; overloads differ from the Action ones only in delegate type, so a
        /// lambda with one parameter selects them.
        /// </summary>
        public static void OnPress(this Component obj, Action<bool> action) { UIEventUtils.OnPress(obj, action); }
        public static void OnPress(this GameObject obj, Action<bool> action) { UIEventUtils.OnPress(obj, action); }
        public static void OnRelease(this Component comp, Action act) { UIEventUtils.OnRelease(comp, act); }
        public static void OnRelease(this GameObject obj, Action act) { UIEventUtils.OnRelease(obj, act); }
        public static void OnDrag(this Component obj, Action<Vector2> action) { UIEventUtils.OnDrag(obj, action); }
        public static void ResetOnDrag(this Component obj) { UIEventUtils.ResetOnDrag(obj); }
        public static void OnDrop(this Component obj, Action<GameObject> action) { UIEventUtils.OnDrop(obj, action); }
        /// <summary>
        /// The module value is passed through as given, and any access check belongs to
        /// UIEventUtils.
        /// </summary>
        public static void OnAccessLimitedClick(this Component obj, ModuleName module, Action action) { UIEventUtils.OnAccessLimitedClick(obj, module, action); }
        public static void OnAccessLimitedClick(this GameObject obj, ModuleName module, Action action) { UIEventUtils.OnAccessLimitedClick(obj, module, action); }
    }
}
