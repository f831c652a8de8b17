/*
 * Temporarily replaces GUI.backgroundColor inside a using block and puts the previous colour back
 * when the block is disposed.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class BackGroundColor : System.IDisposable
    {
        private Color orgColor;
        public BackGroundColor(Color color)
        {
            orgColor = GUI.backgroundColor;
            GUI.backgroundColor = color;
        }

        public void Dispose()
        {
            GUI.backgroundColor = orgColor;
        }
    }
}
