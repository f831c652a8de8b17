/*
 * Round-trips the arena's single constants record through a binary stream. Read and Write walk the
 * same thirty-two fields in the same order, mixing raw ints, floats and bools with calls to the
 * array and string serializers. That shared sequence is the whole format, and no tags or offsets
 * mark where a field starts. Any added, removed or reordered field must change identically in both
 * methods, and data written before such a change will then be misread.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Arena.arena_const的序列化
		
	public class ConfArenaConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfArenaConst)o);}
		public static ConfArenaConst Read(BinaryReader o)
		{
		// When the leading flag is false the method returns null, and no further bytes belong to
		// this record.
		if(!o.ReadBoolean()) return null;
			ConfArenaConst a = new ConfArenaConst();
			a.arena_dungeon_id = o.ReadInt32();
			// Nested arrays are read by their own serializers, which decide how many bytes they
			// consume; a mismatch there shifts every field after it.
			a.attributeBuff = ArrayConfRealFightAttributeBuffSerializer.Read(o);
			a.award_times = ArrayStringSerializer.Read(o);
			// ReadSingle takes four bytes, ReadInt32 four and ReadBoolean one, matching what
			// BinaryWriter.Write emits for float, int and bool.
			a.beatBackFactor = o.ReadSingle();
			a.cameraFollowSmoothTime = o.ReadSingle();
			a.cameraPoses = ArrayCameraMetadataSerializer.Read(o);
			a.cast_eidolon_skill = o.ReadBoolean();
			a.cleanout_conditions = ArrayConfCleanoutConditionSerializer.Read(o);
			a.eidolon_damage_factor = o.ReadSingle();
			a.enablePVPDamageFactor = o.ReadBoolean();
			a.enemy_count_pre_group = o.ReadInt32();
			a.enemy_group_count = o.ReadInt32();
			a.fight_history_sprite_lose = StringSerializer.Read(o);
			a.fight_history_sprite_rank_down = StringSerializer.Read(o);
			a.fight_history_sprite_rank_equal = StringSerializer.Read(o);
			a.fight_history_sprite_rank_up = StringSerializer.Read(o);
			a.fight_history_sprite_win = StringSerializer.Read(o);
			a.fixable_ranking_limit = o.ReadInt32();
			a.forbid_fightpower_ratio = o.ReadSingle();
			a.fovChangeSpeed = o.ReadSingle();
			a.last_upper_limit = o.ReadSingle();
			a.lose_bonuses = ArrayConfBonusSerializer.Read(o);
			a.playSelectionActionIntervalTime = o.ReadSingle();
			a.rank_join_up_level = o.ReadInt32();
			a.skipFightPowerRatio = o.ReadSingle();
			a.skipWaitTime = o.ReadSingle();
			a.startPlaySelectionActionTime = o.ReadSingle();
			a.strongest_lower_limit = o.ReadSingle();
			a.strongest_upper_limit = o.ReadSingle();
			a.warning_fightpower_ratio = o.ReadSingle();
			a.weakest_upper_limit = o.ReadSingle();
			a.win_bonuses = ArrayConfBonusSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfArenaConst d)
		{
			// The presence flag is written first even for null, so the reader has a byte to test
			// for every record.
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.arena_dungeon_id);
			ArrayConfRealFightAttributeBuffSerializer.Write(o, d.attributeBuff);
			ArrayStringSerializer.Write(o, d.award_times);
			o.Write(d.beatBackFactor);
			o.Write(d.cameraFollowSmoothTime);
			ArrayCameraMetadataSerializer.Write(o, d.cameraPoses);
			o.Write(d.cast_eidolon_skill);
			ArrayConfCleanoutConditionSerializer.Write(o, d.cleanout_conditions);
			o.Write(d.eidolon_damage_factor);
			o.Write(d.enablePVPDamageFactor);
			o.Write(d.enemy_count_pre_group);
			o.Write(d.enemy_group_count);
			StringSerializer.Write(o, d.fight_history_sprite_lose);
			StringSerializer.Write(o, d.fight_history_sprite_rank_down);
			StringSerializer.Write(o, d.fight_history_sprite_rank_equal);
			StringSerializer.Write(o, d.fight_history_sprite_rank_up);
			StringSerializer.Write(o, d.fight_history_sprite_win);
			o.Write(d.fixable_ranking_limit);
			o.Write(d.forbid_fightpower_ratio);
			o.Write(d.fovChangeSpeed);
			o.Write(d.last_upper_limit);
			ArrayConfBonusSerializer.Write(o, d.lose_bonuses);
			o.Write(d.playSelectionActionIntervalTime);
			o.Write(d.rank_join_up_level);
			o.Write(d.skipFightPowerRatio);
			o.Write(d.skipWaitTime);
			o.Write(d.startPlaySelectionActionTime);
			o.Write(d.strongest_lower_limit);
			o.Write(d.strongest_upper_limit);
			o.Write(d.warning_fightpower_ratio);
			o.Write(d.weakest_upper_limit);
			// win_bonuses is the last field, so after it the stream is positioned at whatever the
			// caller writes next.
			ArrayConfBonusSerializer.Write(o, d.win_bonuses);
		}
	}
	
}
