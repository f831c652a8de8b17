/*
 * Defines enemy invasions read from XML: each invasion belongs to a dungeon chapter, uses a
 * ConfRobotMain robot and grants awards. For each chapter, a probability row lists weighted
 * invasion ids, and its id is both the row key and a ConfDungeonChapter reference.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("invasion")]
	public class ConfEnemyInvasion
	{
		[ID]
		public int		        id;

        [RefID(dict = typeof(ConfDungeonChapter))]
        public int chapter_id;

		[Locale]
		public string	        name;

		public int              quality;

		[RefID(dict = typeof(ConfRobotMain))]
		public int		        robot_id;

        public ConfBonus[]      awards;
        public int              req_fight_power;
	}

    [Serializable, XmlType("invasionweight")]
    public class InvasionWeight
    {
        [RefID(dict = typeof(ConfEnemyInvasion))]
        public int invasion_id;
        public int weight;
    }

    [Serializable, XmlType("invasionprobability")]
    public class ConfEnemyInvasionChapterProbability
    {
        [ID]
        [RefID(dict = typeof(ConfDungeonChapter))]
        public int id;

        public InvasionWeight[] weights;
    }
}
