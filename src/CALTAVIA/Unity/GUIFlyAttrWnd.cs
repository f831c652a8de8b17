/*
 * Shows short floating text labels over a window. Callers queue labels with AddFlyLabel or
 * AddAttrLabels. PlayFlyLabelAnimations then clones one prefab per label from bundles preloaded in
 * OnPreloadBeforeShow, parents it under flyEffRoot, sets and shakes its text, and stacks the
 * children vertically. Each label then flies toward the point the subclass returns from
 * GetLabelWorldPostion while shrinking, or fades in place, and is destroyed when that animation
 * finishes. Tracked animations let ClearAllFlyLabelAnimations, run on hide, finish them early and
 * drop queued labels. AttrsMinus computes per-attribute differences to feed AddAttrLabels.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Game;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 飘属性界面通用管理：将同种属性的界面归为一类
    /// <para>dynamic_flyattr：动态属性界面，即界面在运行时会发生改变的属性</para>
    /// <para>upgrade_flyattr：升级属性界面，就是升级时属性的飘动界面，只做展示，展示后即销毁</para>
    /// <para>state_flyattr：状态属性界面，界面本身不是常驻的(如状态过期自动销毁)，但是状态时间到时，界面会再次刷新</para>
    /// </summary>
    public abstract class GUIFlyAttrWnd : GUIWindow
    {
        /// <summary>
        /// The final phase starts after delay + timeScale1st + timePause2nd and lasts
        /// timeFlyAndZoom3rd. With the defaults it runs from 0.8 s to 1.5 s after the delay, which
        /// is also when the finish callback fires.
        /// </summary>
        public float timeScale1st = 0.3f;
        public float timePause2nd = 0.5f;
        public float timeFlyAndZoom3rd = 0.7f;

        private bool flyAnimationNoCancel = false;
        /// <summary>
        /// Holds the animations that ClearAllFlyLabelAnimations forces to finish: per-label
        /// position or fade animations, the delay reveal and the final callback.
        /// </summary>
        protected HashSet<AnimationBase> allAnimations = new HashSet<AnimationBase>();

        /// <summary>
        /// Labels queued since the last play; PlayFlyLabelAnimations consumes it and empties it.
        /// </summary>
        List<FlyContent> contents = new List<FlyContent>();

        /// <summary>
        /// GetBundleName indexes this array by (int)LabelType, so a LabelType value outside 0 to 1
        /// throws.
        /// </summary>
        protected static readonly string[] bundleNames = new string[] { "ui_flappy_text_title", "ui_flappy_text" };
        private bool isPlaying = false;
        public Transform flyEffRoot;

        /// <summary>
        /// 提示文字位置
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected abstract Vector3 GetLabelWorldPostion(LabelPosition pos, int index);

        protected static string GetBundleName(LabelType type)
        {
            return bundleNames[(int)type];
        }

        #region Operation

        /// <summary>
        /// 预先加载相关资源
        /// </summary>
        /// <param name="operations"></param>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);
            // Bundles are queued for loading only when a fly root is assigned, since labels are
            // cloned from them under that root.
            if (RootTransform)
            {
                foreach (var v in bundleNames)
                {
                    operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(v));
                }
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Finishes and forgets running label animations so they do not keep running after the
            // window is hidden.
            ClearAllFlyLabelAnimations();
        }

        /// <summary>
        /// 清空动画
        /// </summary>
        public void ClearAllFlyLabelAnimations()
        {
            flyAnimationNoCancel = true;
            foreach (var v in allAnimations)
            {
                // Only unfinished animations are forced to finish. The set and the queue are then
                // cleared, so labels added but not yet played are dropped.
                if (v.State != UIAnimationState.Finished)
                    v.Finish();
            }
            allAnimations.Clear();
            contents.Clear();
        }
        #endregion
        #region Layout
        /// <summary>
        /// 所有飘动属性重新布局计算
        /// </summary>
        protected void ReCalculateLayout()
        {
            // Two passes are needed: the first relayouts each child and sums the heights so the
            // stack can be centred, and the second assigns offsets from the top down.
            float totalHeight = 0;
            for (int i = 0, max = RootTransform.childCount; i < max; i++)
            {
                var child = RootTransform.GetChild(i);
                var layout = child.GetComponent(typeof(IDynamicLayout)) as IDynamicLayout;
                if (layout == null)
                    continue;
                layout.Relayout();
                totalHeight += layout.GetHeight();
            }
            // For example, heights 40, 30 and 30 give a total of 100 and a start of 50, so the
            // offsets become 50, 10 and -20. Children without IDynamicLayout are skipped in both
            // passes and take no space.
            float start = totalHeight * 0.5f;
            for (int i = 0; i < RootTransform.childCount; i++)
            {
                var child = RootTransform.GetChild(i);
                var layout = child.GetComponent(typeof(IDynamicLayout)) as IDynamicLayout;
                if (layout == null)
                    continue;
                layout.SetVerticalOffset(start);
                start -= layout.GetHeight();
            }
        }

        /// <summary>
        /// 属性飘动父节点
        /// <para>并不是所有的飘动界面都是基于此UI，但是使用布局的界面，其父节点应该关联到此</para>
        /// </summary>
        protected Transform RootTransform
        {
            get { return flyEffRoot; }
        }

        #endregion

    	#region 缓动动画
        public void AddFlyLabel(string content, LabelType type, LabelPosition pos = LabelPosition.None, int index = 0)
        {
            // Only queues the label; nothing is created until PlayFlyLabelAnimations.
            contents.Add(new FlyContent { type = type, content = content, pos = pos, index = index });
        }
        public void PlayFlyLabelAnimations(Action finishCallback = null, float delay = 0)
        {
            flyAnimationNoCancel = true;
            isPlaying = true;
            // Labels whose bundle failed to clone keep a null flyText and are skipped in the second
            // loop below.
            for (int i = 0, max = contents.Count; i < max; ++i)
            {
                var go = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(GetBundleName(contents[i].type));
                if (go)
                {
                    GameObjectUtil.SetParent(go, RootTransform, false);
                    var text = go.GetComponent<GUIFlyText>();
                    // The text component is stored so the second loop can animate the label and
                    // later destroy it.
                    contents[i].flyText = text;
                    SetLabelTextAndShakeIt(text.label, contents[i].content, delay);
                }
            }
            // Layout runs after the whole batch is parented, so the centred stack includes every
            // new label.
            ReCalculateLayout();
            if (delay > 0)
            {
                // With a delay, the whole fly root stays hidden until an empty animation of that
                // length ends, so the labels appear only when their timeline starts.
                flyEffRoot.SetActiveEx(false);
                EmptyAnimation finalAnim = new EmptyAnimation(delay);
                finalAnim.AddAnimationListener(new AnimationEventListener()
                {
                    onFinish = evt =>
                    {
                        flyEffRoot.SetActiveEx(true);
                    },
                });
                allAnimations.Add(finalAnim);
                AddAnimation(finalAnim);
            }
            for (int i = 0, max = contents.Count; i < max; ++i)
            {
                if (contents[i].flyText == null)
                    continue;
                var pos = GetLabelWorldPostion(contents[i].pos, contents[i].index);
                AnimationBase anim = null;
                // A zero position from the subclass means no target: the label fades in place
                // instead of flying and shrinking to 0.2 scale.
                if (pos != Vector3.zero)
                {
                    anim = new AnimationPosition(contents[i].flyText.CacheTransform, contents[i].flyText.CacheTransform.position, pos, timeFlyAndZoom3rd, delay + timeScale1st + timePause2nd, Curve.SteeperEaseInOut);
                    AddAnimation(new AnimationScale(contents[i].flyText.CacheTransform, Vector3.one, Vector3.one * 0.2f, timeFlyAndZoom3rd, delay + timeScale1st + timePause2nd, Curve.EaseIn));
                }
                else
                {
                    anim = new AnimationWidgetAlpha(contents[i].flyText.label, 1, 0, timeFlyAndZoom3rd, delay + timeScale1st + timePause2nd);
                }
                // Copied into a local so each finish listener destroys its own label.
                var fly = contents[i].flyText;
                // Only the position or fade animation is tracked and carries the destroy listener;
                // the scale animation runs alongside it untracked.
                allAnimations.Add(anim);
                anim.AddAnimationListener(new AnimationEventListener()
                {
                    onFinish = evt => { DestroyFlyText(fly); },
                });
                AddAnimation(anim);
            }
            if (finishCallback != null)
            {
                // Lasts the full label timeline, so the callback fires when the last fly or fade
                // is due to end. isPlaying returns to false in this listener.
                EmptyAnimation finalAnim = new EmptyAnimation(delay + timeScale1st + timePause2nd + timeFlyAndZoom3rd);
                finalAnim.AddAnimationListener(new AnimationEventListener()
                {
                    onFinish = evt =>
                    {
                        isPlaying = false;
                        if (flyAnimationNoCancel) finishCallback();
                    },
                });
                AddAnimation(finalAnim);

                allAnimations.Add(finalAnim);
            }
            // Emptied so the next batch starts fresh; the created labels are now referenced
            // through their animations' listeners.
            contents.Clear();
        }

        private void DestroyFlyText(GUIFlyText flyText)
        {
            GameObjectUtil.Destroy(flyText.gameObject);
        }
        #endregion
        #region ShakeUI

        protected void SetLabelTextAndShakeIt(UILabel label, string text, float delay = 0)
        {
            if (label)
            {
                label.text = text;
                ShakeLabel(label, delay);
            }
        }

        public static void ShakeLabel(UILabel label, float delay = 0)
        {
            if (label)
            {
                // Static, so it can shake any label. The animation goes to the shared UI animation
                // manager and is not tracked by this window.
                var action = new ScaleShakeAnimation(label.cachedTransform, 1, 1.2f, 0.5f, delay);
                AddAnimation(action);
            }
        }

        public static void ShakeTransform(Transform tran, float delay = 0)
        {
            if (tran)
            {
                var action = new ScaleShakeAnimation(tran, 1, 1.2f, 0.5f, delay);
                AddAnimation(action);
            }
        }
        #endregion

        protected static void AddAnimation<T>(T animation) where T : AnimationBase
        {
            // Every animation runs on the global UI animation manager; this class only keeps
            // references in allAnimations.
            Bean<UIMan>.Instance.animationMan.AddAnim(animation);
        }
        #region Utility

        public static TempList<ConfCommonAttrSetPack> AttrsMinus(ConfCommonAttrSetPack[] old, ConfCommonAttrSetPack[] current)
        {
            // Returns one entry per current item, with its count minus the first old item of the
            // same id. For example, old {5: 10} and current {5: 14, 7: 3} give {5: 4, 7: 3}. Ids
            // present only in old are dropped, and a null current gives an empty list.
            var ret = TempList<ConfCommonAttrSetPack>.Alloc();
            if (current != null)
            {
                for (int i = 0, max = current.Length; i < max; ++i)
                {
                    var cur = new ConfCommonAttrSetPack();
                    ret.Add(cur);
                    cur.attrset_id = current[i].attrset_id;
                    cur.attrset_count = current[i].attrset_count;
                    if (old != null)
                    {
                        // Linear search for each item, so the cost grows with the product of both
                        // lengths.
                        var olditem = old.FirstOrDefault(x => x.attrset_id == current[i].attrset_id);
                        if (olditem != null)
                        {
                            cur.attrset_count -= olditem.attrset_count;
                        }
                    }
                }
            }
            return ret;
        }

        public bool IsFlyTextPlaying
        {
            get { return isPlaying; }
        }

        public static TempList<ConfCommonAttrSetPack> AttrsMinus(List<ConfCommonAttrSetPack> old, List<ConfCommonAttrSetPack> current)
        {
            // List overload following the same rules as the array version.
            var ret = TempList<ConfCommonAttrSetPack>.Alloc();
            if (current != null)
            {
                for (int i = 0, max = current.Count; i < max; ++i)
                {
                    var cur = new ConfCommonAttrSetPack();
                    ret.Add(cur);
                    cur.attrset_id = current[i].attrset_id;
                    cur.attrset_count = current[i].attrset_count;
                    if (old != null)
                    {
                        var olditem = old.FirstOrDefault(x => x.attrset_id == current[i].attrset_id);
                        if (olditem != null)
                        {
                            cur.attrset_count -= olditem.attrset_count;
                        }
                    }
                }
            }
            return ret;
        }

        public void AddAttrLabels(ConfCommonAttrSetPack[] attrs, String locale, LabelPosition pos)
        {
            for (int i = 0, max = attrs.Length; i < max; ++i)
            {
                // The loop index becomes the label's index, which is later passed to
                // GetLabelWorldPostion with the position.
                AddFlyLabel(Locale.L(locale,attrs[i].AttrSetName,attrs[i].AttrSetValue), LabelType.Content, pos, i);
            }
        }

        public void AddAttrLabels(IList<ConfCommonAttrSetPack> attrs, String locale, LabelPosition pos)
        {
            for (int i = 0, max = attrs.Count; i < max; ++i)
            {
                AddFlyLabel(Locale.L(locale, attrs[i].AttrSetName, attrs[i].AttrSetValue), LabelType.Content, pos, i);
            }
        }

        #endregion

        class FlyContent
        {
            public LabelType type;
            public string content;
            public LabelPosition pos;
            public int index;

            /// <summary>
            /// Filled during PlayFlyLabelAnimations; stays null when the clone fails, and the label
            /// is then skipped.
            /// </summary>
            public GUIFlyText flyText;
        }
    }
}
