/*
 * Shared decoration row with type, Locale name and description, icons and quality; its properties
 * translate the Locale keys on each read, and NameWithColor colors the name by quality.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("decorationbase")]
    public class ConfHomeLandDecorationBase
    {
        /// <summary>
        /// Members take implicit values 0 and 1 in declaration order.
        /// </summary>
        public enum DecorationType
        {
            DecorationPaper,
            DecorationGoods
        }
        [ID]
        public int id;
        public DecorationType type;
        [Locale]
        public string name;
        [Locale]
        [Optional]
        public string desc1;
        [Optional]
        [Sprite]
        public string icon_path;
        [Optional]
        [Sprite]
        public string icon_frame_path;
        public int quality;

        public string NameWithColor { get { return QualityColorTool.GetColoredStrFromLocaleAndQuality(name, quality); } }
        public string Name { get { return Locale.L(name); } }
        public string Description1 { get { return Locale.L(desc1); } }
    }
}
