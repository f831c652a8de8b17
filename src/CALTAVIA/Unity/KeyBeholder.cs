using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Debug overlay made by GameObjectUtil.ShowKeyInfo: shows the keys held down this frame in
    /// the top-left corner of the screen.
    /// </summary>
    public class KeyBeholder : MonoBehaviour
    {
        static readonly KeyCode[] allKeys = (KeyCode[])Enum.GetValues(typeof(KeyCode));

        private readonly List<string> held = new List<string>();
        private string text = string.Empty;

        void Update()
        {
            held.Clear();
            for (int i = 0; i < allKeys.Length; ++i)
            {
                if (Input.GetKey(allKeys[i]))
                    held.Add(allKeys[i].ToString());
            }
            text = string.Join("+", held.ToArray());
        }

        void OnGUI()
        {
            if (text.Length > 0)
                GUI.Label(new Rect(10, 10, 400, 30), text);
        }
    }
}
