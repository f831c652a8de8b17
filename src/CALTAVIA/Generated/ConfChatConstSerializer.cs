/*
 * Serializes the ConfChatConst record, whose 28 fields follow a presence flag in alphabetical
 * order of name. The fields mix bool, float, int, long, double, a string array and strings. Each
 * value's width on the wire comes from its C# type, so Read must call the reader method that
 * matches each Write overload exactly. A single mismatch shifts every later field without raising
 * an error.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChatConstSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChatConst)o); }
		public static ConfChatConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChatConst d = new ConfChatConst();
			// A bool takes one byte on the wire, written as 0 or 1.
			d.auto_select_input_after_submit = o.ReadBoolean();
			// The volume factor and several rate fields are 4-byte floats, read with ReadSingle to
			// match BinaryWriter.Write(float).
			d.bgm_volume_amp_when_play_voice = o.ReadSingle();
			d.chat_contex_character_limit = o.ReadInt32();
			d.chat_data_update_frequency = o.ReadSingle();
			d.chat_energy_max = o.ReadInt32();
			d.chat_energy_per_point = o.ReadSingle();
			d.chat_energy_recover_elapse = o.ReadInt32();
			d.chat_energy_shop_id = o.ReadInt32();
			d.chat_one_line_msg_max_shown_second = o.ReadInt32();
			d.chat_tools_my_chat_history_max_count = o.ReadInt32();
			d.default_female_chat_bubble_style_id = o.ReadInt32();
			d.default_male_chat_bubble_style_id = o.ReadInt32();
			d.fast_chat_count = o.ReadInt32();
			// The only array field here, fast_chat_default_content, goes through
			// ArrayStringSerializer, and the int that follows is read only after that whole array
			// has been consumed.
			d.fast_chat_default_content = ArrayStringSerializer.Read(o);
			d.fast_chat_max_character = o.ReadInt32();
			d.female_symbol_path = StringSerializer.Read(o);
			d.init_chat_energy = o.ReadInt32();
			// ios_play_audio_volume_amp is an 8-byte double, unlike the 4-byte float fields above
			// it, so reading it with ReadSingle would misalign everything after it.
			d.ios_play_audio_volume_amp = o.ReadDouble();
			d.male_symbol_path = StringSerializer.Read(o);
			d.max_chat_data_count_saved_pre_recent_contacts = o.ReadInt32();
			d.max_chat_recent_contacts_count = o.ReadInt32();
			d.max_full_chat_data_count = o.ReadInt32();
			d.max_guild_chat_record_count = o.ReadInt32();
			// max_guild_chat_record_remain_time is the only 64-bit integer field and takes 8
			// bytes.
			d.max_guild_chat_record_remain_time = o.ReadInt64();
			d.max_simple_chat_data_count = o.ReadInt32();
			d.max_stranger_chat_data_count = o.ReadInt32();
			d.private_chat_show_time_max_sceonds = o.ReadInt32();
			d.world_chat_energy_cost_unit = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChatConst d)
		{
			// Write emits the same 28 values in the same order as Read, preceded by this presence
			// flag.
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.auto_select_input_after_submit);
			o.Write(d.bgm_volume_amp_when_play_voice);
			o.Write(d.chat_contex_character_limit);
			o.Write(d.chat_data_update_frequency);
			o.Write(d.chat_energy_max);
			o.Write(d.chat_energy_per_point);
			o.Write(d.chat_energy_recover_elapse);
			o.Write(d.chat_energy_shop_id);
			o.Write(d.chat_one_line_msg_max_shown_second);
			o.Write(d.chat_tools_my_chat_history_max_count);
			o.Write(d.default_female_chat_bubble_style_id);
			o.Write(d.default_male_chat_bubble_style_id);
			o.Write(d.fast_chat_count);
			ArrayStringSerializer.Write(o, d.fast_chat_default_content);
			o.Write(d.fast_chat_max_character);
			StringSerializer.Write(o, d.female_symbol_path);
			o.Write(d.init_chat_energy);
			o.Write(d.ios_play_audio_volume_amp);
			StringSerializer.Write(o, d.male_symbol_path);
			o.Write(d.max_chat_data_count_saved_pre_recent_contacts);
			o.Write(d.max_chat_recent_contacts_count);
			o.Write(d.max_full_chat_data_count);
			o.Write(d.max_guild_chat_record_count);
			o.Write(d.max_guild_chat_record_remain_time);
			o.Write(d.max_simple_chat_data_count);
			o.Write(d.max_stranger_chat_data_count);
			o.Write(d.private_chat_show_time_max_sceonds);
			o.Write(d.world_chat_energy_cost_unit);
		}
	}
}
