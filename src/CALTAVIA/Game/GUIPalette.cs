/*
 * Finds a named color in a serialized list by walking it in order and comparing names
 * case-insensitively. The first match wins, and no match or a null list gives white.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIPalette : MonoBehaviour
    {
        [Serializable]
        public struct ReservedColor
        {
            public string Name;

            public Color Color;
        }

        [SerializeField]
        private ReservedColor[] colors;

        public Color GetColor(string name)
        {
            var length = colors == null ? 0 : colors.Length;
            for (var i = 0; i < length; ++i)
            {
                var color = colors[i];
                if (string.Equals(name, color.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return color.Color;
                }
            }

            return Color.white;
        }

    }

}
