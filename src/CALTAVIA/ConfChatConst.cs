/*
 * Chat tuning values in one XML record: the chat energy pool, its recovery and costs, fast-chat
 * presets and limits, history, contact and record caps, display timings and update frequency,
 * voice playback volume amps, default bubble styles, and input focus after submit.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("chatconst")]
    public class ConfChatConst
    {
        public int init_chat_energy;

        public int chat_energy_max;

        public int chat_energy_recover_elapse;

        public int world_chat_energy_cost_unit;

        public int fast_chat_count;

        public int fast_chat_max_character;

        /// <summary>
        /// Preset texts offered for fast chat.
        /// </summary>
        public string[] fast_chat_default_content;
        [Sprite]
        public string male_symbol_path;
        [Sprite]
        public string female_symbol_path;

        public int chat_tools_my_chat_history_max_count = 20;

        public int max_chat_recent_contacts_count = 20;

        public int max_chat_data_count_saved_pre_recent_contacts = 50;
        
        public int private_chat_show_time_max_sceonds = 10;

        public int chat_contex_character_limit = 10;

        public int chat_one_line_msg_max_shown_second = 5;

        public float chat_data_update_frequency = 0.5f;

        public int max_full_chat_data_count = 50;

        public int max_simple_chat_data_count = 5;

        public float chat_energy_per_point = 1.0f;

        public int chat_energy_shop_id = 0;

        public int max_guild_chat_record_count = 20;

        /// <summary>
        /// Initialized as 30 * 60, which is 1800.
        /// </summary>
        public long max_guild_chat_record_remain_time = 30 * 60;

        public int max_stranger_chat_data_count = 10;

        /// <summary>
        /// UnityEngine's Range attribute limits this field to -10..10 on the inspector slider, and
        /// the default of -10.0 sits at the lower bound.
        /// </summary>
        [Range(-10, 10)]
        public float bgm_volume_amp_when_play_voice = -10.0f;

        public double ios_play_audio_volume_amp = 10.0;

        public int default_male_chat_bubble_style_id = 2;

        public int default_female_chat_bubble_style_id = 1;

        public bool auto_select_input_after_submit = true;
    }
}
