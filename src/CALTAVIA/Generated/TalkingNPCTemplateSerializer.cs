/*
 * Converts a TalkingNPCTemplate to and from binary. It writes a presence flag, then every field in
 * alphabetical order of name. Primitives are written directly; the nested AI info, the Int32
 * arrays and the strings go to their own serializers. The layout carries no field tags, so
 * position alone identifies a value, and Read and Write form a strict pair.
 */
using System;
namespace CALTAVIA.Generated {
	public class TalkingNPCTemplateSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.TalkingNPCTemplate)o);}
		public static Metadata.TalkingNPCTemplate Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Metadata.TalkingNPCTemplate v = new Metadata.TalkingNPCTemplate();
			v.activity_id = (System.Int32)o.ReadInt32();
			v.adaptive_fight_power_difference = (System.Single)o.ReadSingle();
			v.adaptive_level_difference = (System.Int32)o.ReadInt32();
			// NPCAIInfoSerializer decodes aiInfo straight from the same stream. Its bytes occupy
			// this slot, so any change to that serializer shifts every later field here.
			v.aiInfo = NPCAIInfoSerializer.Read(o);
			v.camp = (System.Int32)o.ReadInt32();
			v.chaseFieldRadius = (System.Single)o.ReadSingle();
			v.chat_effective_angle01 = (System.Single)o.ReadSingle();
			v.collideWithHero = (System.Boolean)o.ReadBoolean();
			v.custom_id = (System.Int32)o.ReadInt32();
			v.defaultDialouge = (System.Int32)o.ReadInt32();
			v.description = StringSerializer.Read(o);
			// dialougeDBs, and later taskIds, go through ArrayInt32Serializer in the same inline
			// way.
			v.dialougeDBs = ArrayInt32Serializer.Read(o);
			v.entranceDesc = StringSerializer.Read(o);
			// id sits in the middle of the record, after variable-length strings and arrays. It
			// cannot be found without decoding every field before it.
			v.id = (System.Int32)o.ReadInt32();
			v.idleTime = (System.Single)o.ReadSingle();
			v.isModuleNPC = (System.Boolean)o.ReadBoolean();
			v.level = (System.Int32)o.ReadInt32();
			v.lua_name = StringSerializer.Read(o);
			// module, monsterType and uiEntrance are enums stored as Int32 and cast back without
			// range checks. Values outside the defined members survive a round trip unchanged.
			v.module = (ModuleName)o.ReadInt32();
			v.module_dialog_id = (System.Int32)o.ReadInt32();
			v.monsterType = (Metadata.MonsterType)o.ReadInt32();
			v.monster_attribute_id = (System.Int32)o.ReadInt32();
			v.monster_attribute_ratio_id = (System.Int32)o.ReadInt32();
			v.name = StringSerializer.Read(o);
			v.onlyCastScene = (System.Boolean)o.ReadBoolean();
			v.presentId = (System.Int32)o.ReadInt32();
			v.selectable = (System.Boolean)o.ReadBoolean();
			v.showDamage = (System.Boolean)o.ReadBoolean();
			v.showName = (System.Boolean)o.ReadBoolean();
			v.taskIds = ArrayInt32Serializer.Read(o);
			v.titleShow = (System.Int32)o.ReadInt32();
			v.uiEntrance = (CmdID)o.ReadInt32();
			v.use_template_level = (System.Boolean)o.ReadBoolean();
			v.viewFieldDegree = (System.Single)o.ReadSingle();
			v.viewFieldRadius = (System.Single)o.ReadSingle();
			v.viewFieldRadiusInFight = (System.Single)o.ReadSingle();
			v.viewShareRadius = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.TalkingNPCTemplate d) {
			// The leading flag lets a null template round-trip as one false byte, which Read turns
			// back into null.
			o.Write(d != null);
			if(d == null) return;
			o.Write(d.activity_id);
			o.Write(d.adaptive_fight_power_difference);
			o.Write(d.adaptive_level_difference);
			NPCAIInfoSerializer.Write(o, d.aiInfo);
			o.Write(d.camp);
			o.Write(d.chaseFieldRadius);
			o.Write(d.chat_effective_angle01);
			o.Write(d.collideWithHero);
			o.Write(d.custom_id);
			o.Write(d.defaultDialouge);
			StringSerializer.Write(o, d.description);
			ArrayInt32Serializer.Write(o, d.dialougeDBs);
			StringSerializer.Write(o, d.entranceDesc);
			o.Write(d.id);
			o.Write(d.idleTime);
			o.Write(d.isModuleNPC);
			o.Write(d.level);
			StringSerializer.Write(o, d.lua_name);
			// Each enum is cast to Int32 here to produce the four bytes that Read consumes with
			// ReadInt32.
			o.Write((Int32)d.module);
			o.Write(d.module_dialog_id);
			o.Write((Int32)d.monsterType);
			o.Write(d.monster_attribute_id);
			o.Write(d.monster_attribute_ratio_id);
			StringSerializer.Write(o, d.name);
			o.Write(d.onlyCastScene);
			o.Write(d.presentId);
			o.Write(d.selectable);
			o.Write(d.showDamage);
			o.Write(d.showName);
			ArrayInt32Serializer.Write(o, d.taskIds);
			o.Write(d.titleShow);
			o.Write((Int32)d.uiEntrance);
			o.Write(d.use_template_level);
			o.Write(d.viewFieldDegree);
			o.Write(d.viewFieldRadius);
			o.Write(d.viewFieldRadiusInFight);
			o.Write(d.viewShareRadius);
		}
	}
}
