/*
 * Reads and writes the ConfBoot startup settings as one flat record. The record is a presence flag
 * followed by string arrays, per-platform quality thresholds read as Singles, loading and pooling
 * toggles as booleans, and two enums stored as Int32. Read builds the object in one initializer
 * whose member order is the stream order, and Write repeats that order line for line. In this file
 * the fields appear in ordinal alphabetical order of their names, so a new setting must be
 * inserted at the same position in both methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBootSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBoot)o); }public static ConfBoot Read(BinaryReader o) {
		// A false flag returns null before any setting is read. Otherwise every member below is
		// read in sequence, with no way to skip one.
		if(!o.ReadBoolean()) return null;
		return new ConfBoot() {
		all_locales = ArrayStringSerializer.Read(o),
		android_1g_min_height = o.ReadSingle(),
		android_high_quality_dpi = o.ReadSingle(),
		android_high_quality_min_height = o.ReadSingle(),
		android_high_quality_pad_dpi_rate = o.ReadSingle(),
		android_launch_check_memory = o.ReadBoolean(),
		android_launch_memory_warning = o.ReadInt32(),
		android_low_quality_dpi = o.ReadSingle(),
		android_low_quality_min_height = o.ReadSingle(),
		android_low_quality_pad_dpi_rate = o.ReadSingle(),
		android_med_quality_dpi = o.ReadSingle(),
		android_med_quality_min_height = o.ReadSingle(),
		android_med_quality_pad_dpi_rate = o.ReadSingle(),
		atlas_split_names = ArrayStringSerializer.Read(o),
		cache_common_ui = o.ReadBoolean(),
		cache_stage_asset = o.ReadBoolean(),
		clean_preload_pool = o.ReadBoolean(),
		clean_preload_pool_low_memory = o.ReadBoolean(),
		clean_when_create_temp_pool = o.ReadBoolean(),
		clean_when_create_temp_pool_low_memory = o.ReadBoolean(),
		configFormat = (FFDataFormat)o.ReadInt32(),
		config_use_filestream = o.ReadBoolean(),
		debug_load = o.ReadBoolean(),
		debug_load_character = o.ReadBoolean(),
		debug_smooth_load = o.ReadBoolean(),
		debug_smooth_load_list_assets = o.ReadBoolean(),
		direct_bundle_patterns = ArrayStringSerializer.Read(o),
		district = StringSerializer.Read(o),
		dont_cache_object_in_pool_android = o.ReadBoolean(),
		dont_cache_object_in_pool_ios = o.ReadBoolean(),
		dont_load_anim_clip = o.ReadBoolean(),
		dont_load_atlas = o.ReadBoolean(),
		dont_load_character = o.ReadBoolean(),
		dont_load_gfx = o.ReadBoolean(),
		dont_load_gfx_global_texture = o.ReadBoolean(),
		dont_load_hero = o.ReadBoolean(),
		dont_load_host = o.ReadBoolean(),
		dont_load_npc = o.ReadBoolean(),
		dont_load_others = o.ReadBoolean(),
		dont_load_scene = o.ReadBoolean(),
		dont_load_scene_atlas_model = o.ReadBoolean(),
		dont_load_scene_texture = o.ReadBoolean(),
		dont_load_story_animation = o.ReadBoolean(),
		dont_load_uitexture = o.ReadBoolean(),
		dont_use_audio_engine = o.ReadBoolean(),
		enable_superweapon_model = o.ReadBoolean(),
		ios_high_quality_dpi = o.ReadSingle(),
		ios_high_quality_min_height = o.ReadSingle(),
		ios_high_quality_pad_dpi_rate = o.ReadSingle(),
		ios_low_quality_dpi = o.ReadSingle(),
		ios_low_quality_min_height = o.ReadSingle(),
		ios_low_quality_pad_dpi_rate = o.ReadSingle(),
		ios_med_quality_dpi = o.ReadSingle(),
		ios_med_quality_min_height = o.ReadSingle(),
		ios_med_quality_pad_dpi_rate = o.ReadSingle(),
		locale = StringSerializer.Read(o),
		log_level = (LogLevel)o.ReadInt32(),
		pool_clean_time = o.ReadSingle(),
		pool_clean_time_low_memory = o.ReadSingle(),
		protocol_whitelist = ArrayStringSerializer.Read(o),
		send_crash_log = o.ReadBoolean(),
		use_lod = o.ReadBoolean(),
		use_second_camera = o.ReadBoolean()
		};
		}
		/// <summary>
		/// Write must stay line-for-line aligned with Read's initializer. One missing or extra
		/// write misaligns every later setting, because the stream carries no field names or
		/// lengths.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBoot d) {
		o.Write(d != null);
		if (d == null) return; 
		ArrayStringSerializer.Write(o, d.all_locales);
		// Read takes these height, dpi and rate values with ReadSingle, so they round-trip only
		// while the fields keep a four-byte float type.
		o.Write(d.android_1g_min_height);
		o.Write(d.android_high_quality_dpi);
		o.Write(d.android_high_quality_min_height);
		o.Write(d.android_high_quality_pad_dpi_rate);
		o.Write(d.android_launch_check_memory);
		// android_launch_memory_warning is the only Int32 among the Android settings, and Read
		// uses ReadInt32 at this exact position.
		o.Write(d.android_launch_memory_warning);
		o.Write(d.android_low_quality_dpi);
		o.Write(d.android_low_quality_min_height);
		o.Write(d.android_low_quality_pad_dpi_rate);
		o.Write(d.android_med_quality_dpi);
		o.Write(d.android_med_quality_min_height);
		o.Write(d.android_med_quality_pad_dpi_rate);
		// ArrayStringSerializer handles all four string arrays: all_locales, atlas_split_names,
		// direct_bundle_patterns and protocol_whitelist.
		ArrayStringSerializer.Write(o, d.atlas_split_names);
		o.Write(d.cache_common_ui);
		o.Write(d.cache_stage_asset);
		o.Write(d.clean_preload_pool);
		o.Write(d.clean_preload_pool_low_memory);
		o.Write(d.clean_when_create_temp_pool);
		o.Write(d.clean_when_create_temp_pool_low_memory);
		// configFormat is written as its int value, and Read casts it back to FFDataFormat.
		o.Write((int)d.configFormat);
		o.Write(d.config_use_filestream);
		o.Write(d.debug_load);
		o.Write(d.debug_load_character);
		o.Write(d.debug_smooth_load);
		o.Write(d.debug_smooth_load_list_assets);
		ArrayStringSerializer.Write(o, d.direct_bundle_patterns);
		// district and locale are the only single strings, and both go through StringSerializer.
		StringSerializer.Write(o, d.district);
		// This line starts a run of 18 booleans, from dont_cache_object_in_pool_android to
		// enable_superweapon_model, and BinaryWriter stores each as one byte.
		o.Write(d.dont_cache_object_in_pool_android);
		o.Write(d.dont_cache_object_in_pool_ios);
		o.Write(d.dont_load_anim_clip);
		o.Write(d.dont_load_atlas);
		o.Write(d.dont_load_character);
		o.Write(d.dont_load_gfx);
		o.Write(d.dont_load_gfx_global_texture);
		o.Write(d.dont_load_hero);
		o.Write(d.dont_load_host);
		o.Write(d.dont_load_npc);
		o.Write(d.dont_load_others);
		o.Write(d.dont_load_scene);
		o.Write(d.dont_load_scene_atlas_model);
		o.Write(d.dont_load_scene_texture);
		o.Write(d.dont_load_story_animation);
		o.Write(d.dont_load_uitexture);
		o.Write(d.dont_use_audio_engine);
		o.Write(d.enable_superweapon_model);
		// The iOS block repeats the Android dpi, min_height and pad_dpi_rate triple for high, low
		// and med quality, but has no 1g or launch-memory entries.
		o.Write(d.ios_high_quality_dpi);
		o.Write(d.ios_high_quality_min_height);
		o.Write(d.ios_high_quality_pad_dpi_rate);
		o.Write(d.ios_low_quality_dpi);
		o.Write(d.ios_low_quality_min_height);
		o.Write(d.ios_low_quality_pad_dpi_rate);
		o.Write(d.ios_med_quality_dpi);
		o.Write(d.ios_med_quality_min_height);
		o.Write(d.ios_med_quality_pad_dpi_rate);
		StringSerializer.Write(o, d.locale);
		// log_level is stored as an Int32, and Read casts it back to LogLevel.
		o.Write((int)d.log_level);
		o.Write(d.pool_clean_time);
		o.Write(d.pool_clean_time_low_memory);
		ArrayStringSerializer.Write(o, d.protocol_whitelist);
		// The last three booleans close the record. Any new trailing setting must also be appended
		// at the end of Read's initializer.
		o.Write(d.send_crash_log);
		o.Write(d.use_lod);
		o.Write(d.use_second_camera);
		}
	}
}
