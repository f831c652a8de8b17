/*
 * Serialized mission row: an ID-tagged id, a HeroElement, a count and a bonus array with no
 * initializer.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("teamrandomdungeonmission")]
    public class ConfTeamRandomDungeonMission
    {
        [ID]
        public int id;
        public HeroElement element_type;
        public int count;
        public ConfBonus[] bonuses;
    }
}
