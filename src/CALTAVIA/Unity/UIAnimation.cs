/*
 * Holds a component's animation collections and builds a WindowAnimation from the first one that
 * matches a play condition and an optional name. A static set of predefined collections, filled
 * from a UIAnimationStore or an array, is shared by every instance and searched by name.
 * UIAnimationItemTarget pairs a name with a GameObject for serialized data.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 屏幕UI动画组件对象
    /// </summary>
    [DisallowMultipleComponent]
    public class UIAnimation : MonoBehaviour
    {
        //声明的动画文件的存储位置
        public const string CustomBundleName = "ui_animation";

        /// <summary>
        /// Searched in order by CreateAnimation, so earlier entries win when several match.
        /// </summary>
        public UIAnimationCollection[] animationCollections; //动画集合

        /// <summary>
        /// 根据动画播放条件与名称查找并返回动画对象
        /// </summary>
        public WindowAnimation CreateAnimation(AnimationPlayCondition condition, string animName = null)
        {
            WindowAnimation retAnim = null;
            if (animationCollections != null)
            {
                for (int i = 0; i < animationCollections.Length; ++i)
                {
                    var col = animationCollections[i];
                    // A null or empty animName matches any name; only the condition must agree.
                    if (col != null && col.playCondition == condition && (string.IsNullOrEmpty(animName) || col.name == animName))
                    {
                        retAnim = col.CreateWindowAnimation(this, true); //递归创建窗口动画，对某个孙子节点的动画组件
                        break;
                    }
                }
            }
            return retAnim;
        }

        /// <summary>
        /// 预定义动画集合，集体管理无动画对象
        /// </summary>
        static UIAnimationCollection[] customPredefinedAnimations = null;

        /// <summary>
        /// Objects that are not a UIAnimationStore are ignored, and the previous set is kept.
        /// </summary>
        public static void SetCustomPredefinedAnimations(Object store)
        {
            if (store is UIAnimationStore)
            {
                customPredefinedAnimations = (store as UIAnimationStore).animationCollections;
            }
        }

        public static void SetCustomPredefinedAnimations(UIAnimationCollection[] cols)
        {
            // Replaces the shared set for all instances; null clears it.
            customPredefinedAnimations = cols;
        }

        /// <summary>
        /// 获取自定义预定义动画
        /// </summary>
        /// <param name="name">预定义动画名称</param>
        /// <returns></returns>
        public UIAnimationCollection GetCustomPredefinedAnimation(string name)
        {
            if (customPredefinedAnimations == null) return null;
            for (var i = 0; i < customPredefinedAnimations.Length; ++i)
            {
                // A null or empty name never matches; the first collection with that name is
                // returned.
                if (customPredefinedAnimations[i].name == name && !string.IsNullOrEmpty(name))
                {
                    return customPredefinedAnimations[i];
                }
            }
            return null;
        }
    }

    [System.Serializable]
    public class UIAnimationItemTarget
    {
        public string name;
        public GameObject target;
    }
}
