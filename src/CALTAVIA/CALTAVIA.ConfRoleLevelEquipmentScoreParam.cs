using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName = "rolelevelequipmentscoreparam")]
    public class ConfRoleLevelEquipmentScoreParam
    {
        [Min(1)]
        public int level;
        public float expectation_attack_abs;
        public float expectation_defence_abs;
        public float expectation_hp_abs;
    }
}
