/*
 * Defines the base status entry, which carries a key and an ApplyStatus method that does nothing
 * unless a subclass overrides it. The static UIStatus class adds GameObject extension methods that
 * switch a whole hierarchy to one status, chosen by key or by index. Each method visits every
 * UITransformStatus under root first and then every UIRectStatus.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 用于记录控件的显示状态，以便进行快速切换显示
    /// </summary>
    [Serializable]
    public class UIStatusData
    {
        public string key = "";

        public virtual void ApplyStatus(GameObject go)
        {
        }
    }

    /// <summary>
    /// 控件状态设置类
    /// </summary>
    public static class UIStatus
    {
        /// <summary>
        /// 根据传入的key切换控件状态
        /// </summary>
        public static void SetStatus(this GameObject root, string key)
        {
            // A null root is ignored rather than throwing.
            if (root == null)
                return;
            // Passing true includes inactive children, so a status that turns an object back on
            // can still reach it.
            foreach (var s in root.GetComponentsInChildren<UITransformStatus>(true))
            {
                s.SetStatus(key, false);
            }
            foreach (var s in root.GetComponentsInChildren<UIRectStatus>(true))
            {
                s.SetStatus(key, false);
            }
        }

        /// <summary>
        /// 根据传入的状态index切换控件状态
        /// </summary>
        public static void SetStatus(this GameObject root, int index)
        {
            if (root == null)
                return;
            // The same order applies by index: all transform statuses first, then all rect
            // statuses.
            foreach (var s in root.GetComponentsInChildren<UITransformStatus>(true))
            {
                s.SetStatus(index, false);
            }
            foreach (var s in root.GetComponentsInChildren<UIRectStatus>(true))
            {
                s.SetStatus(index, false);
            }
        }
    }
}
