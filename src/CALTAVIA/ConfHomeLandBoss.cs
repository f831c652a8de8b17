/*
 * Boss row keyed by id: a ConfDungeon RefID, boss and model ids, a Locale boss name and optional
 * restitution bonuses.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandboss")]
    public class ConfHomeLandBoss
    {
        [ID]
        public int id;
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        public int boss_id;
        [Locale]
        public string boss_name;
        public int model_id;
        [Optional]
        public ConfBonus[] restitutions;
    }
}
