/*
 * Global invasion settings: the stars needed to open, emergence times as SerializableTimeSpan, the
 * dungeon used and a high-quality interval. A second class holds weight arrays keyed by the count
 * of full-star chapters.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable, XmlType("invasionconst")]
    public class ConfEnemyInvasionConst
    {
        public int         open_stars;
        public SerializableTimeSpan[]  emergence_times;
        [RefID(dict = typeof(ConfDungeon))]
        public int         dungeon_id;

		/// <summary>
		/// 一段时间后开始出高品质的伙伴
		/// </summary>
		public int			high_quality_interval;
	}

    [Serializable, XmlType("invasionprobability")]
    public class ConfEnemyInvasionProbability
    {
        public int count_of_fullstar_chapters;
        public int[] weights;
    }
}
