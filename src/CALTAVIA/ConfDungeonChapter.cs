/*
 * Describes a dungeon chapter read from XML: its ConfDungeon ids, optional prerequisite dungeons,
 * level and rank requirements, a map index and star rewards given as ConfDungeonStarAward entries.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("dungeonchapter")]
	public class ConfDungeonChapter
	{
		[ID]
    	public int			      id;
		
		[Locale]
		public string		      name;
		public DungeonChaptersType type;
		public int			      chapter_id;

        [Optional]
		[RefID(dict = typeof(ConfDungeon))]
		public int[]		      pre_dungeon_ids;

		public int			      require_level;
		public int			      req_rank;

		[RefID(dict = typeof(ConfDungeon))]
        public int[]			  dungeons;

        public int                map_index;
        
        public ConfDungeonStarAward[] star_awards;
		public int                    anim_id;
		public int                    roll_notice_starlevel;
	}
}
