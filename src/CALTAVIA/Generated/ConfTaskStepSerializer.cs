/*
 * Serializes a task step, covering its NPC, dialogue, animation, stage, position and text fields,
 * together with an optional battle setup held in a nested BattleParams record.
 * ConfTaskStepSerializer hands the battle setup to ConfTaskStep_BattleParamsSerializer at its
 * slot, so both classes write into one sequence, and Read must match Write field for field.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTaskStepSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTaskStep)o); }
		public static ConfTaskStep Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTaskStep();
			d.animation_id = o.ReadInt32();
			// battle_params carries its own presence flag, so a step without a battle costs one
			// false byte here, and reading goes on with change_duration_time.
			d.battle_params = ConfTaskStep_BattleParamsSerializer.Read(o);
			// change_duration_time is an Int64 (8 bytes), unlike the 4-byte ids beside it.
			d.change_duration_time = o.ReadInt64();
			d.change_npc_id = o.ReadInt32();
			d.default_dark = o.ReadBoolean();
			d.default_state = o.ReadInt32();
			d.dialog_id = o.ReadInt32();
			d.disable_npc_find = o.ReadBoolean();
			d.disable_npc_find_desc = StringSerializer.Read(o);
			d.finish_tip = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.item_icon = StringSerializer.Read(o);
			d.needJoinFaction = o.ReadBoolean();
			d.need_change = o.ReadBoolean();
			d.need_dischange = o.ReadBoolean();
			d.npc_id = o.ReadInt32();
			// pos is encoded by FFVector3Serializer, the same serializer used for postion and
			// rotation in BattleParams.
			d.pos = FFVector3Serializer.Read(o);
			d.progress_desc = StringSerializer.Read(o);
			d.stage_id = o.ReadInt32();
			d.step_desc = StringSerializer.Read(o);
			d.step_type = (TaskStepType)o.ReadInt32();
			d.task_state = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTaskStep d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.animation_id);
			ConfTaskStep_BattleParamsSerializer.Write(o, d.battle_params);
			o.Write(d.change_duration_time);
			o.Write(d.change_npc_id);
			o.Write(d.default_dark);
			o.Write(d.default_state);
			o.Write(d.dialog_id);
			o.Write(d.disable_npc_find);
			StringSerializer.Write(o, d.disable_npc_find_desc);
			StringSerializer.Write(o, d.finish_tip);
			o.Write(d.id);
			StringSerializer.Write(o, d.item_icon);
			o.Write(d.needJoinFaction);
			o.Write(d.need_change);
			o.Write(d.need_dischange);
			o.Write(d.npc_id);
			FFVector3Serializer.Write(o, d.pos);
			StringSerializer.Write(o, d.progress_desc);
			o.Write(d.stage_id);
			StringSerializer.Write(o, d.step_desc);
			o.Write((int)d.step_type);
			o.Write(d.task_state);
		}
	}
	/// <summary>
	/// Handles the battle_params field of ConfTaskStep and follows the same presence-flag layout as
	/// the other serializers.
	/// </summary>
	public class ConfTaskStep_BattleParamsSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTaskStep.BattleParams)o); }
		public static ConfTaskStep.BattleParams Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTaskStep.BattleParams();
			// A non-null BattleParams takes 21 bytes plus its two vectors: 1 presence byte, four
			// Int32 values (16 bytes) before the vectors, then stage_id (4 bytes).
			d.battle_type = (TaskBattleType)o.ReadInt32();
			d.dungeon_id = o.ReadInt32();
			d.hero_id = o.ReadInt32();
			d.monster_id = o.ReadInt32();
			d.postion = FFVector3Serializer.Read(o);
			d.rotation = FFVector3Serializer.Read(o);
			d.stage_id = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTaskStep.BattleParams d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.battle_type);
			o.Write(d.dungeon_id);
			o.Write(d.hero_id);
			o.Write(d.monster_id);
			FFVector3Serializer.Write(o, d.postion);
			FFVector3Serializer.Write(o, d.rotation);
			o.Write(d.stage_id);
		}
	}
}
