/*
 * Serialized team dungeon constants: play and reward counts, two invite sprite names, flags for
 * room data and room notify logs, a closeness id and a wipe ratio.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("teamdungeonconst")]
    public class ConfTeamDungeonConst
    {
        public int play_times;
        public int reward_times;
        public string default_invite_sprite;
        public string three_room_invite_sprite;
        public bool need_main_town_ui_clear_room_data;
        public int closeness_id;
        public bool hide_room_notify_log;
        public float wipe_fightpower_ratio;

    }
}
