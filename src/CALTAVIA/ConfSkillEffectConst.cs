/*
 * Switches for eight skill presentation effects, such as zoom, dark screen, slow motion and cut
 * frames, each held as a SkillEffectSetting. A setting carries one flag per kind of unit or mode,
 * from avatar and partner to co-op heroes and PvP.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("skilleffectconst")]
    public class ConfSkillEffectConst
    {
        public SkillEffectSetting camera_damping;
        public SkillEffectSetting zoom;
        public SkillEffectSetting play_animation;
        public SkillEffectSetting dark_screen;
        public SkillEffectSetting slow_motion;
        public SkillEffectSetting radial_blur;
        public SkillEffectSetting pause_stage_except_caster;
        public SkillEffectSetting cutframe;
    }

    /// <summary>
    /// None of these flags has an initializer, so each starts false on a new instance.
    /// </summary>
    public class SkillEffectSetting
    {
        public bool effective_for_avatar;
        public bool effective_for_partner;
        public bool effective_for_enemy_hero;
        public bool effective_for_eidolon;
        public bool effective_for_monster;
        public bool effective_for_ally;
        public bool effective_for_convoy_ally;
        public bool effective_for_coop_avatar;
        public bool effective_for_coop_other_hero;
        public bool effective_for_coop_eidolon;
        public bool effective_for_pvp;
        public bool effective_for_other_partner_hero;
    }
}
