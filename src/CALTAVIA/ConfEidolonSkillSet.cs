/*
 * Lists the skills of one ConfEidolon, each with the eidolon level needed to unlock it and a
 * separate UI skill id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("eidolonskillset")]
    public class ConfEidolonSkillSet
    {
        public class ConfEidolonSkill
        {
			public int skill_id;
			public int level_needed_to_unlock;
			public int ui_skill_id;
        }

		[RefID(dict=typeof(ConfEidolon))]
        public int eidolon_id;
        public ConfEidolonSkill[] skills;
    }
}
