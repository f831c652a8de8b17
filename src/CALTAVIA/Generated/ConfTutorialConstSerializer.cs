/*
 * Converts the ConfTutorialConst record to and from a binary stream. After a presence flag it
 * walks about thirty fields in one fixed order. Nested unlock conditions, performance arrays,
 * string arrays and CmdID arrays go to their own serializers, while flags, integers and floats are
 * written directly. Each nested serializer consumes only its own bytes, so a single misplaced or
 * omitted field in either method shifts every later read. Read and Write therefore have to be
 * edited together, line for line.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialConstSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialConst)o);
		 }
		public static ConfTutorialConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialConst();

			d.auto_fight = UIUnlockConditionSerializer.Read(o);
			d.change_partner = UIUnlockConditionSerializer.Read(o);
			d.default_moogle_performances = ArrayConfTutorialMooglePerformanceSerializer.Read(o);
			// Booleans take one byte each, so reading this flag with ReadInt32 would swallow three
			// bytes belonging to the following array.
			d.disable_tutorial = o.ReadBoolean();
			d.disable_ui_fight_win_next_dungeon_ids = ArrayInt32Serializer.Read(o);
			d.disappointed_moogle_performances = ArrayConfTutorialMooglePerformanceSerializer.Read(o);
			d.eidolon_skill = UIUnlockConditionSerializer.Read(o);
			d.enable_system_tutorial = o.ReadBoolean();
			d.exchange_leader_tutorial_id = o.ReadInt32();
			d.fake_eidolon_dungeon_id = o.ReadInt32();
			d.fake_eidolon_id = o.ReadInt32();
			d.fake_eidolon_level = o.ReadInt32();
			d.fake_eit_dungeon_id = o.ReadInt32();
			d.fake_eit_hero_id = o.ReadInt32();
			d.fake_eit_hero_level = o.ReadInt32();
			d.fake_eit_hero_star = o.ReadInt32();
			d.fake_kate_dungeon_id = o.ReadInt32();
			d.fake_kate_hero_id = o.ReadInt32();
			d.fake_kate_hero_level = o.ReadInt32();
			d.fake_kate_hero_star = o.ReadInt32();
			d.farm_explore_tutorial_id = o.ReadInt32();
			d.main_town_tour_animation_dungeon_id = o.ReadInt32();
			d.main_town_tour_animation_id = o.ReadInt32();
			// moogle_disappointed_cd and ui_fight_tutorial_tips_force_show_time are 4-byte floats
			// read with ReadSingle. Because an integer is also four bytes, mixing up the type
			// would not shift the stream but would garble the value.
			d.moogle_disappointed_cd = o.ReadSingle();
			d.moogle_icon_paths = ArrayStringSerializer.Read(o);
			d.moogle_name_locales = ArrayStringSerializer.Read(o);
			d.task_tracker_forbid_jumps = ArrayInt32Serializer.Read(o);
			d.treasure_plunder_compose_tutorial_id = o.ReadInt32();
			d.ui_environment_check_for_tutorial = ArrayCmdIDSerializer.Read(o);
			d.ui_fight_tutorial_tips_force_show_time = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialConst d)
		{
			// Write mirrors Read exactly, and a null record writes only the false flag byte.
			o.Write((d != null));
			if (d == null)
				return;
			UIUnlockConditionSerializer.Write(o, d.auto_fight);
			UIUnlockConditionSerializer.Write(o, d.change_partner);
			ArrayConfTutorialMooglePerformanceSerializer.Write(o, d.default_moogle_performances);
			o.Write(d.disable_tutorial);
			ArrayInt32Serializer.Write(o, d.disable_ui_fight_win_next_dungeon_ids);
			ArrayConfTutorialMooglePerformanceSerializer.Write(o, d.disappointed_moogle_performances);
			UIUnlockConditionSerializer.Write(o, d.eidolon_skill);
			o.Write(d.enable_system_tutorial);
			o.Write(d.exchange_leader_tutorial_id);
			o.Write(d.fake_eidolon_dungeon_id);
			o.Write(d.fake_eidolon_id);
			o.Write(d.fake_eidolon_level);
			o.Write(d.fake_eit_dungeon_id);
			o.Write(d.fake_eit_hero_id);
			o.Write(d.fake_eit_hero_level);
			o.Write(d.fake_eit_hero_star);
			o.Write(d.fake_kate_dungeon_id);
			o.Write(d.fake_kate_hero_id);
			o.Write(d.fake_kate_hero_level);
			o.Write(d.fake_kate_hero_star);
			o.Write(d.farm_explore_tutorial_id);
			o.Write(d.main_town_tour_animation_dungeon_id);
			o.Write(d.main_town_tour_animation_id);
			o.Write(d.moogle_disappointed_cd);
			ArrayStringSerializer.Write(o, d.moogle_icon_paths);
			ArrayStringSerializer.Write(o, d.moogle_name_locales);
			ArrayInt32Serializer.Write(o, d.task_tracker_forbid_jumps);
			o.Write(d.treasure_plunder_compose_tutorial_id);
			ArrayCmdIDSerializer.Write(o, d.ui_environment_check_for_tutorial);
			o.Write(d.ui_fight_tutorial_tips_force_show_time);
		}
		
	}
}
