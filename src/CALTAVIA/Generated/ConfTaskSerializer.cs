/*
 * Serializes a task definition: acceptance and completion rules, NPC accept and finish settings,
 * UI visibility flags, rewards, linked task lists and a vanish schedule. Read and Write go through
 * the fields in the same sequence, mixing fixed-size scalars with variable-length strings, arrays
 * and nested records, so no field has a fixed offset and the whole record must be read in order.
 * Bonuses, requirement lists and the path-find record go to their own serializers, which read and
 * write the same stream at their slot.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTaskSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTask)o); }
		public static ConfTask Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTask();
			d.accept_config_desc = StringSerializer.Read(o);
			d.accept_type = (TaskAcceptType)o.ReadInt32();
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			d.desc = StringSerializer.Read(o);
			d.finish_change_card_id = o.ReadInt32();
			d.finish_change_stage_id = o.ReadInt32();
			d.finish_conditions = ArrayConfTask_Finish_RequirementSerializer.Read(o);
			d.finish_config_desc = StringSerializer.Read(o);
			d.finish_need_change_body = o.ReadBoolean();
			d.finish_need_change_scene = o.ReadBoolean();
			d.finish_tip = StringSerializer.Read(o);
			d.finish_type = (TaskFinishType)o.ReadInt32();
			d.hide_complete_tip = o.ReadBoolean();
			d.hide_head_icon = o.ReadBoolean();
			d.hide_in_taskui = o.ReadBoolean();
			d.hide_in_taskui_when_acceptable = o.ReadBoolean();
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.item_icon_path = StringSerializer.Read(o);
			d.mutex_tasks = ArrayInt32Serializer.Read(o);
			d.name = StringSerializer.Read(o);
			d.npc_head_icon_type = (TaskHeadIconTypeForNPC)o.ReadInt32();
			d.npc_priority = o.ReadInt32();
			d.obtain_tasks = ArrayInt32Serializer.Read(o);
			// path_find is a nested record; its serializer works on this same stream and takes its
			// bytes in place, before the booleans that follow.
			d.path_find = ConfPathFindSerializer.Read(o);
			d.server_backup_when_complete = o.ReadBoolean();
			d.sub_task_refresh_type = (TaskSubTaskAcceptType)o.ReadInt32();
			d.sub_tasks = ArrayInt32Serializer.Read(o);
			d.task_abolished = o.ReadBoolean();
			d.task_accept_npc = o.ReadInt32();
			d.task_accept_npc_animid = o.ReadInt32();
			d.task_accept_npc_stage_id = o.ReadInt32();
			d.task_accept_npc_talkid = o.ReadInt32();
			d.task_finish_npc = o.ReadInt32();
			d.task_finish_npc_animid = o.ReadInt32();
			d.task_finish_npc_stage_id = o.ReadInt32();
			d.task_finish_npc_talkid = o.ReadInt32();
			// The form, refresh, show and task types are plain Int32 casts with no validation, so
			// a stored number outside an enum is kept as it is.
			d.task_form_type = (TaskFormType)o.ReadInt32();
			d.task_going_npc_talkid = o.ReadInt32();
			d.task_refresh_type = (TaskRefreshType)o.ReadInt32();
			d.task_repeat_num = o.ReadInt32();
			d.task_show_type = (TaskShowType)o.ReadInt32();
			d.task_special_type_id = o.ReadInt32();
			d.task_type = (TaskType)o.ReadInt32();
			d.triggers = ArrayConfTask_Trigger_RequirementSerializer.Read(o);
			d.use_accept_config_desc = o.ReadBoolean();
			d.use_finish_config_desc = o.ReadBoolean();
			// The vanish date is stored as a 64-bit value and converted by TimeUtil.CTimeToDate;
			// Write applies DateToCTime, so a round trip keeps the date only as far as those two
			// conversions undo each other.
			d.vanish_date = TimeUtil.CTimeToDate(o.ReadInt64());
			d.vanish_param = o.ReadInt32();
			d.vanish_type = (TaskVanishType)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTask d)
		{
			o.Write(d != null);
			// A null task is written as one false byte and nothing else, which Read turns back
			// into null.
			if (d == null) return;
			StringSerializer.Write(o, d.accept_config_desc);
			o.Write((int)d.accept_type);
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			StringSerializer.Write(o, d.desc);
			o.Write(d.finish_change_card_id);
			o.Write(d.finish_change_stage_id);
			ArrayConfTask_Finish_RequirementSerializer.Write(o, d.finish_conditions);
			StringSerializer.Write(o, d.finish_config_desc);
			o.Write(d.finish_need_change_body);
			o.Write(d.finish_need_change_scene);
			StringSerializer.Write(o, d.finish_tip);
			o.Write((int)d.finish_type);
			o.Write(d.hide_complete_tip);
			o.Write(d.hide_head_icon);
			o.Write(d.hide_in_taskui);
			o.Write(d.hide_in_taskui_when_acceptable);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			StringSerializer.Write(o, d.item_icon_path);
			ArrayInt32Serializer.Write(o, d.mutex_tasks);
			StringSerializer.Write(o, d.name);
			o.Write((int)d.npc_head_icon_type);
			o.Write(d.npc_priority);
			ArrayInt32Serializer.Write(o, d.obtain_tasks);
			ConfPathFindSerializer.Write(o, d.path_find);
			o.Write(d.server_backup_when_complete);
			o.Write((int)d.sub_task_refresh_type);
			ArrayInt32Serializer.Write(o, d.sub_tasks);
			o.Write(d.task_abolished);
			o.Write(d.task_accept_npc);
			o.Write(d.task_accept_npc_animid);
			o.Write(d.task_accept_npc_stage_id);
			o.Write(d.task_accept_npc_talkid);
			o.Write(d.task_finish_npc);
			o.Write(d.task_finish_npc_animid);
			o.Write(d.task_finish_npc_stage_id);
			o.Write(d.task_finish_npc_talkid);
			o.Write((int)d.task_form_type);
			o.Write(d.task_going_npc_talkid);
			o.Write((int)d.task_refresh_type);
			o.Write(d.task_repeat_num);
			o.Write((int)d.task_show_type);
			o.Write(d.task_special_type_id);
			o.Write((int)d.task_type);
			ArrayConfTask_Trigger_RequirementSerializer.Write(o, d.triggers);
			o.Write(d.use_accept_config_desc);
			o.Write(d.use_finish_config_desc);
			// The date is converted back to the 64-bit value before it is written, so this slot
			// stays 8 bytes wide, matching ReadInt64 in Read.
			o.Write(TimeUtil.DateToCTime(d.vanish_date));
			o.Write(d.vanish_param);
			o.Write((int)d.vanish_type);
		}
	}
}
