/*
 * Skill AI entry keyed by a ConfSkill id: an AI type, lower and upper hp bounds, a priority and a
 * weight. Dispose is virtual and empty.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
    //技能施放表
    [Serializable]
    [XmlType("skillai")]
    public class ConfSkillAI
    {
        [ID]
        [RefID(dict = typeof(ConfSkill))]
        public int skill_id;

        public SkillAIType type;

        public float hp_lower_limit;

        public float hp_upper_limit;

        public int priority;

        public int weight;

        public virtual void Dispose()
        {
        }
    }
}
