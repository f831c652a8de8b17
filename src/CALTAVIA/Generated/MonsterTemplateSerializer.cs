/*
 * Converts a MonsterTemplate, the widest record here, to and from binary. After the presence flag,
 * forty-five fields follow in a fixed order, mixing scalars with nested values: Int32 arrays, a
 * DeathWhisper, an HPRangeConfig array, a MonsterResistanceData, a SkillDialog array, strings, and
 * two enums stored as Int32. Each nested value is handed to its own serializer, which reads or
 * writes at the current stream position. Read therefore depends on every earlier field having
 * consumed exactly what Write produced.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterTemplateSerializer : IConfigSerializer
	{
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read( reader );
		}

		void IConfigSerializer.Write( BinaryWriter writer, object o )
		{
			Write( writer, ( Metadata.MonsterTemplate )o );
		}

		public static Metadata.MonsterTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterTemplate();
			d.adaptive_fight_power_difference = o.ReadSingle();
			d.adaptive_level_difference = o.ReadInt32();
			// The dialog ID lists use ArrayInt32Serializer, which resistanceEffectType below also
			// shares.
			d.bornDialogIDs = ArrayInt32Serializer.Read(o);
			d.camp = o.ReadInt32();
			d.chaseFieldRadius = o.ReadSingle();
			d.collideWithHero = o.ReadBoolean();
			d.deadDialogIDs = ArrayInt32Serializer.Read(o);
			// DeathWhisperSerializer, like MonsterResistanceDataSerializer below, sits in the
			// middle of the stream, so a layout change in either one shifts all later fields.
			d.deathWhisper = DeathWhisperSerializer.Read(o);
			d.description = StringSerializer.Read(o);
			d.dungeon_money_drop_id = o.ReadInt32();
			d.hpBarCount = o.ReadInt32();
			d.hpRelatedDialogs = ArrayHPRangeConfigSerializer.Read(o);
			d.id = o.ReadInt32();
			d.inFightDialogIDs = ArrayInt32Serializer.Read(o);
			d.level = o.ReadInt32();
			d.logicId = o.ReadInt32();
			// monsterType and noticeType are cast from raw Int32 values, so numbers that no enum
			// member names still load.
			d.monsterType = (Metadata.MonsterType)o.ReadInt32();
			d.monster_attribute_id = o.ReadInt32();
			d.monster_attribute_ratio_id = o.ReadInt32();
			d.multi_drop_id = o.ReadInt32();
			d.multi_group_drop_id = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.noticeType = (Metadata.MonsterNoticeType)o.ReadInt32();
			d.onlyCastScene = o.ReadBoolean();
			d.rage_drop = o.ReadInt32();
			// The resistance block uses the MonsterResistanceDataSerializer layout, whose null
			// flag lets a template carry no resistance data.
			d.resistance = MonsterResistanceDataSerializer.Read(o);
			d.resistanceEffectType = ArrayInt32Serializer.Read(o);
			d.selectable = o.ReadBoolean();
			d.showBloodBar = o.ReadBoolean();
			// The dialog chance floats are stored exactly as read, with no clamping to any range.
			d.showBornDialogChance = o.ReadSingle();
			d.showDamage = o.ReadBoolean();
			d.showDeadDialogChance = o.ReadSingle();
			d.showEnterFightNotice = o.ReadBoolean();
			d.showInFightDialogChance = o.ReadSingle();
			d.showMark = o.ReadBoolean();
			d.showMarkDistance = o.ReadSingle();
			d.showName = o.ReadBoolean();
			d.showShieldBar = o.ReadBoolean();
			// The skill dialog array is the last nested value; only bools and floats follow it.
			d.skillDialogs = ArraySkillDialogSerializer.Read(o);
			d.summoned = o.ReadBoolean();
			d.use_template_level = o.ReadBoolean();
			d.viewFieldDegree = o.ReadSingle();
			d.viewFieldRadius = o.ReadSingle();
			d.viewFieldRadiusInFight = o.ReadSingle();
			d.viewShareRadius = o.ReadSingle();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterTemplate d )
		{
			// A null template is a lone false byte; otherwise Write emits the same 45 fields in
			// the order Read expects.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.adaptive_fight_power_difference );
			o.Write( d.adaptive_level_difference );
			ArrayInt32Serializer.Write(o, d.bornDialogIDs);
			o.Write( d.camp );
			o.Write( d.chaseFieldRadius );
			o.Write( d.collideWithHero );
			ArrayInt32Serializer.Write(o, d.deadDialogIDs);
			DeathWhisperSerializer.Write(o, d.deathWhisper);
			StringSerializer.Write( o, d.description );
			o.Write( d.dungeon_money_drop_id );
			o.Write( d.hpBarCount );
			ArrayHPRangeConfigSerializer.Write(o, d.hpRelatedDialogs);
			o.Write( d.id );
			ArrayInt32Serializer.Write(o, d.inFightDialogIDs);
			o.Write( d.level );
			o.Write( d.logicId );
			o.Write( (int)d.monsterType );
			o.Write( d.monster_attribute_id );
			o.Write( d.monster_attribute_ratio_id );
			o.Write( d.multi_drop_id );
			o.Write( d.multi_group_drop_id );
			StringSerializer.Write( o, d.name );
			o.Write( (int)d.noticeType );
			o.Write( d.onlyCastScene );
			o.Write( d.rage_drop );
			MonsterResistanceDataSerializer.Write(o, d.resistance);
			ArrayInt32Serializer.Write(o, d.resistanceEffectType);
			o.Write( d.selectable );
			o.Write( d.showBloodBar );
			o.Write( d.showBornDialogChance );
			o.Write( d.showDamage );
			o.Write( d.showDeadDialogChance );
			o.Write( d.showEnterFightNotice );
			o.Write( d.showInFightDialogChance );
			o.Write( d.showMark );
			o.Write( d.showMarkDistance );
			o.Write( d.showName );
			o.Write( d.showShieldBar );
			ArraySkillDialogSerializer.Write(o, d.skillDialogs);
			o.Write( d.summoned );
			o.Write( d.use_template_level );
			o.Write( d.viewFieldDegree );
			o.Write( d.viewFieldRadius );
			o.Write( d.viewFieldRadiusInFight );
			o.Write( d.viewShareRadius );
		}
	} 


}
