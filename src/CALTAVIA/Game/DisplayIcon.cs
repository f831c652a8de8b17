using System;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Each value has its own bit, so several flags can be combined and tested with bitwise AND.
    /// </summary>
    [Flags]
    public enum DisplayIconFlag : uint
    {
        /// <summary>
        /// 没有任何标志位
        /// </summary>
        None = 0,
        /// <summary>
        /// New 为'新物品'标志位，在物品刚得到时出现
        /// </summary>
        New = 1,
        /// <summary>
        /// Select 为'已选定'标志位，某些界面下用以标识选定物品
        /// </summary>
        Select = 1 << 1,
        /// <summary>
        /// StoneFragment 为'可镶嵌'标志位，用以提示装备可镶嵌
        /// </summary>
        StoneFragment = 1 << 2,
        /// <summary>
        /// MagicCurPos 为'在磁石图标上'标志位
        /// </summary>
        MagicCurPos = 1 << 3,
        /// <summary>
        /// MagicEquiped 代表'磁石已装备'标志位
        /// </summary>
        MagicEquiped = 1 << 4,
        /// <summary>
        /// Indicator 为'指示'标志位，任务物品等需要重点指示的物品可以使用该标志位
        /// </summary>
        Indicator = 1 << 5,
        /// <summary>
        /// 全部标志位
        /// </summary>
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// Normal is 0, so it means no status bit is set.
    /// </summary>
    [Flags]
    public enum DisplayIconStatus : uint
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 隐藏图标
        /// </summary>
        Invisible = 1,
        /// <summary>
        /// 禁用图标交互
        /// </summary>
        Disabled = 1 << 1,
        /// <summary>
        /// 图标变灰
        /// </summary>
        Darken = 1 << 2,
        /// <summary>
        /// 图标变透明
        /// </summary>
        Transparent = 1 << 3,
        /// <summary>
        /// 高亮显示
        /// </summary>
        Highlighted = 1 << 4,
        /// <summary>
        /// 全部状态
        /// </summary>
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// CreateTipCmd builds the tooltip command from Data when the icon is asked for its tip.
    /// </summary>
    public interface IDisplayIcon
    {
        String Icon { get; }
        String Title { get; }
        DisplayIconStatus Status { get; }
        DisplayIconFlag Flag { get; }
        Object Data { get; }
        TipCmdCreator CreateTipCmd { get; }
    }


    public interface IIconContent
    {
        string Sprite { get; }
    }


    public interface ILabelContent
    {
        string Text { get; }
    }


    public interface IIconWithCountContent
    {
        IIconContent IconContent { get; }

        int Count { get; }
        /// <summary>
        /// When this is true, a count of zero or less is not shown.
        /// </summary>
        bool HideNonpositiveCount { get; }
    }


    public interface IScriberContent
    {
        object IconData { get; }
        string Name { get; }
        string Text { get; }
    }

    /// <summary>
    /// The new IconData gives a typed value and hides the object version.
    /// </summary>
    public interface IScriberContent<T> : IScriberContent
    {
        new T IconData { get; }
    }

    public interface IItemScriberContent : IScriberContent<ConfItem>
    {
        int Count { get; }
    }
}
