/*
 * Describes a team dungeon read from XML: localized name and description, play count, difficulty,
 * module, the ConfDungeon it uses, first-clear rewards, a world map monster, an element value and
 * a background sprite.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("teamdungeon")]
	public class ConfTeamDungeon
	{
		[ID]
		public int                  id;

		[Locale]
		public string               name;
		
        public string Name
        {
            get { return Locale.L(name); }
        }

        [Locale]
		public string               desc;

        public int                  play_times;
        public TeamDungeonDifficulty difficulty;
        public ModuleName            module;
		[RefID(dict = typeof(ConfDungeon))]
		public int                  dungeon_id;
		public ConfBonus[]          first_pass_drop_items;
		
		[RefID(dict = typeof(ConfWorldMapMonster))]
		public int                  worldmap_monster_id;
		public int                  element;

		[Sprite]
		public string               bgSprite;
	}
}
