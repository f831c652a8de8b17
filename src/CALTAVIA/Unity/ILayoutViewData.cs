using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// 表示数据对象能动态启用和停用，以避免加载和平时的资源开销
    /// 被禁用数据对象后，LayoutView 上的所有子项都会被隐藏
    /// </summary>
    public interface IUILayoutViewDataWithInactivity
    {
        /// <summary>
        /// When Active is false, every item of the layout view is hidden, so nothing loads.
        /// </summary>
        bool Active { get; set; }
    }

    /// <summary>
    /// 表示数据对象能改变禁用状态
    /// 被禁用数据对象后，LayoutView 上的当前子项也会被禁用，并不会显示
    /// </summary>
    public interface IUILayoutViewDataDisable
    {
        bool Disabled { get; set; }
    }

    /// <summary>
    /// 表示数据对象能改变选择状态
    /// 被选择的对象，会被 LayoutView 呈现在特殊的背景上，以便玩家区分
	///   LayoutView 可支持仅单选功能，多选走 IUILayoutViewDataSelected
    /// </summary>
    public interface IUILayoutViewDataSelectable
    {
        /// <summary>
        /// Setting Selected only has an effect when Selectable is true.
        /// </summary>
        bool Selected { get; set; }
        bool Selectable { get; }
    }

    /// <summary>
    /// 表示数据对象能改变知否结束状态
    /// 被设置完成的对象，会被 LayoutView 呈现在特殊的背景上，以便玩家区分
    /// </summary>
    public interface IUILayoutViewDataFinishable
    {
        bool Finished { get; set; }
    }

    /// <summary>
    /// 表示数据对象能改变设置删除状态
    /// 被设置删除的对象，会被 LayoutView 呈现在特殊的背景上，以便玩家区分
    /// </summary>
    public interface IUILayoutViewDataDeletable
    {
        bool Deleted { get; set; }
    }

    /// <summary>
    /// 表示对象存在等级的非平铺信息
    /// LayoutView 呈现多级数据时需要
    /// </summary>
    public interface IUILayoutViewDataWithLevel
    {
        int Level { get; }
    }

    /// <summary>
    /// 表示数据对象能在 LayoutView 上展开信息和折叠信息
    /// LayoutView 呈现多级数据时需要
    /// </summary>
    public interface IUILayoutViewDataFoldable
    {
        bool Folding { get; set; } 
        /// <summary>
        /// This property blocks all folding and unfolding, while the next one blocks only the
        /// manual kind.
        /// </summary>
        bool DisableFoldOrUnFold { get; set; }                       //是否禁止展开或折叠
        bool DisableManualFold { get; set; }                         //是否禁止手动展开或合并
        /// <summary>
        /// This counts how many times the level above has folded, so an item shows only when the
        /// count is 0.
        /// </summary>
        int FoldedByUpperLevel { get; set; }                         //高一层级的数据对象的折叠次数
    }

}
