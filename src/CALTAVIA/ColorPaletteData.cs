/*
 * An asset that holds a list of key and color pairs, with each entry serializable so Unity can
 * store it inside the asset.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security;

namespace CALTAVIA
{
    public class ColorPaletteData : ScriptableObject
    {
        public List<ColorPaletteItem> Data = new List<ColorPaletteItem>();
    }

    [System.Serializable]
    public class ColorPaletteItem
    {
        public string ColorKey;
        public Color Color;
    }
}
