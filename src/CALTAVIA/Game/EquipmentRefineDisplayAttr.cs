/*
 * A plain value holder that pairs an attribute type with an attribute-set ID and a count.
 */
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Game {
    public struct EquipmentRefineDisplayAttr {
        public RealAttributeType attr_type;  
        public int attrset_id;    
        public int attrset_count;    
    }

}
