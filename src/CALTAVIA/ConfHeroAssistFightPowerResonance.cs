/*
 * Fight-power resonance levels sharing ConfHeroAssistResonanceBase with the summed-level variant,
 * with fight_power as the required value. Get treats the level as a 1-based position in
 * Config.heroassistfightpowerresonances rather than matching id. It returns the shared Dummy for a
 * null list, an out-of-range level or a null entry.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("heroassistfightpowerresonance")]
    public class ConfHeroAssistFightPowerResonance : ConfHeroAssistResonanceBase
    {
        public static readonly ConfHeroAssistFightPowerResonance Dummy = new ConfHeroAssistFightPowerResonance() { id = 0, fight_power = 0, attrs = null };

        public int id;
        public int fight_power;
        public ConfCommonAttrSetPack[] attrs;

        #region Class Methods
        public static ConfHeroAssistFightPowerResonance Get(int level)
        {
            var cList = Config.heroassistfightpowerresonances;
            int num = cList != null ? cList.Count : 0;
            // With 5 rows, levels 0, -1 and 6 return Dummy before any indexing.
            if (level <= 0 || level > num) return Dummy;

            // Level 1 reads index 0. The row's own id is not checked, so the list order must
            // follow the levels.
            int i = level - 1;
            var conf = cList[i];
            return conf ?? Dummy;
        }
        #endregion

        #region Implements Properties
        public override bool IsDummy { get { return this == Dummy; } }
        public override int Level { get { return id; } }
        public override int NeedValue { get { return fight_power; } }
        public override ConfCommonAttrSetPack[] Attrs { get { return attrs ?? DummyAttrs; } }
        #endregion
    }
}
