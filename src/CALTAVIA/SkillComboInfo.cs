/*
 * How a combo is shown: its type, a sprite with a default path, destiny and non-destiny values
 * stored as strings, and a corrected value defaulting to 2.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    public class SkillComboInfo
    {
        public SkillComboType combo_show_type;

        [Sprite]
        public string combo_effect_sprite="atlas_text_battle/zhcn_common_30_a102";

        public string combo_value_destiny="0";

        public string combo_value_no_destiny="0";

        public float combo_value_corrected=2;        
    }
}
