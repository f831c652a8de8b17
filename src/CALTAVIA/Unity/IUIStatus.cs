using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// 挂接此脚本的UIWidget会被IUIStatus的实现(UIView/UIWindow/UIPanel/...)管理
    /// </summary>
    public interface IUIStatus
    {
        // 改变状态
        void SetStatus(int value, bool recursive);

        // 改变状态并设置递归应用
        void SetStatus(int value, bool recursive, bool forceApply);

        // 改变状态(基于名字)
        void SetStatus(string key, bool recursive);

        // 改变状态并设置递归应用(基于名字)
        void SetStatus(string key, bool recursive, bool forceApply);
    };
}
