/*
 * Holds one captain element's prestige and level, either read from a GCaptainPlane record or
 * starting from an element alone with prestige and level left at zero.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class CaptainElementPrestigeStatistic
    {
        public HeroElement Element { get; private set; }
        public int Prestige { get; set; }
        public int Level { get; set; }

        public CaptainElementPrestigeStatistic(GCaptainPlane d)
        {
            Element = (HeroElement)d.element;
            Prestige = d.value;
            Level = d.level;
        }

        public CaptainElementPrestigeStatistic(HeroElement element)
        {
            Element = element;
        }
    }
}
