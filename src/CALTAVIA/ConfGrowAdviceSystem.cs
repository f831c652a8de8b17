/*
 * One advised system: a module name, an expected value, a float weight, a localized title and
 * description, an obtain-way type and an icon path.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("growadvicesystem")]
    public class ConfGrowAdviceSystem
    {
        public ModuleName module_name;

        public int expected_value;

        public float weight;

        [LocaleAttribute]
        public string title;

        [LocaleAttribute]
        public string desc;

        public ConfObtainWay.WayType path;

        public string iconPath;
    }
}
