/*
 * Holds VIP inheritance constants: a float factor and a minimum for VIP experience, plus a list
 * that binds ConfActivity ids to times.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("vipinheritconst")]
    public class ConfVIPInheritConst
    {
        public float vip_exp_inherit_factor;

        public int vip_exp_min;

        /// <summary>
        /// Each entry pairs one ConfActivity id with a DateTime read from the row.
        /// </summary>
        [Serializable]
        [XmlTypeAttribute("bindeffecttime")]
        public class ActivityBindEffectTime
        {
            [RefID(dict = typeof(ConfActivity))]
            public int activity_id;
            public DateTime bind_time;
        }

        public ActivityBindEffectTime[] bind_effect_times;
    }
}
