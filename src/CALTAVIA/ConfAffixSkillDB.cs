/*
 * Config entry of XML type affixskilldb: an id plus skills, each a ConfSkill id paired with a
 * float weight.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA
{
    [Serializable]
    [XmlType("affixskilldb")]
    public class ConfAffixSkillDB
    {
        [ID]
        public int id;
        
        public AffixSkill[] skills;
    }

    public class AffixSkill
    {
        [RefID(dict = typeof(ConfSkill))]
        public int skillID;

        public float weight;
    }
}
