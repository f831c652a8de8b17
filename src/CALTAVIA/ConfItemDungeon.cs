/*
 * Adds a group RefID, a dungeon RefID, optional bonuses and a Locale desc, which sits beside the
 * base row's desc1 to desc4.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemdungeon")]
    public class ConfItemDungeon : ConfItem
    {
        [RefID(dict = typeof(ConfItemDungeonGroup))]
        public int group_id; //副本组id，检测与g_template_dungeonrandomgroup是否对应
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id; //的副本id
        [Optional]
        public ConfBonus[] bonuses; //章节难度奖励
        [Locale]
        public string desc; //描述

    }
}
