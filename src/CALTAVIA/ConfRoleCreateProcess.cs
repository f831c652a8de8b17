/*
 * Stores the dungeon IDs of the newbie flow after role creation, for a long and a short variant
 * plus a prologue, and answers whether a given dungeon ID is one of them. Each Is… predicate
 * compares its argument with one stored ID. IsShortProcess returns true unconditionally, so the
 * three dispatching methods always answer from short_process.newbie_dungeon_id_01 and never read
 * long_process. Each predicate needs the nested object it reads to be non-null.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rolecreateprocess")] 
    public class ConfRoleCreateProcess
    {
        public class LongProcess
        {
            [RefID(dict = typeof(ConfDungeon))]
            public int newbie_dungeon_id_01;

            public int newbie_dungeon_loot_rage_num;

            public string before_newbie_dungeon_id_01_anim;

            public int newbie_dungeon_id_01_finish_anim;

            public string newbie_dungeon_id_01_finish_movie_logo;

            public string newbie_dungeon_id_01_finish_movie_enter_part1;

            public int newbie_dungeon_id_01_finish_anim_enter_part2;

            [RefID(dict = typeof(ConfDungeon))]
            public int newbie_dungeon_id_02;
        }

        public class ShortProcess
        {
            public string before_create_role_invasion_cg;

            public string before_create_role_logo_cg;

            [RefID(dict = typeof(ConfDungeon))]
            public int newbie_dungeon_id_01;
        }

        public LongProcess long_process;

        public ShortProcess short_process;

        [RefID(dict = typeof(ConfDungeon))]
        public int prologue_dungeon_id_01;

        public string[] short_process_district;

        /// <summary>
        /// Compares with the same field as IsLongProcessNewBieDungeon1, so both give the same
        /// answer for every ID.
        /// </summary>
        public bool IsLongProcessFakeDungeon(int dungeon_id)
        {
            return (dungeon_id == long_process.newbie_dungeon_id_01);
        }

        public bool IsLongProcessNewBieDungeon1(int dungeon_id)
        {
            return (dungeon_id == long_process.newbie_dungeon_id_01);
        }

        public bool IsLongProcessNewBieDungeon2(int dungeon_id)
        {
            return dungeon_id == long_process.newbie_dungeon_id_02;
        }

        public bool IsPrologueDungeon1(int dungeon_id)
        {
            return (dungeon_id == prologue_dungeon_id_01);
        }

        public bool IsShortProcessNewBieDungeon1(int dungeon_id)
        {
            return (dungeon_id == short_process.newbie_dungeon_id_01);
        }

        public bool IsShortProcess()
        {
            return (true);
        }

        /// <summary>
        /// Example: with short_process.newbie_dungeon_id_01 = 1001, IsDungeonBeforeRename(1001) is
        /// true and any other ID gives false. As the code stands, IsFirstDungeonAfterCreateRole and
        /// IsFirstDungeon give the same answers.
        /// </summary>
        public bool IsDungeonBeforeRename(int dungeon_id)
        {
            if (IsShortProcess())
            {
                return (IsShortProcessNewBieDungeon1(dungeon_id));
            }

            return (IsLongProcessNewBieDungeon2(dungeon_id));
        }

        public bool IsFirstDungeonAfterCreateRole(int dungeon_id)
        {
            if (IsShortProcess())
            {
                return (IsShortProcessNewBieDungeon1(dungeon_id));
            }

            return (IsLongProcessNewBieDungeon1(dungeon_id));
        }

        public bool IsFirstDungeon(int dungeon_id)
        {
            if (IsShortProcess())
            {
                return (IsShortProcessNewBieDungeon1(dungeon_id));
            }

            return (IsLongProcessFakeDungeon(dungeon_id));
        }
    }
}
