/*
 * Growth-advice tip row holding an integer pair named interval and a localized description.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("growadvicestartip")]
    public class ConfGrowAdviceStarTip
    {
        [ID]
        public int id;

        public ConfIntIntPair interval;

        [LocaleAttribute]
        public string desc;
    }
}
