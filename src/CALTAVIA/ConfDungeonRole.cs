/*
 * A preset role for a dungeon: a ConfHero id with level, grade and star values.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    public class ConfDungeonRole
    {
		[ID]
		public int		id;

		[RefID(dict=typeof(ConfHero))]
		public int		heroId;

		public int		level;
		public int		grade;
		public int		upStar;
    }
}
