/*
 * Looks up named colors from a palette asset that is read into a static dictionary on first use
 * and then marked for unload, so later calls use only the dictionary. Missing keys give white.
 * Init builds the seven quality color strings and hands them to the quality color tool.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public static class ColorPaletteTool
    {
        static Dictionary<string, Color> data;
        public static Color GetColor(string key)
        {
            if (data == null)
            {
                data = new Dictionary<string, Color>();
                ColorPaletteData sd = Singleton<ResourceManAsync>.Instance.GetLoadedMainAsset<ColorPaletteData>("palettedata");
                // Dictionary.Add throws on a duplicate key in the asset.
                for (int i = 0; i < sd.Data.Count; i++)
                {
                    ColorPaletteItem item = sd.Data[i];
                    data.Add(item.ColorKey, item.Color);
                }
                // 用完即销毁
                Singleton<ResourceManAsync>.Instance.MarkUnloadMainAndDependent("palettedata");
            }
            
            if (data != null)
            {
                if (data.ContainsKey(key))
                    return data[key];
            }
            return Color.white;
        }

        public static string GetColorHtmlString(string key)
        {
            Color colorData = GetColor(key);
            return ColorUtility.ToHtmlStringRGBA(colorData);
        }

        public static void Init()
        {
            using (TempList<string> desc = TempList<string>.Alloc())
            {
                // Fills positions 0 to 6 with quality levels 1 to 7 in order.
                for (int i = 1; i <= 7; i++)
                {
                    desc.Add(GetColorHtmlString("quality.color.lv" + i));
                }
                QualityColorTool.SetQualityColorStrings(desc.ToArray());
            }
        }

        public static Color GetColorFromQuality(int quality)
        {
            // Only qualities 1 to 7 are looked up; 0 or 8 returns white at once.
            if (quality > 0 && quality <= 7)
            {
                return GetColor(string.Format("quality.color.lv{0}", quality));
            }
            return Color.white;
        }
    }
}
