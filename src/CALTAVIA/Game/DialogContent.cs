/*
 * Content objects carry the data for one dialog control. The non-generic base lets mixed contents
 * share a DialogContent array and report the control type they need; the generic base binds the
 * matching control once it is supplied.
 */
using CALTAVIA.Unity;
using System;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 对话框组成控件的数据，须知：
    /// 在创建时初始化其数据，赋值到Control上去。禁止与表生死绑定。
    /// 在结束时回收其数据
    /// 
    /// 不需要同 CALTAVIA.Unity.Window 相似地生灭。
    /// 在生时克隆一份表数据到Content上使用
    /// 在灭时 回收Content
    /// </summary>
    public abstract class DialogContent
    {
        public abstract Type ControlType { get; }

        public abstract void SetControl(GUIDialogControl control);
    }

    public abstract class DialogContent<T> : DialogContent where T : GUIDialogControl
    {
        // Control的设置/删除必须保证内部数据和外表的数据的同步。
        // 换而言之，如果需要做到内部更新，请自行写逻辑做这个事情。
        // 并不建议这么做。
        // 内部更新会出现界面视觉误导现象。

        public override Type ControlType
        {
            get { return typeof(T); }
        }

        public T Control { get; protected set; }

        public override void SetControl(GUIDialogControl control)
        {
            // A control of another type leaves Control null because of the as cast.
            Control = control as T;
        }
    }
}
