/*
 * Bit flags that select LayoutView behaviours; options combine by OR, for example Selectable |
 * MultiSelectable is 32 | 64 = 96.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// LayoutView 支持的工作模式
    /// </summary>
    [Flags]
    public enum UILayoutViewOption
    {
        // 无特殊项
        None = 0,

        InactivityItem = 1 << 0,
        DisabledItem = 1 << 1,

        MultiLevel = 1 << 2,
        Foldable = 1 << 3,
        MultiUnfolded = 1 << 4,

        Selectable = 1 << 5,    
        MultiSelectable = 1 << 6,

        Deletable = 1 << 7,
        Finishable = 1 << 8,
        ReverseHorizontal = 1 << 9, 
    };
}
