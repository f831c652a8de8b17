/*
 * One serializable pick rule: a unit type, either listed unit ids or all units, and a target-type
 * bit mask.
 */
using System;
using CALTAVIA;
using Unique.StageUnits;

namespace Metadata
{
    [Serializable]
    public class AIPickItem
    {
        public UnitType unitType;
        public int[] unitIds;
        public bool isAll;
        /// <summary>
        /// The default ORs three EffectTargetType bits together, so the field holds a combination
        /// of flags rather than a single value.
        /// </summary>
        public EffectTargetType targetTypes = EffectTargetType.Self | EffectTargetType.Enemy | EffectTargetType.Partner;
    }
}
