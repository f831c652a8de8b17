/*
 * Gives resonance levels, keyed by a required summed hero level, the shape defined by
 * ConfHeroAssistResonanceBase: level, required value and attribute packs. Get scans
 * Config.heroassistresonances in order for a row whose id equals the level. When none matches it
 * returns the shared Dummy, so callers check IsDummy rather than null.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("heroassistresonance")]
    public class ConfHeroAssistResonance : ConfHeroAssistResonanceBase
    {
        public static readonly ConfHeroAssistResonance Dummy = new ConfHeroAssistResonance() { id = 0, need_hero_sum_lv = 0, resonance_attrs = null };

        public int id;
        public int need_hero_sum_lv;
        public ConfCommonAttrSetPack[] resonance_attrs;

        #region Implements Properties
        /// <summary>
        /// This is a reference comparison, so only the static Dummy instance counts. A loaded row
        /// with id 0 is not dummy.
        /// </summary>
        public override bool IsDummy { get { return this == Dummy; } }
        public override int Level { get { return id; } }
        public override int NeedValue { get { return need_hero_sum_lv; } }
        /// <summary>
        /// A null array is swapped for the shared empty one, so callers can loop without a null
        /// check.
        /// </summary>
        public override ConfCommonAttrSetPack[] Attrs { get { return resonance_attrs ?? DummyAttrs; } }
        #endregion

        #region Class Methods
        public static ConfHeroAssistResonance Get(int level)
        {
            var cList = Config.heroassistresonances;
            int count = cList.Count;
            // The first row whose id equals the level wins. For example, level 3 returns the row
            // with id 3 wherever it sits in the list.
            for (int i = 0, iend = count; i < iend; ++i)
                if (cList[i].id == level) return cList[i];
            return Dummy;
        }
        #endregion
    }

    public abstract class ConfHeroAssistResonanceBase
    {
        /// <summary>
        /// This single zero-length array is shared by every subclass whose own attribute array is
        /// null.
        /// </summary>
        protected static readonly ConfCommonAttrSetPack[] DummyAttrs = new ConfCommonAttrSetPack[0];

        public abstract bool IsDummy { get; }
        public abstract int Level { get; }
        public abstract int NeedValue { get; }
        public abstract ConfCommonAttrSetPack[] Attrs { get; }
    }
}
