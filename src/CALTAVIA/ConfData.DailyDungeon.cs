using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 游戏内日常玩法对应副本
    /// </summary>
    [Serializable]
    [XmlType("dailydungeon")]
    public class ConfDailyDungeon
    {
        /// <summary>
        /// 日常玩法副本Id
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// （十万位~万位（四位数＋难度等级一位）+序号）
        /// <para>$table_sheet(效果、func、dailyplay):id</para>
        /// </summary>
        [RefID(dict = typeof(ConfDailyPlay))]
        public int daily_play_id;

        /// <summary>
        /// 日常玩法模块
        /// <para>$table_sheet(效果、宏定义、dailyplay_difficulty):value</para>
        /// </summary>
        public DailyDungeonDifficulty difficulty;

        /// <summary>
        /// 该玩法对应的模块
        /// </summary>
        public ModuleName module;

        /// <summary>
        /// 副本Id
        /// </summary>
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;

        /// <summary>
        /// 背景状态
        /// </summary>
        public string background_status;
    }
}
