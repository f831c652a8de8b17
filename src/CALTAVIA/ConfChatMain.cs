/*
 * Per-channel chat rules: for one ChatChannel, whether it is sendable and supports voice, the
 * voice length, energy costs and cooldowns for text and voice, send and receive level gates, and
 * an optional bubble frame sprite.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("chatmain")]
    public class ConfChatMain
    {
        public ChatChannel chat_channel;

        public bool can_use_voice_chat;

        public int voice_chat_max_duration_seconds;

        public int cost_chat_energy_value;

        public int cost_chat_energy_value_voice;

        public int chat_cd_seconds;

        public int voice_chat_cd_seconds;

        public bool is_sendable = true;

        public int can_received_level;

        public int can_send_level;

        public bool has_bubble;

        [Optional]
        [Sprite]
        public string bubble_frame_sprite_name;
    }
}
