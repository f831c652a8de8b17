/*
 * Temporarily sets GUI.color for a block of IMGUI drawing. Alloc saves the current color and
 * applies the new one. Dispose restores the saved color and returns the pooled object, so wrap it
 * in a using statement.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    #region BlockSetting    

    public class GUIBlockColor : IDisposable
    {
        Color prevColor;

        public static GUIBlockColor Alloc(Color color)
        {
            var block = ObjectPool<GUIBlockColor>.Alloc();
            block.Begin(color);
            return block;
        }

        public void Dispose()
        {
            GUI.color = prevColor;
            ObjectPool<GUIBlockColor>.Dealloc(this);
        }

        void Begin(Color color)
        {
            prevColor = GUI.color;
            GUI.color = color;
        }
    }

    public class GUIStyleBlock
    {
        public static GUIBlockColor Color(Color color)
        {
            return GUIBlockColor.Alloc(color);
        }
    }

    #endregion
}
