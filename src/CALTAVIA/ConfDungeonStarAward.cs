/*
 * Pairs a star condition value with the list of bonuses it awards.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("dungeon_star_award")]
	public class ConfDungeonStarAward
	{
	    public int star_condition;

        public ConfBonus[] award_list;
	}
}
