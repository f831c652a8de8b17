/*
 * Fight power parameters for roles. Each setting names a base attribute and lists other attribute
 * types with integer params, plus its own param and element value. Separate base factors apply to
 * skills and eidolons.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName="rolefightpowerparamconst")]
    public class ConfRoleFightPowerParamConst {
        public class AttributeTypeParam {
            public RealAttributeType type;
            public int param;
        }

        /// <summary>
        /// A fixed scale of 10000 that is not read from XML; it is the same value
        /// FightAttributeValue uses as its fixed-point scale.
        /// </summary>
        public int GetScaleRate()
        {
            return 10000;
        }

        public class FightPowerSetting {
            public RealAttributeType base_type;
            public AttributeTypeParam[] attr_params;
            public int param;
            public int element;
        }

        public int skill_base_fight_power_factor;
        public int eidolon_base_fight_power_factor;
        public FightPowerSetting[] settings;
    }
}
