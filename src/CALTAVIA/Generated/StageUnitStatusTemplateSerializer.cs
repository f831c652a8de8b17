/*
 * Serializes the conditions attached to a stage unit status: activity, cosplay, task, stage, level
 * and time-window fields, plus Lua class and function names with one parameter. Most values are
 * 4-byte ints or int-coded enums. Dates and time spans get the conversions described below, and
 * Read mirrors Write field for field.
 */
namespace CALTAVIA.Generated{
using System;

using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageUnitStatusTemplateSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageUnitStatusTemplate)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageUnitStatusTemplate d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.activity_id);
		o.Write(d.cosplay_group_id);
		o.Write(d.cosplay_npc_id);
		// Dates pass through TimeUtil.DateToCTime here and return through TimeUtil.CTimeToDate as
		// 8-byte values. How exact that round trip is depends on those two helpers.
		o.Write(TimeUtil.DateToCTime(d.dateTimeFrom));
		o.Write(TimeUtil.DateToCTime(d.dateTimeTo));
		o.Write(d.hasDateTime);
		o.Write(d.hasTimeSpan);
		o.Write(d.id);
		o.Write(d.level);
		StringSerializer.Write(o, d.lua_class_name);
		StringSerializer.Write(o, d.lua_func_name);
		o.Write(d.lua_func_param1);
		o.Write((int)d.moduleName);
		o.Write(d.needJoinFaction);
		o.Write((int)d.operation);
		o.Write(d.passedStageID);
		o.Write(d.priovity);
		o.Write(d.stageID);
		o.Write((int)d.status);
		o.Write(d.step);
		o.Write(d.stepTaskId);
		o.Write((int)d.stepTaskStatus);
		o.Write(d.taskID);
		o.Write((int)d.taskStatus);
		// Time spans are reduced to whole seconds by integer division, which drops any sub-second
		// part. For example, 90.7 seconds (907,000,000 ticks) is stored as 90 and comes back as
		// 900,000,000 ticks.
		o.Write(d.timeFrom.Ticks / TimeSpan.TicksPerSecond);
		o.Write(d.timeTo.Ticks / TimeSpan.TicksPerSecond);
		o.Write(d.unitId);
		o.Write((int)d.unitType);
	}
	public static Metadata.StageUnitStatusTemplate Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		Metadata.StageUnitStatusTemplate a=new Metadata.StageUnitStatusTemplate();
		a.activity_id = o.ReadInt32();
		a.cosplay_group_id = o.ReadInt32();
		a.cosplay_npc_id = o.ReadInt32();
		a.dateTimeFrom = TimeUtil.CTimeToDate(o.ReadInt64());
		a.dateTimeTo = TimeUtil.CTimeToDate(o.ReadInt64());
		a.hasDateTime = o.ReadBoolean();
		a.hasTimeSpan = o.ReadBoolean();
		a.id = o.ReadInt32();
		a.level = o.ReadInt32();
		a.lua_class_name = StringSerializer.Read(o);
		a.lua_func_name = StringSerializer.Read(o);
		a.lua_func_param1 = o.ReadInt32();
		a.moduleName = (ModuleName)o.ReadInt32();
		a.needJoinFaction = o.ReadBoolean();
		a.operation = (Metadata.ConditionOperation)o.ReadInt32();
		a.passedStageID = o.ReadInt32();
		// priovity is read as a 4-byte float, the only float in this layout.
		a.priovity = o.ReadSingle();
		a.stageID = o.ReadInt32();
		a.status = (Metadata.NPCStatus)o.ReadInt32();
		a.step = o.ReadInt32();
		a.stepTaskId = o.ReadInt32();
		a.stepTaskStatus = (Metadata.TaskStepStatus)o.ReadInt32();
		a.taskID = o.ReadInt32();
		a.taskStatus = (Metadata.TaskConditionStatus)o.ReadInt32();
		a.timeFrom = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
		a.timeTo = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
		a.unitId = o.ReadInt32();
		a.unitType = (Unique.StageUnits.UnitType)o.ReadInt32();
		return a;
	}

}

}
