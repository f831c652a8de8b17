/*
 * Static helpers that attach or clear handlers on the listener returned by UIEventListener.Get.
 * Component overloads null-check the component and work on its GameObject, and most helpers do
 * nothing for a null target. Attach helpers wrap the caller's Action or LuaFunction in a new
 * delegate and append it with +=. Repeated calls therefore stack handlers, and only the Reset
 * methods remove them. Press helpers split the single onPress event by its bool: some fire on
 * press down, OnRelease fires on release, and the Action<bool> and LuaFunction forms fire on both.
 * Other helpers gate clicks on module unlock state and toggle the object's colliders.
 */
using UnityEngine;
using System;
using LuaInterface;

namespace CALTAVIA.Unity
{
    public class UIEventUtils
    {
        /// <summary>
        /// Reuses an existing UIForwardEvents on sender or adds one, then points it at receiver
        /// with every forwarding flag switched on. Calling it again with another receiver just
        /// retargets the same component.
        /// </summary>
        public static void ForwardAll(GameObject sender, GameObject receiver)
        {
            var forward = sender.GetComponent<UIForwardEvents>();
            if (forward == null)
                forward = sender.AddComponent<UIForwardEvents>();
            forward.target = receiver;
            forward.onClick = true;
            forward.onDoubleClick = true;
            forward.onDrag = true;
            forward.onDrop = true;
            forward.onHover = true;
            forward.onPress = true;
            forward.onScroll = true;
            forward.onSelect = true;
            forward.onSubmit = true;
            forward.onHardPress = true;
        }

        /// <summary>
        /// Assigning null drops every onClick handler on the listener. This includes handlers added
        /// by OnClick and OnAccessLimitedClick, whose wrapper delegates cannot be removed one by
        /// one.
        /// </summary>
        public static void ResetOnClick(Component obj)
        {
            if (obj != null)
                UIEventListener.Get(obj.gameObject).onClick = (UIEventListener.VoidDelegate)null;
        }
        public static void ResetOnClick(GameObject obj)
        {
            if (obj != null)
                UIEventListener.Get(obj).onClick = (UIEventListener.VoidDelegate)null;
        }

        /// <summary>
        /// Clears all onPress handlers, which removes those from both OnPress and OnRelease because
        /// both subscribe to onPress.
        /// </summary>
        public static void ResetOnPress(Component obj)
        {
            if (obj != null)
                UIEventListener.Get(obj.gameObject).onPress = (UIEventListener.BoolDelegate)null;
        }
        public static void ResetOnPress(GameObject obj)
        {
            if (obj != null)
                UIEventListener.Get(obj).onPress = (UIEventListener.BoolDelegate)null;
        }

        /// <summary>
        /// Clears every onDrag handler, including those added by the OnDrag helpers.
        /// </summary>
        public static void ResetOnDrag(Component obj)
        {
            if (obj != null)
                UIEventListener.Get(obj.gameObject).onDrag = (UIEventListener.VectorDelegate)null;
        }

        /// <summary>
        /// Clears every onSelect handler, including those added by OnSelect.
        /// </summary>
        public static void ResetOnSelect(Component obj)
        {
            if (obj != null)
                UIEventListener.Get(obj.gameObject).onSelect = (UIEventListener.BoolDelegate)null;
        }

        /// <summary>
        /// The lambda discards the sender GameObject and calls action with no arguments. Each call
        /// appends a fresh lambda, so registering twice runs action twice per click.
        /// </summary>
        public static void OnClick(Component obj, Action action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onClick += o => action();
            }
        }
        public static void OnClick(GameObject obj, Action action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onClick += o => action();
            }
        }
        /// <summary>
        /// The Lua function is called with no arguments at click time, so the clicked GameObject is
        /// not passed to Lua.
        /// </summary>
        public static void OnClick(Component obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onClick += o => func.Call();
            }
        }
        public static void OnClick(GameObject obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onClick += o => func.Call();
            }
        }

        /// <summary>
        /// Wraps action the same way as OnClick, but attaches it to onSubmit.
        /// </summary>
        public static void OnSubmit(GameObject obj, Action action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onSubmit += o => action();
            }
        }

        public static void OnSubmit(Component obj, Action action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onSubmit += o => action();
            }
        }

        /// <summary>
        /// A null array is ignored and null entries are skipped. Each remaining component's
        /// GameObject gets its own handler through OnPress(GameObject, Action), so act runs only on
        /// press down. For example, three buttons with one null entry register two handlers.
        /// </summary>
        public static void OnPress(Component[] compList, Action act)
        {
            if (compList != null)
            {
                for (int i = 0, imax = compList.Length; i < imax; ++i)
                {
                    if (compList[i] != null)
                        OnPress(compList[i].gameObject, act);
                }
            }
        }

        /// <summary>
        /// onHardPress reports both down and up, but act runs only when pressed is true, so a hard
        /// press followed by a release calls it once.
        /// </summary>
        public static void OnHardPress(GameObject obj, Action act)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onHardPress += delegate (GameObject o, bool pressed)
                {
                    if (pressed)
                        act();
                };
            }
        }

        public static void OnHardPress(Component obj, Action act)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onHardPress +=
                    delegate (GameObject o, bool pressed)
                    {
                        if (pressed)
                            act();
                    };
            }
        }

        /// <summary>
        /// Forwards both the GameObject and the selected flag, so act sees selection and
        /// deselection alike.
        /// </summary>
        public static void OnSelect(Component comp, Action<GameObject, bool> act)
        {
            if (comp != null)
                OnSelect(comp.gameObject, act);
        }
        public static void OnSelect(GameObject obj, Action<GameObject, bool> act)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                // act.Invoke becomes the handler directly, without a wrapper lambda.
                l.onSelect += act.Invoke;
            }
        }

        /// <summary>
        /// Only the press-down edge (pressed == true) reaches act. Use OnRelease for the up edge or
        /// the Action&lt;bool&gt; form for both.
        /// </summary>
        public static void OnPress(Component comp, Action act)
        {
            if (comp != null)
                OnPress(comp.gameObject, act);
        }
        public static void OnPress(GameObject obj, Action act)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onPress += delegate (GameObject o, bool pressed)
                {
                    if (pressed)
                        act();
                };
            }
        }

        /// <summary>
        /// Resolves to OnPress(GameObject, LuaFunction), which passes the pressed flag to Lua on
        /// both down and up. The Action overload, by contrast, fires on down only.
        /// </summary>
        public static void OnPress(Component comp, LuaFunction func)
        {
            if (comp != null)
                OnPress(comp.gameObject, func);
        }

        /// <summary>
        /// Release handlers share the onPress event with press handlers, so ResetOnPress clears
        /// them too.
        /// </summary>
        public static void OnRelease(Component comp, Action act)
        {
            if (comp != null)
                OnRelease(comp.gameObject, act);
        }
        public static void OnRelease(Component comp, LuaFunction func)
        {
            if (comp != null)
                OnRelease(comp.gameObject, func);
        }

        /// <summary>
        /// obj.gameObject on a GameObject returns the object itself. The Lua function runs with no
        /// arguments, and only when pressed is false, that is, when the press ends.
        /// </summary>
        public static void OnRelease(GameObject obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onPress += delegate (GameObject o, bool pressed)
                {
                    if (!pressed)
                        func.Call();
                };
            }
        }
        /// <summary>
        /// Mirrors the LuaFunction form: act runs only on the release edge.
        /// </summary>
        public static void OnRelease(GameObject obj, Action act)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onPress +=
                    delegate (GameObject o, bool pressed)
                    {
                        if (!pressed)
                            act();
                    };
            }
        }

        /// <summary>
        /// Passes the pressed flag through, so action runs twice per tap: once with true on press
        /// and once with false on release.
        /// </summary>
        public static void OnPress(Component obj, Action<bool> action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onPress +=
                    delegate (GameObject o, bool pressed) { action(pressed); };
            }
        }

        public static void OnPress(GameObject obj, Action<bool> action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onPress +=
                    delegate (GameObject o, bool pressed) { action(pressed); };
            }
        }
        /// <summary>
        /// The Lua function receives the pressed flag as its single argument on both edges.
        /// </summary>
        public static void OnPress(GameObject obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onPress +=
                    delegate (GameObject o, bool pressed) { func.Call(pressed); };
            }
        }

        /// <summary>
        /// The Vector2 parameter named pressed is actually the drag delta from onDrag, passed on
        /// unchanged.
        /// </summary>
        public static void OnDrag(GameObject obj, Action<Vector2> action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onDrag += delegate (GameObject o, Vector2 pressed) { action(pressed); };
            }
        }
        /// <summary>
        /// Lua receives the drag delta as its single argument on each onDrag callback.
        /// </summary>
        public static void OnDrag(GameObject obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onDrag += delegate (GameObject o, Vector2 delta) { func.Call(delta); };
            }
        }

        public static void OnDrag(Component obj, Action<Vector2> action)
        {
            if (obj != null)
                OnDrag(obj.gameObject, action);
        }

        public static void OnDrag(Component obj, LuaFunction func)
        {
            if (obj != null)
                OnDrag(obj.gameObject, func);
        }

        /// <summary>
        /// onDrop supplies both the receiving object and the dropped object, but only the dropped
        /// one (go) is passed to action.
        /// </summary>
        public static void OnDrop(Component obj, Action<GameObject> action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onDrop += delegate (GameObject o, GameObject go) { action(go); };
            }
        }
        public static void OnDrop(GameObject obj, Action<GameObject> action)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onDrop += delegate (GameObject o, GameObject go) { action(go); };
            }
        }
        /// <summary>
        /// Lua receives the dropped GameObject as its single argument.
        /// </summary>
        public static void OnDrop(Component obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj.gameObject);
                l.onDrop += delegate (GameObject o, GameObject go) { func.Call(go); };
            }
        }
        public static void OnDrop(GameObject obj, LuaFunction func)
        {
            if (obj != null)
            {
                var l = UIEventListener.Get(obj);
                l.onDrop += delegate (GameObject o, GameObject go) { func.Call(go); };
            }
        }


        /// <summary>
        /// A null component is skipped here, while the GameObject overload relies on OnClick's own
        /// null check.
        /// </summary>
        public static void OnAccessLimitedClick(Component obj, ModuleName module, Action action)
        {
            if (obj != null)
                OnAccessLimitedClick(obj.gameObject, module, action);
        }

        public static void OnAccessLimitedClick(GameObject obj, ModuleName module, Action action)
        {
            // The unlock check runs on each click rather than at registration, so a module
            // unlocked later works without registering again. When the module is locked, the
            // prompt is shown and action is skipped. A null action is tolerated when the module is
            // unlocked.
            OnClick(obj, () =>
            {
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(module))
                {
                    if (action != null)
                        action.Invoke();
                }
                else
                {
                    Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(module);
                }
            });
        }

        /// <summary>
        /// Wraps the Lua function in an Action so the same unlock gate applies, and func.Call runs
        /// only when the module is unlocked.
        /// </summary>
        public static void OnAccessLimitedClick(GameObject obj, ModuleName module, LuaFunction func)
        {
            OnAccessLimitedClick(obj, module, () => { func.Call(); });
        }

        /// <summary>
        /// Null handling is left to EnableCollider and DisableCollider, which both ignore a null
        /// target.
        /// </summary>
        public static void SetColliderEnabled(Component obj, bool enabled)
        {
            if (enabled)
                EnableCollider(obj);
            else
                DisableCollider(obj);
        }

        public static void SetColliderEnabled(GameObject obj, bool enabled)
        {
            if (enabled)
                EnableCollider(obj);
            else
                DisableCollider(obj);
        }


        public static void EnableCollider(Component obj)
        {
            if (obj != null)
                EnableCollider(obj.gameObject);
        }

        public static void EnableCollider(GameObject obj)
        {
            if (obj == null)
                return;

            // GetComponents reads only the colliders on this object, not its children, and only
            // the 3D Collider type, so Collider2D components are untouched. With no colliders the
            // array is empty and the loop does nothing.
            var colliders = obj.GetComponents<Collider>();
            if (colliders == null)
                return;

            for (int i = 0; i < colliders.Length; ++i)
            {
                colliders[i].enabled = true;
            }
        }

        public static void DisableCollider(Component obj)
        {
            if (obj != null)
                DisableCollider(obj.gameObject);
        }

        /// <summary>
        /// Mirror of EnableCollider: every Collider on the object itself is switched off, while
        /// children keep their state.
        /// </summary>
        public static void DisableCollider(GameObject obj)
        {
            if (obj == null)
                return;

            var colliders = obj.GetComponents<Collider>();
            if (colliders == null)
                return;

            for (int i = 0; i < colliders.Length; ++i)
            {
                colliders[i].enabled = false;
            }
        }

    }
}
