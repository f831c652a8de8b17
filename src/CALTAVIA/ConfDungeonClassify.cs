/*
 * Groups DungeonPlayType values into categories (PvP, co-op, co-op boss, stripped, peak and
 * triple-room), one array per category.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("dungeonclassify")]
	public class ConfDungeonClassify
	{
		public DungeonPlayType[] pvp_dungeons;
		public DungeonPlayType[] coop_dungeons;
		public DungeonPlayType[] coop_boss_dungeons;
		public DungeonPlayType[] stripped_dungeons;
		public DungeonPlayType[] peak_dungeons;
		public DungeonPlayType[] triple_room_dungeons;
	}
}
