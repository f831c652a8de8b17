/*
 * Draws a boxed vertical GUILayout group labelled with the key and closes it on dispose, so it
 * belongs in a using block.
 */
using UnityEngine;
using System;

namespace CALTAVIA.Unity
{
    public class ConsoleContentSettingArea : IDisposable
    {
        public ConsoleContentSettingArea(string key)
        {
            var indent = string.Format("                                                                                     {0}", key);
            GUILayout.BeginVertical("box");
            GUILayout.Label(indent);
        }

        void IDisposable.Dispose()
        {
            // Closes the group opened in the constructor, so each instance must be disposed
            // exactly once.
            GUILayout.EndVertical();
        }
    }
}
