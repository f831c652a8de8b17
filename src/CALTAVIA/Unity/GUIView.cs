/*
 * Base MonoBehaviour for UI views: it caches its GameObject and Transform, registers itself with
 * InstanceChecker on Awake, and plays animations defined by a UIAnimation component on the same
 * object. The play methods ask UIAnimation to build a WindowAnimation, attach the listener, hand
 * it to UIAnimationMan.Instance and return it. They return null when there is no UIAnimation or no
 * matching animation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public abstract class GUIView : MonoBehaviour
    {
        private GameObject mGo;
        /// <summary>
        /// Lazy caches: Awake fills both, and the getters refill them if they are still null, e.g.
        /// when accessed before Awake.
        /// </summary>
        protected GameObject CacheGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }

        private Transform mTrans;
        public Transform CacheTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

        /// <summary>
        /// Looked up lazily from the same GameObject by the play methods; GUIWindow also sets it in
        /// InitWindow.
        /// </summary>
        protected UIAnimation mUIAnimation;

        public void SetActiveEx(bool active)
        {
            CacheGameObject.SetActiveEx(active);
        }


        void Awake()
        {
            mGo = gameObject;
            mTrans = transform;
            OnAwake();
        }

        void OnAwake()
        {
            InstanceChecker.Moniter("GUIView", this);
        }


        #region 界面动画
        /// <summary>
        /// 播放自己的动画（尽量使用预定义动画列表中的动画，引用代码部分废弃）
        /// </summary>
        /// <param name="condition">自动播放，手动播放</param>
        /// <param name="animName">动画名称</param>
        /// <param name="listener">动画事件监听器</param>
        /// <returns></returns>
        public WindowAnimation PlayUIAnimation(AnimationPlayCondition condition, string animName = null, AnimationEventListener listener = null)
        {
            //获取界面动画
            if (mUIAnimation == null)
                mUIAnimation = GetComponent<UIAnimation>();

            // Once found, the component is reused; while it is missing, the lookup repeats on
            // every call and null is returned.
            if (mUIAnimation != null)
            {
                //找到所有名称匹配的动画，之渊文件中的动画
                var anim = mUIAnimation.CreateAnimation(condition, animName);

                if (anim != null)
                {
                    anim.AddAnimationListener(listener);
                    UIAnimationMan.Instance.AddAnim(anim);
                    return anim;
                }
            }

            return null;
        }

        /// <summary>
        /// 播放对应界面的动作
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="animName"></param>
        /// <param name="listener"></param>
        /// <param name="reassignedtarget"></param>
        /// <returns></returns>
        public WindowAnimation PlayUIAnimationExtension(AnimationPlayCondition condition, string animName = null, AnimationEventListener listener = null, List<GameObject> reassignedtarget = null)
        {
            //获取界面动画
            if (mUIAnimation == null)
                mUIAnimation = GetComponent<UIAnimation>();

            if (mUIAnimation != null)
            {
                //找到所有名称匹配的动画，之渊文件中的动画
                var anim = mUIAnimation.CreateAnimation(condition, animName);

                if (anim != null)
                {
                    // Targets replace the sub-animations' targets by index, e.g. two GameObjects
                    // retarget anims[0] and anims[1]. With more targets than sub-animations, an
                    // error is logged and the loop stops, and the animation still plays with the
                    // targets already set.
                    for (var i = 0; reassignedtarget != null && i < reassignedtarget.Count; i++)
                    {
                        if (i >= anim.anims.Length)
                        {
                            LogMan.Error("PlayUIAnimationExtension: 错误！动画配置错误！");
                            break;
                        }
                        anim.anims[i].SetTarget(new UIWidgetAnimationTarget(reassignedtarget[i]));
                    }

                    anim.AddAnimationListener(listener);
                    UIAnimationMan.Instance.AddAnim(anim);
                    return anim;
                }
            }

            return null;
        }
        #endregion
    }
}
