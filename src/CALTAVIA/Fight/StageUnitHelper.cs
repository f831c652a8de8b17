/*
 * Maps skill casters and receivers to the objects that the tick system and naming use. A SubCaster
 * is its own tickable and resolves to its owning Character as host, while a Character resolves
 * through its stageUnit. Any other type, including null, throws NotSupportedException.
 */
using System;
using Unique.StageUnits;
using Unique;
using Client.Character;

namespace CALTAVIA.Fight
{
    public class StageUnitHelper
    {
        public static IStageTickable GetTickable(ISkillCaster caster)
        {
            SubCaster c = caster as SubCaster;
            if (c != null)
                return c;
            Character c2 = caster as Character;
            if (c2 != null)
                return c2.stageUnit;
            throw new NotSupportedException();
        }

        public static IStageTickable GetTickable(ISkillReceiver receiver)
        {
            Character c = receiver as Character;
            if (c != null)
                return c.stageUnit;
            throw new NotSupportedException();
        }

        public static Character GetHostCaster(ISkillCaster caster)
        {
            SubCaster c = caster as SubCaster;
            if (c != null)
                return c.Caster;
            Character c2 = caster as Character;
            if (c2 != null)
                return c2;
            throw new NotSupportedException();
        }

        public static string GetName(IStageTickable unit)
        {
            // A StageUnit is named by GetName; anything else is named by ToString.
            StageUnit su = unit as StageUnit;
            if (su != null)
                return su.GetName();
            else return unit.ToString();
        }
    }
}
