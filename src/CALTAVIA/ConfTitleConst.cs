/*
 * Serialized title constants: a long duration for the expired flag and a list of background sprite
 * names.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("titleconst")]
    public class ConfTitleConst
    {
        public long show_expired_flag_duration;
        [Sprite]
        public string[] title_bg_sprites;
    }
}
