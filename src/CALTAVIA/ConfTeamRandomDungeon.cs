/*
 * Serialized random team dungeon entry keyed by id. It holds a role level, a HeroElement, a
 * quality, a dungeon id whose RefID names ConfDungeon, and free and cost refresh weights. It also
 * has a world map monster id whose RefID names ConfWorldMapMonster, a one-person fight flag and a
 * flop id.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("teamrandomdungeon")]
    public class ConfTeamRandomDungeon
    {
        [ID]
        public int id;
        public int role_level;
        public HeroElement element_type;
        public int quality;
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        public int free_refresh_weight;
        public int cost_refresh_weight;
        [RefID(dict = typeof(ConfWorldMapMonster))]
        public int worldmap_monster_id;
        public bool allow_one_person_fight;
        public int flop_id;
    }
}
