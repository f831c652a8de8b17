/*
 * Holds the localized lines shown on the about screen and exposes them through Contents, which
 * never returns null.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// “关于我们”的信息
    /// </summary>
    [Serializable]
    [XmlType("aboutinfoconst")]
    public sealed class ConfAboutInfoConst
    {
        /// <summary>
        /// Shared empty array returned when contents is unset, so callers can loop without a null
        /// check.
        /// </summary>
        private static readonly string[] DummyContents = new string[0];

        /// <summary>
        /// 显示的“关于我们”的信息
        /// </summary>
        [Locale]
        public string[] contents;

        /// <summary>
        /// “关于我们”的信息
        /// </summary>
        public string[] Contents {
            get {return this.contents ?? DummyContents;}
        }
    }
}
