/*
 * Serialized config entry giving a stage unit's effect bundle path and its lifetime and disappear
 * timings.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable]
    [XmlType(TypeName = "npcstatusconst")]
    public class StageUnitStatusConst
    {
        [Bundle]
        public string gfxPath;
        public float lifeTime; //存活时间
        public float disappearTime; //消失时间
    }
}
