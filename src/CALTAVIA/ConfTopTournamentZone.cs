/*
 * Serialized tournament zone keyed by id: a localized name, a dungeon id whose RefID names
 * ConfDungeon, buff and client buff ids, and an integer factor.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("toptournamentzone")]
    public class ConfTopTournamentZone
    {
        [ID]
        public int id;
        [Locale]
        public string name;
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        public int buff_id;
        public int factor;
        public int client_buff_id;
    }
}
