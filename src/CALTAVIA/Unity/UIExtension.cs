/*
 * Null-tolerant extension methods for NGUI widgets, colliders and GameObjects: text and localized
 * text, enable and active toggles, transform and component lookups, and sprite assignment. Sprite
 * assignment flows from SetSpriteEx(string) to SetSpriteEx(atlas, sprite) to SetSpriteImpl.
 * SetSpriteImpl either builds a material from a split atlas's icon textures through AtlasSplitMan
 * or assigns a whole UIAtlas from AtlasResourcesMan, loading asynchronously when the data is not
 * yet loaded. Before any load the requested pair is passed to FFSetTargetAtlasAndSprite, and the
 * load callbacks apply their result only when FFIsTarget accepts that pair. Component lookups
 * report failures through HandleError.
 */
using System;
using CALTAVIA.Game;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public static class UIExtension
    {
        #region Label

        /// <summary>
        /// 设置Label的文字. 前缀Ex表示是Extension；
        /// 代码规范：所有SetXXEx都表示带Debug信息的设置，这样可以方便查找
        /// </summary>
        public static void SetTextEx(this UILabel label, object obj)
        {
            // A null obj sets the text to null; anything else is shown through ToString, so 42
            // becomes "42".
            if (label != null) label.text = obj == null ? null : obj.ToString();
        }
        /// <summary>
        /// 设置lable的文字只做本地化的文字翻译功能
        /// </summary>
        public static void SetLocalTextEx(this UILabel label, object obj)
        {
            // Same null handling as SetTextEx, but the ToString result is passed through Locale.L
            // before display.
            if (label != null) label.text = obj == null ? null : Locale.L(obj.ToString());
        }
        /// <summary>
        /// 设置label加shadow的文字的本地化
        /// </summary>
        public static void SetLocalTextWithShadow(this UILabel label, object obj)
        {
            if (label != null)
            {
                // GetComponentsInChildren includes the label's own object and, without
                // includeInactive, skips inactive children. So the label and every active child
                // label get the same localized text.
                var labels = label.gameObject.GetComponentsInChildren<UILabel>();
                if (labels != null)
                {
                    for (var i = 0; i < labels.Length; i++)
                    {
                        labels[i].SetLocalTextEx(obj);
                    }
                }
            }
        }
        /// <summary>
        /// 设置Label的文字，并设置颜色
        /// </summary>
        public static void SetTextEx(this UILabel label, object obj, Color color)
        {
            if (label != null)
            {
                label.text = obj == null ? null : obj.ToString();
                label.color = color;
            }
        }

        /// <summary>
        /// 换掉Label材质的shader（复制一份材质，不影响共用同一字体的其它Label）
        /// </summary>
        public static void ChangeShader(this UILabel label, string shaderName)
        {
            if (label == null) return;
            Shader shader = Shader.Find(shaderName);
            // An unknown shader name leaves the label untouched. A label with no existing material
            // gets a new one built from the shader alone.
            if (shader == null) return;
            Material mat = label.material;
            label.material = mat != null ? new Material(mat) { shader = shader } : new Material(shader);
        }

        #endregion

        #region Button
        /// <summary>
        /// 设置Button的文字
        /// </summary>
        public static void SetTextEx(this GameObject btn, object obj)
        {
            if (btn != null)
            {
                // GetComponentInChildren searches the object itself and then its active children;
                // when no label is found, SetTextEx ignores the null label.
                var label = btn.GetComponentInChildren<UILabel>();
                label.SetTextEx(obj);
            }
        }
        /// <summary>
        /// 设置Button的文字
        /// </summary>
        public static void SetTextEx(this UIButton btn, object obj)
        {
            if (btn != null)
            {
                var label = btn.GetComponentInChildren<UILabel>();
                label.SetTextEx(obj);
            }
        }

        #endregion

        #region input
        /// <summary>
        /// 设置Input.value的文字
        /// </summary>
        public static void SetTextEx(this UIInput label, object obj)
        {
            // Null clears the value to null; otherwise ToString is used, as in the label setter.
            if (label != null) label.value = obj == null ? null : obj.ToString();
        }

        /// <summary>
        /// 设置Input.defaultText的文字
        /// </summary>
        public static void SetDefaultTextEx(this UIInput label, object obj)
        {
            if (label != null) label.defaultText = obj == null ? null : obj.ToString();
        }
        #endregion

        #region Slider 滑动条

        public static void SetSliderStepEx(this UISlider slider, int step)
        {
            // Maps the step index onto the 0 to 1 slider range: with numberOfSteps 5, step 2 gives
            // 2 / 4 = 0.5 and step 4 gives 1.
            if (slider != null) slider.value = (float)step / ((float)slider.numberOfSteps - 1);
        }

        #endregion

        #region UIStatus

        public static void SetStatusEx(this GameObject root, int index)
        {
            // A null root is skipped; otherwise UIStatus.SetStatus receives the index.
            if (root != null) UIStatus.SetStatus(root, index);
        }

        public static void SetSliderValueEx(this UISlider slider, float value)
        {
            if (slider != null)
            {
                slider.SetNormalValue(value);
            }
        }

        public static void SetSliderTweenValueEx(this UISlider slider, float value, float onceTime = 1f)
        {
            if (slider != null)
            {
                slider.SetTweenValue(value, onceTime);
            }
        }

        #endregion

        public static void SetActiveByModuleEx(this Component go, ModuleName module)
        {
            // Active state follows IsModuleVisible on the ModuleMan instance in both directions,
            // so a hidden module deactivates the object and a visible one reactivates it.
            if (go != null) go.gameObject.SetActive(Bean<ModuleMan>.Instance.IsModuleVisible(module));
        }

        public static void SetActiveByModuleEx(this GameObject go, ModuleName module)
        {
            if (go != null) go.SetActive(Bean<ModuleMan>.Instance.IsModuleVisible(module));
        }

        public static bool GetActiveSelfEx(this Component go)
        {
            // Unity's overloaded != treats destroyed objects as null, so a destroyed component
            // reports false rather than throwing.
            if (go != null) return go.gameObject.activeSelf;
            return false;
        }
        public static bool GetActiveSelfEx(this UIWidget widget)
        {
            if (widget != null)
            {
                return widget.gameObject.activeSelf;
            }
            return false;
        }

        public static void SetEnabledEx(this Collider comp, bool enable)
        {
            if (comp != null)
            {
                comp.enabled = enable;
                // Besides the collider, a UIButton on the same object is switched between Normal
                // and Disabled state so its look matches whether it can be clicked.
                var btn = comp.GetComponent<UIButton>();
                if (btn != null)
                {
                    btn.SetState(enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
                }
            }
        }
        public static void SetEnabledEx(this UITweener tween, bool enable)
        {
            if (null != tween)
            {
                tween.enabled = enable;
            }
        }
        public static void SetEnabledEx(this UIWidget widget, bool enable)
        {
            if (widget != null)
            {
                widget.enabled = enable;
            }
        }
        public static void SetEnabledEx(this Animator animator, bool enable)
        {
            if (animator != null)
            {
                animator.enabled = enable;
            }
        }
        public static void SetButtonLabelEx(this Collider col, string text)
        {
            // Finds the first label on the collider's object or its children; when there is none,
            // the text is left unchanged.
            UILabel label = col.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = text;
            }
        }
        public static void SetButtonEnabledEx(this GameObject obj, bool enabled)
        {
            if (null == obj) return;
            // LogError reports a missing collider; the null result then stops at the null check in
            // the Collider overload.
            Collider col = obj.GetComponentEx<Collider>(ErrorBehaviour.LogError);
            col.SetButtonEnabledEx(enabled);
        }
        public static void SetButtonEnabledEx(this Collider col, bool enabled)
        {
            // Returning when the collider already has the requested state avoids setting the
            // button components again. The buttons are updated before the collider itself.
            if (null == col || col.enabled == enabled) return;

            // Ignore lets objects without UIButton or UIImageButton pass silently, and the
            // SetEnabledEx null checks absorb the null result.
            col.gameObject.GetComponentEx<UIButton>(ErrorBehaviour.Ignore).SetEnabledEx(enabled);
            col.gameObject.GetComponentEx<UIImageButton>(ErrorBehaviour.Ignore).SetEnabledEx(enabled);

            col.enabled = enabled;
        }

        public static void SetEnabledEx(this UIButton btn, bool enabled)
        {
            if (btn != null) btn.isEnabled = enabled;
        }

        public static void SetEnabledEx(this UIImageButton btn, bool enabled)
        {
            if (btn != null) btn.isEnabled = enabled;
        }

        #region uisprite UITexture 图片

        //利用精灵图集
        public static void SetTextureUIUnifiedIconEx(this UITexture texture, string atlasName, string spriteName, Action<Texture2D, Texture2D> callback)
        {
            // Each guard logs a warning and returns without calling callback.
            if (texture == null)
            {
                LogMan.Warning("SetTextureEx failed: texture is null or destried");
                return;
            }
            if (string.IsNullOrEmpty(atlasName))
            {
                LogMan.Warning("SetTextureEx failed: atlasName is null or empty, atlasName:{0}", atlasName);
                return;
            }
            if (string.IsNullOrEmpty(spriteName))
            {
                LogMan.Warning("SetTextureEx failed: atlasName is null or empty, spriteName:{0}", spriteName);
                return;
            }

            // The callback runs only if GetLoadedIcon finds the sprite in the loaded atlas bundle,
            // and it receives the sprite's main and alpha textures. The UITexture itself is never
            // modified here, so callers apply the textures themselves.
            AtlasSplitMan.Instance.LoadOrGetAtlasBundle(atlasName, () =>
            {
                Texture2D main, alpha;
                if (!AtlasSplitMan.Instance.GetLoadedIcon(atlasName, spriteName, out main, out alpha)) return;
                if (callback != null)
                    callback(main, alpha);
            });
        }

        #endregion
        #region sprite

        /// <param name="atlasAndSprite">请保证atlasAndSprite参数不为null。
        /// 原因：所有UI的Widget控件（在NGUI中缩写为GUI时，同时表示UI容器）；
        /// 支持两种存储格式：1、带"/" 或者"\\"符号将Atlas/Sprite格式分开， 2、不带"/" 符号Sprite存储 </param>
        public static void SetSpriteEx(this UISprite sprite, string atlasAndSprite)
        {
            if (sprite == null)
            {
                if (PlatformInfo.IsEditor || PlatformInfo.IsEditorInResource) LogMan.Warning("SetSpriteEx failed! sprite is null !");
                return;
            }
            //得到本地图片名称
            if (string.IsNullOrEmpty(atlasAndSprite))
            {
                if (PlatformInfo.IsEditor || PlatformInfo.IsEditorInResource) LogMan.Warning("SetSpriteEx failed! atlasAndSprite is null or empty:{0}", atlasAndSprite);
                return;
            }

            // In Locale trace mode, strings with the "[Locale:" prefix are stripped by
            // LocaleTracer.RemoveInfo before parsing.
            if (Locale.Debug == Locale.DebugMode.Trace && atlasAndSprite.StartsWith("[Locale:", StringComparison.Ordinal))
                atlasAndSprite = LocaleTracer.RemoveInfo(atlasAndSprite);
            // Either separator works. "common/icon" gives atlas common and sprite icon, and "icon"
            // keeps the current atlas. "common/" reaches the two-argument overload with an empty
            // sprite name and is rejected there. Three or more parts log an error and leave the
            // sprite unchanged.
            string[] parts = atlasAndSprite.Split('/', '\\');
            if (parts.Length == 1)      //无“ ／或者\”符， sprite.atlas保持原atlas
            {
                sprite.SetSpriteEx(null, parts[0]);
            }
            else if (parts.Length == 2)//有“ ／或者\”符， sprite.atlas设置为指定atlas
            {
                sprite.SetSpriteEx(parts[0], parts[1]);
            }
            else                 //出现问题
            {
                LogMan.Error("SetSpriteEx failed! Invalid atlasAndSprite:{0}", atlasAndSprite);
            }
        }
        public static void SetSpriteEx(this UISprite sprite, string atlasName, string spriteName)
        {
            if (sprite == null)
            {
                if (PlatformInfo.IsEditor || PlatformInfo.IsEditorInResource) LogMan.Warning("SetSpriteEx failed! sprite is null !");
                return;
            }
            if (string.IsNullOrEmpty(spriteName))
            {
                if (PlatformInfo.IsEditor || PlatformInfo.IsEditorInResource) LogMan.Warning("SetSpriteEx failed! spriteName is null or empty:{0}", spriteName);
                return;
            }
            if (string.IsNullOrEmpty(atlasName))
            {
                // An empty atlas name falls back to the sprite's current atlas; with no atlas at
                // all there is nothing to look the sprite up in, so the method stops.
                if (sprite.atlas == null)
                {
                    if (PlatformInfo.IsEditor || PlatformInfo.IsEditorInResource) LogMan.Warning("SetSpriteEx failed! atlasName is null or empty and also sprite.atlas is null, spriteName:{0}", spriteName);
                    return;
                }
                else
                {
                    atlasName = sprite.atlas.name;
                }
            }
            SetSpriteImpl(sprite, atlasName, spriteName);
        }

        /// <summary>
        /// Two paths. A split atlas draws the icon through spriteReplacement, using a dummy atlas
        /// and a material made from the icon's main and alpha textures. Any other atlas is assigned
        /// whole and the sprite is looked up in it. Each path applies immediately when its data is
        /// loaded and otherwise loads asynchronously.
        /// </summary>
        private static void SetSpriteImpl(UISprite sprite, string atlasName, string spriteName)
        {
            string originalAtlasName;
            string splitBundleName;
            // IsSplitAtlas also yields two names. The original atlas name is used for icon lookup
            // and the dummy atlas; the split bundle name is used only for the loaded check.
            if (AtlasSplitMan.Instance.IsSplitAtlas(atlasName, out originalAtlasName, out splitBundleName)) //这个图集是被拆分的图集
            {
                // The target is recorded under the original atlas name before any load, so the
                // callback below compares against the same pair.
                sprite.FFSetTargetAtlasAndSprite(originalAtlasName, spriteName);
                if (AtlasSplitMan.Instance.IsBreakedAtlasBundleLoaded(splitBundleName)) //斩断图集AB已加载
                {
                    Texture2D t, a;
                    if (!AtlasSplitMan.Instance.GetLoadedIcon(originalAtlasName, spriteName, out t, out a)) return;
                    // A material is allocated for each assignment and given the icon's main and
                    // alpha textures. It is set on spriteReplacement after the dummy atlas and
                    // sprite name.
                    Material mat = AtlasSplitMan.Instance.AllocMaterial();
                    AtlasSplitMan.Instance.SetUITexture(mat, t, a);
                    sprite.atlas = AtlasSplitMan.Instance.GetDummyAtlas(originalAtlasName);
                    sprite.spriteName = spriteName;
                    sprite.spriteReplacement.material = mat;
                }
                else
                {
                    // spriteReplacement serves only as the null check inside
                    // SetTextureUIUnifiedIconEx; the textures arrive in the callback and are
                    // applied here.
                    sprite.spriteReplacement.SetTextureUIUnifiedIconEx(originalAtlasName, spriteName, (m, a) =>
                    {
                        // By the time the bundle loads, the sprite may be destroyed or no longer
                        // accept this atlas and sprite as its target; either case drops the
                        // result.
                        if (sprite.IsNullOrDestroied() || sprite.spriteReplacement == null) return;
                        if (!sprite.FFIsTarget(originalAtlasName, spriteName)) return;

                        Material mat = AtlasSplitMan.Instance.AllocMaterial();
                        AtlasSplitMan.Instance.SetUITexture(mat, m, a);
                        sprite.atlas = AtlasSplitMan.Instance.GetDummyAtlas(originalAtlasName);
                        sprite.spriteName = spriteName;
                        sprite.spriteReplacement.material = mat;
                    });
                }
            }
            else
            {
                // Recorded before the loaded check, so the FFIsTarget test in the load callback
                // compares against this request.
                sprite.FFSetTargetAtlasAndSprite(atlasName, spriteName);
                UIAtlas atlas;
                if (AtlasResourcesMan.Instance.IsAtlasLoaded(atlasName, out atlas))
                {
                    // A loaded atlas is applied at once, with no callback.
                    sprite.atlas = atlas;
                    sprite.SetSpriteNameImmediate(spriteName);
                }
                else
                {
                    AtlasResourcesMan.Instance.LoadOrGetAtlas(atlasName, uiAtlas =>
                    {
                        if (sprite.IsNullOrDestroied())
                        {
                            if (UIUnifiedIcon.PrintDebugInfo)
                                LogMan.Log("SetSpriteEx callback internal1 spriteName:{0}, sprite.IsNullOrDestroied():{1}", spriteName, sprite.IsNullOrDestroied());
                            return;
                        }
                        // If the callback delivers a null or destroyed atlas, the loaded asset is
                        // fetched from ResourceManAsync with atlasName as both arguments. If that
                        // also fails, the error is logged and the sprite is left alone.
                        if (uiAtlas.IsNullOrDestroied())
                        {
                            uiAtlas = Singleton<ResourceManAsync>.Instance.GetLoadedAsset(atlasName, atlasName) as UIAtlas;
                            if (uiAtlas.IsNullOrDestroied())
                            {
                                LogMan.Error("Internal error, atlas {0} load failed! spriteName:{1}", atlasName, spriteName);
                                return;
                            }
                        }
                        // The check uses the loaded atlas's own name rather than atlasName.
                        if (sprite.FFIsTarget(uiAtlas.name, spriteName))
                        {
                            sprite.atlas = uiAtlas;
                            sprite.SetSpriteNameImmediate(spriteName);
                        }
                    });
                }
            }
        }

        private static void SetSpriteNameImmediate(this UISprite sprite, string name)
        {
            // The lookup happens only when both name and atlas exist; found is true only if the
            // atlas holds a sprite by that name.
            bool canLookUp = name != null && sprite.atlas != null;
            var atlasSprite = canLookUp ? sprite.atlas.GetSprite(name) : null;
            bool found = canLookUp && atlasSprite != null;
            if (found)
            {
                sprite.spriteName = name;
            }
            else
            {
                if (sprite.atlas.name != "debug_share") LogMan.Error("@策划大大, name = " + name + ", can't find in [ " + sprite.atlas.name + " ]," + "sprite:" + NGUITools.GetHierarchy(sprite.gameObject) + "[" + sprite.GetHashCode() + "]");
            }
            // The widget is enabled only when the sprite was found, so a missing name hides it
            // instead of leaving the previous image.
            sprite.enabled = found;
        }
        public static void SetSpriteAtlasEx(this UISprite sprite, UIAtlas atlas)
        {
            if (sprite != null) sprite.atlas = atlas;
        }

        public static void SetDisplayIconStatusEx(this UIWidget widget, DisplayIconStatus status)
        {
            // DisplayIconStatus is tested as bit flags. Darken alone darkens at alpha 1, and
            // Transparent alone gives alpha 0.3. Both together darken at 0.3, and neither gives no
            // darkening at alpha 1.
            widget.SetDarkenEx((status & DisplayIconStatus.Darken) != 0);
            widget.SetAlphaEx((status & DisplayIconStatus.Transparent) != 0 ? 0.3f : 1f);
        }

        public static void SetNumEx(this CALTAVIA.Game.UINewIndicator obj, int num)
        {
            if (null == obj) return;
            obj.SetNum(num);
        }

        #endregion

        /// <summary>
        /// 获得GameObject的Transform属性；如果不存在返回null；
        /// 好处：让代码更加安全，避免弹出异常，或者预料不到的结果
        /// </summary>
        public static Transform GetTransFormEx(this GameObject obj)
        {
            if (obj != null) return obj.transform; else return null;
        }
        /// <summary>
        /// 获得Component的Transform属性；如果不存在返回null；
        /// </summary>
        public static Transform GetTransFormEx(this Component obj)
        {
            if (obj != null) return obj.transform; else return null;
        }
        /// <summary>
        /// 获得GameObject\[\]的index位置的Transform属性；
        /// 如果GameObject不存在返回null；如果index越界返回null
        /// </summary>
        public static Transform GetTransFormEx(this GameObject[] obj, int index)
        {
            // A null array, a negative or too large index, and a null element all yield null; for
            // example, index 3 on a three-element array returns null.
            if (obj != null && index >= 0 && index < obj.Length && obj[index] != null) return obj[index].transform; else return null;
        }
        /// <summary>
        /// 获得Component\[\]的index位置的Transform属性；
        /// 如果Component不存在返回null；如果index越界返回null
        /// </summary>
        public static Transform GetTransFormEx(this Component[] obj, int index)
        {
            if (obj != null && index >= 0 && index < obj.Length && obj[index] != null) return obj[index].transform; else return null;
        }

        /// <summary>
        /// 获得UILabel的文字；如果不存在返回空字符串；
        /// </summary>
        public static string GetTextEx(this UILabel label)
        {
            // Returns string.Empty rather than null, so callers can use the result directly.
            if (label != null) return label.text; else return string.Empty;
        }

        #region Get Component

        #region GameObject && GetComponentEx

        /// <summary>
        /// 获得GameObject的组件，如果不存在输出Warning 或者 throw Exception。
        /// 比系统的GetComponent更加健壮：如果GameObject为null, 返回null；如果参数为null, Unity系统报错
        /// 前缀Ex表示是Extension
        /// </summary>
        public static T GetComponentEx<T>(this GameObject obj, ErrorBehaviour ifNotExist = ErrorBehaviour.LogError) where T : Component
        {
            // A null GameObject is reported through HandleError and yields null, or throws when
            // ifNotExist is Throw.
            if (obj == null)
            {
                HandleError("Get Component Ex fail: obj is null", ifNotExist);
                return null;
            }
            var t = obj.GetComponent<T>();
            if (t == null)
            {
                // A missing component is reported, but the null result is still returned unless
                // the behaviour throws.
                HandleError(string.Format("GameObject {0} must have a {1} component on it.", obj, typeof(T).Name), ifNotExist);
            }
            return t;
        }

        /// <summary>
        /// 获得GameObject[]中每个选项的组件，如果有问题输出Warning 或者 throw Exception。
        /// 比系统的GetComponent更加健壮：如果GameObject为null, 返回null；如果参数为null, Unity系统报错
        /// </summary>
        public static T[] GetComponentEx<T>(this GameObject[] objs, ErrorBehaviour ifNotExist = ErrorBehaviour.LogError) where T : Component
        {
            if (objs == null)
            {
                HandleError("Get Component Ex fail: array is null", ifNotExist);
                return null;
            }
            // The result keeps the input's length and order; each missing component or null entry
            // leaves null in its slot and is reported separately.
            T[] ts = new T[objs.Length];
            for (int i = 0; i < objs.Length; ++i)
            {
                GameObject obj = objs[i];
                ts[i] = obj.GetComponentEx<T>(ifNotExist);
            }
            return ts;
        }
        #endregion

        #region GetComponentInChildrenEx
        /// <summary>
        /// 寻找子节点的特定组件（加Ex表明是Extension)，只返回第一个匹配的组件；如果有问题输出Warning 或者 throw Exception。
        /// 比系统的GetComponentInChildren更加有益：如果GameObject为null, 返回null；如果参数为null, Unity系统报错
        /// 添加了 ErrorBehaviour 1, ErrorBehaviour 2, 可以指定错误的处理方式
        /// </summary>
        /// <param name="directChildren">真正的直属子节点（排除自己和比艾草更深层的子节点，避免混淆）</param>
        public static Component GetComponentInChildrenEx(this GameObject obj, System.Type comp, ErrorBehaviour ifNotExist = ErrorBehaviour.LogError,
            ErrorBehaviour ifMoreThanOne = ErrorBehaviour.LogWarn, bool directChildren = false, bool includeInactive = true)
        {
            // A null obj returns null at once, without reporting through ifNotExist.
            if (obj == null) return null;
            //没有考虑comp为null的情况；系统返回null

            //获得所有的子节点的组件
            Component[] cs = obj.GetComponentsInChildren(comp, includeInactive);
            // directChildren keeps only components whose transform's parent is obj, which drops
            // obj's own component and any deeper descendants.
            if (directChildren && cs != null)
            {
                //筛选直属子节点
                cs = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(cs, com => com != null && com.transform.parent == obj.transform));
            }
            //对组件进行检查
            if (cs == null || cs.Length == 0) //子节点不存在
            {
                // An empty result after filtering counts as missing and is reported per
                // ifNotExist.
                HandleError(string.Format("GameObject {0} must have a {1} component in its children.", obj, comp.Name), ifNotExist);
                return null;
            }
            // Several matches are reported unless ifMoreThanOne is Ignore, but the first entry in
            // the lookup order is still returned.
            if (cs.Length > 1 && ifMoreThanOne != ErrorBehaviour.Ignore) //子节点太多；
            {
                HandleError(string.Format("GameObject {0} have more than one {1} component in its children, which may cause UI errors.", obj, comp.Name), ifMoreThanOne);
            }
            return cs[0];
        }

        /// <summary>
        /// 寻找子节点的特定组件（加Ex表明是Extension)，只返回第一个匹配的组件；如果有问题输出Warning 或者 throw Exception。
        /// 比系统的GetComponentInChildren更加有益：如果GameObject为null, 返回null；如果参数为null, Unity系统报错
        /// 添加了 ErrorBehaviour 1, ErrorBehaviour 2, 可以指定错误的处理方式
        /// </summary>
        /// <param name="directChildren">真正的直属子节点（排除自己和比艾草更深层的子节点，避免混淆）</param>
        public static T GetComponentInChildrenEx<T>(this GameObject obj, ErrorBehaviour ifNotExist = ErrorBehaviour.LogError,
            ErrorBehaviour ifMoreThanOne = ErrorBehaviour.LogWarn, bool directChildren = false) where T : Component
        {
            //没有考虑comp为null的情况；系统返回null
            return GetComponentInChildrenEx(obj, typeof(T), ifNotExist, ifMoreThanOne, directChildren) as T;
        }

        #endregion

        #region HandlError
        private static void HandleError(string info, ErrorBehaviour behaviour)
        {
            // The four logging values are cast straight to LogMan.Tag, so each logs at the tag
            // sharing its numeric value.
            switch (behaviour)
            {
                case ErrorBehaviour.LogVerbose:
                case ErrorBehaviour.LogInfo:
                case ErrorBehaviour.LogWarn:
                case ErrorBehaviour.LogError:
                    LogMan.LogWithLevel((LogMan.Tag)behaviour, info, false);
                    break;
                case ErrorBehaviour.Throw:
                    // Throw raises ArgumentNullException carrying the message, whatever the kind
                    // of failure. Values without a case, such as Ignore, do nothing.
                    throw new ArgumentNullException(info);
            }
        }
        #endregion

        #endregion

        #region UI修改扩展方法

        public static void SetButtonScaleEnableEx(this GameObject go, bool enable)
        {
            if (go != null)
            {
                // Enables or disables the press-scale and color-tint components independently; a
                // missing component is skipped.
                var buttonScale = go.GetComponent<UIButtonScale>();
                if (buttonScale) buttonScale.enabled = enable;

                var bc = go.GetComponent<UIButtonColor>();
                if (bc) bc.enabled = enable;
            }
        }

        public static void SetButtonScaleEnableEx(this Collider go, bool enable)
        {
            if (go != null)
            {
                var buttonScale = go.GetComponent<UIButtonScale>();
                if (buttonScale) buttonScale.enabled = enable;

                var bc = go.GetComponent<UIButtonColor>();
                if (bc) bc.enabled = enable;
            }
        }

        public static void SetTransparentTextureEx(this UITexture go, Material mat)
        {
            if (go != null)
                go.material = mat;
        }

        public static void SetTextureEx(this UITexture go, Texture texture)
        {
            if (go != null)
                go.mainTexture = texture;
        }

        /// <summary>
        /// 获取UITexture的主纹理
        /// </summary>
        public static UnityEngine.Texture GetTextureEx(this UITexture go)
        {
            if (go != null)
                return go.mainTexture;
            return null;
        }

        /// <summary>
        /// 清空UITweener的回调函数若参数不为Nil，则添加为回调
        /// </summary>
        public static void SetOnFinishedEx(this UITweener tweener, LuaFunction del)
        {
            if (tweener != null)
            {
                // Clearing first means repeated calls replace the callback instead of stacking
                // several. The Lua function is wrapped so it is invoked through Call.
                tweener.onFinished.Clear();
                if (del != null)
                    EventDelegate.Add(tweener.onFinished, () => del.Call());
            }
        }

        /// <summary>
        /// 清空onFinished回调
        /// </summary>
        public static void RemoveOnFinishedEx(this UITweener tweener)
        {
            if (tweener != null)
            {
                tweener.onFinished.Clear();
            }
        }

        #endregion
    }
}
