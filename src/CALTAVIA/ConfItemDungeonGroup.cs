/*
 * Dungeon group keyed by id, with an optional dungeon id list marked RefID to ConfDungeon and a
 * challenge count.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemdungeongroup")]
    public class ConfItemDungeonGroup
    {
        [ID]
        public int id;
        [RefID(dict = typeof(ConfDungeon))]
        [Optional]
        public int[] dungeon_ids;
        public int challenge_count; //副本进入次数
    }
}
