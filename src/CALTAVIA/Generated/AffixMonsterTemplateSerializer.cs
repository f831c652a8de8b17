/*
 * Converts an affix monster template to and from a binary stream. The template is a large flat
 * record of combat, dialog, drop, display and view-range settings. Fields follow ordinal name
 * order. Scalars are written directly, while arrays, strings and nested records go to their own
 * serializers. Read creates a fresh template and assigns each value in the exact sequence Write
 * emits it, so the two methods must change together; a field added on only one side shifts every
 * later value.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AffixMonsterTemplateSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AffixMonsterTemplate)o);
		}

		#endregion

		public static Metadata.AffixMonsterTemplate Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AffixMonsterTemplate();
			// Floats use ReadSingle and ints ReadInt32, four bytes each, matching the overloads
			// BinaryWriter.Write picks for those field types on the write side.
			d.adaptive_fight_power_difference = o.ReadSingle();
			d.adaptive_level_difference = o.ReadInt32();
			d.affixMonsterChance = o.ReadSingle();
			d.affixSkillDBID = ArrayInt32Serializer.Read(o);
			d.bornDialogIDs = ArrayInt32Serializer.Read(o);
			d.camp = o.ReadInt32();
			d.chaseFieldRadius = o.ReadSingle();
			d.collideWithHero = o.ReadBoolean();
			d.deadDialogIDs = ArrayInt32Serializer.Read(o);
			// deathWhisper, resistance and the dialog arrays are nested payloads whose length is
			// set by their serializers, so this record has no fixed size.
			d.deathWhisper = DeathWhisperSerializer.Read(o);
			d.description = StringSerializer.Read(o);
			d.dungeon_money_drop_id = o.ReadInt32();
			d.hpBarCount = o.ReadInt32();
			d.hpRelatedDialogs = ArrayHPRangeConfigSerializer.Read(o);
			d.id = o.ReadInt32();
			d.inFightDialogIDs = ArrayInt32Serializer.Read(o);
			d.level = o.ReadInt32();
			d.logicId = o.ReadInt32();
			// monsterType and noticeType are stored as their Int32 values, and the cast back does
			// no validation.
			d.monsterType = (Metadata.MonsterType)o.ReadInt32();
			d.monster_attribute_id = o.ReadInt32();
			d.monster_attribute_ratio_id = o.ReadInt32();
			d.multi_drop_id = o.ReadInt32();
			d.multi_group_drop_id = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.noticeType = (Metadata.MonsterNoticeType)o.ReadInt32();
			// From here the one-byte booleans interleave with four-byte floats; for example
			// showBornDialogChance, showDamage and showDeadDialogChance take 4, 1 and 4 bytes.
			d.onlyCastScene = o.ReadBoolean();
			d.rage_drop = o.ReadInt32();
			d.resistance = MonsterResistanceDataSerializer.Read(o);
			d.resistanceEffectType = ArrayInt32Serializer.Read(o);
			d.selectable = o.ReadBoolean();
			d.showBloodBar = o.ReadBoolean();
			d.showBornDialogChance = o.ReadSingle();
			d.showDamage = o.ReadBoolean();
			d.showDeadDialogChance = o.ReadSingle();
			d.showEnterFightNotice = o.ReadBoolean();
			d.showInFightDialogChance = o.ReadSingle();
			d.showMark = o.ReadBoolean();
			d.showMarkDistance = o.ReadSingle();
			d.showName = o.ReadBoolean();
			d.showShieldBar = o.ReadBoolean();
			d.skillDialogs = ArraySkillDialogSerializer.Read(o);
			d.summoned = o.ReadBoolean();
			d.use_template_level = o.ReadBoolean();
			d.viewFieldDegree = o.ReadSingle();
			d.viewFieldRadius = o.ReadSingle();
			d.viewFieldRadiusInFight = o.ReadSingle();
			d.viewShareRadius = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AffixMonsterTemplate d)
		{
			o.Write(d!=null);
			if(d==null) return;
			// Overloads are picked from each field's declared type, so changing a field from int
			// to float changes what this method writes without any edit here, while Read would
			// still need ReadInt32 changed to ReadSingle.
			o.Write(d.adaptive_fight_power_difference);
			o.Write(d.adaptive_level_difference);
			o.Write(d.affixMonsterChance);
			ArrayInt32Serializer.Write(o,d.affixSkillDBID);
			ArrayInt32Serializer.Write(o,d.bornDialogIDs);
			o.Write(d.camp);
			o.Write(d.chaseFieldRadius);
			o.Write(d.collideWithHero);
			ArrayInt32Serializer.Write(o,d.deadDialogIDs);
			DeathWhisperSerializer.Write(o,d.deathWhisper);
			StringSerializer.Write(o,d.description);
			o.Write(d.dungeon_money_drop_id);
			o.Write(d.hpBarCount);
			ArrayHPRangeConfigSerializer.Write(o,d.hpRelatedDialogs);
			o.Write(d.id);
			ArrayInt32Serializer.Write(o,d.inFightDialogIDs);
			o.Write(d.level);
			o.Write(d.logicId);
			o.Write((int)d.monsterType);
			o.Write(d.monster_attribute_id);
			o.Write(d.monster_attribute_ratio_id);
			o.Write(d.multi_drop_id);
			o.Write(d.multi_group_drop_id);
			StringSerializer.Write(o,d.name);
			o.Write((int)d.noticeType);
			o.Write(d.onlyCastScene);
			o.Write(d.rage_drop);
			MonsterResistanceDataSerializer.Write(o,d.resistance);
			ArrayInt32Serializer.Write(o,d.resistanceEffectType);
			o.Write(d.selectable);
			o.Write(d.showBloodBar);
			o.Write(d.showBornDialogChance);
			o.Write(d.showDamage);
			o.Write(d.showDeadDialogChance);
			o.Write(d.showEnterFightNotice);
			o.Write(d.showInFightDialogChance);
			o.Write(d.showMark);
			o.Write(d.showMarkDistance);
			o.Write(d.showName);
			o.Write(d.showShieldBar);
			ArraySkillDialogSerializer.Write(o,d.skillDialogs);
			o.Write(d.summoned);
			o.Write(d.use_template_level);
			o.Write(d.viewFieldDegree);
			o.Write(d.viewFieldRadius);
			o.Write(d.viewFieldRadiusInFight);
			o.Write(d.viewShareRadius);
		}
	}
}
