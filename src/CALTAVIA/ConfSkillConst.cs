/*
 * Skill constants: bone-name mappings to CharacterBoneType, dissolve death effect names for fire,
 * thunder and poison, and attribute types listed for summoned monster inheritance.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("skillconst")]
    public class ConfSkillConst
    {
        public BoneMapping[] bone_mappings;
        public string fire_dissolve_dead_effect;
        public string thunder_dissove_dead_effect;
        public string poison_dissove_dead_effect;

        public RealAttributeType[] summon_monster_inherit_attributes;
    }

    public class BoneMapping
    {
        public string bone_name;
        public CharacterBoneType mapped_bone;
    }
}
