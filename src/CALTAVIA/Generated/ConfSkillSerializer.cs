/*
 * Converts the full skill record to and from binary, with a presence flag followed by fifty-six
 * fields in one fixed order. The order here is ordinal by field name, so capitalized names come
 * first, for example UseUltimateDamageRate before basic_description. Scalars go straight through
 * BinaryReader and BinaryWriter, enums travel as ints, and strings, arrays and the captain unlock
 * condition use their own serializers. Both methods must change together, because every field
 * after a mismatch is read from the wrong offset.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSkillSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSkill)o); }
        public static ConfSkill Read(BinaryReader o)
        {
            // A false first byte means the skill was written as null, and nothing else belongs to
            // this record in the stream.
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSkill a = new ConfSkill();
                // Each of the enum fields here is read as a 4-byte int and cast, with no check
                // that the value is a named member.
                a.DamageAttribute = (DamageAttribute)o.ReadInt32();
                a.DamageRage = o.ReadSingle();
                a.DamageType = (DamageType)o.ReadInt32();
                a.DeathPosture = (DeathPosture)o.ReadInt32();
                // Arrays and strings are delegated, so the number of bytes they take depends on
                // their content and not on this class. Any field after them can only be found by
                // reading through them first.
                a.EffectDataLists = ArrayInt32Serializer.Read(o);
                a.GainUI = o.ReadBoolean();
                a.IsHealSkill = o.ReadBoolean();
                a.IsShowCoolTime = o.ReadBoolean();
                a.ShieldDamageValue = o.ReadSingle();
                a.UseAttackSpeed = o.ReadBoolean();
                a.UseCastSpeed = o.ReadBoolean();
                a.UseHaloCarrierAttributes = o.ReadBoolean();
                a.UseNormalAttackDamageRate = o.ReadBoolean();
                a.UseSkillDamageRate = o.ReadBoolean();
                a.UseUltimateDamageRate = o.ReadBoolean();
                a.VampirismMaxValue = o.ReadSingle();
                a.VampirismParam = o.ReadSingle();
                a.basic_description = StringSerializer.Read(o);
                a.can_level_up = o.ReadBoolean();
                a.cancel_hit = o.ReadBoolean();
                a.captainBuffDamageRate = o.ReadSingle();
                // The nested condition goes through its own serializer, which writes and reads its
                // own part of the stream at exactly this point.
                a.captainEffectUnlockCondtion = CaptainEffectUnlockCondtionSerializer.Read(o);
                a.captainSkillDamageRate = o.ReadSingle();
                a.captain_effect_desc = StringSerializer.Read(o);
                a.combo_show_infos = ArraySkillComboInfoSerializer.Read(o);
                a.comment = StringSerializer.Read(o);
                a.damageDampingEffectListID = o.ReadInt32();
                // This is the only 8-byte double among the fields. Write picks its overload from
                // the field's declared type, but ReadDouble is fixed, so changing this field's
                // type breaks the match unless the ReadDouble call is changed too.
                a.default_attribute_factor = o.ReadDouble();
                a.desc = StringSerializer.Read(o);
                a.destiny_base_coe = o.ReadSingle();
                a.destiny_buff_coe = o.ReadSingle();
                a.destiny_desc = StringSerializer.Read(o);
                a.destiny_name = StringSerializer.Read(o);
                a.elementConditions = ArrayTroopElementConditionSerializer.Read(o);
                a.heroConditions = ArrayTroopHeroConditionSerializer.Read(o);
                a.icon_path = StringSerializer.Read(o);
                // id is not at the start of the record, so finding a skill's id means reading
                // every field before it.
                a.id = o.ReadInt32();
                a.ignore_buff_for_shadows = o.ReadBoolean();
                a.is_roll_skill = o.ReadBoolean();
                a.levelupAddDesc = StringSerializer.Read(o);
                a.levelup_desc = StringSerializer.Read(o);
                a.max_level = o.ReadInt32();
                a.name = StringSerializer.Read(o);
                a.no_destiny_base_coe = o.ReadSingle();
                a.no_destiny_buff_coe = o.ReadSingle();
                a.promotion_value = o.ReadSingle();
                a.prompt_hero_type = (HeroFeatureType)o.ReadInt32();
                a.pvpBuffDamageRate = o.ReadSingle();
                a.pvpSkillDamageRate = o.ReadSingle();
                a.short_desc = StringSerializer.Read(o);
                a.skill_datas = ArraySkillCommonDataSerializer.Read(o);
                a.skill_power_per_promotion = o.ReadSingle();
                a.skill_type = (SkillType)o.ReadInt32();
                a.super_weapon_desc = StringSerializer.Read(o);
                a.topArenaBuffDamageRate = o.ReadSingle();
                a.topArenaSkillDamageRate = o.ReadSingle();
                return a;
            }
        }
        /// <summary>
        /// Field order here must match Read exactly. For a null skill only the false flag is
        /// written, and Read returns null from that flag.
        /// </summary>
        public static void Write(BinaryWriter o, ConfSkill d)
        {
            o.Write(d != null);
            if (d == null) return;
            // Enums are cast to int so each takes four bytes, matching the ReadInt32 calls in
            // Read.
            o.Write((int)d.DamageAttribute);
            o.Write(d.DamageRage);
            o.Write((int)d.DamageType);
            o.Write((int)d.DeathPosture);
            ArrayInt32Serializer.Write(o, d.EffectDataLists);
            o.Write(d.GainUI);
            o.Write(d.IsHealSkill);
            o.Write(d.IsShowCoolTime);
            o.Write(d.ShieldDamageValue);
            o.Write(d.UseAttackSpeed);
            o.Write(d.UseCastSpeed);
            o.Write(d.UseHaloCarrierAttributes);
            o.Write(d.UseNormalAttackDamageRate);
            o.Write(d.UseSkillDamageRate);
            o.Write(d.UseUltimateDamageRate);
            o.Write(d.VampirismMaxValue);
            o.Write(d.VampirismParam);
            StringSerializer.Write(o, d.basic_description);
            o.Write(d.can_level_up);
            o.Write(d.cancel_hit);
            o.Write(d.captainBuffDamageRate);
            CaptainEffectUnlockCondtionSerializer.Write(o, d.captainEffectUnlockCondtion);
            o.Write(d.captainSkillDamageRate);
            StringSerializer.Write(o, d.captain_effect_desc);
            ArraySkillComboInfoSerializer.Write(o, d.combo_show_infos);
            StringSerializer.Write(o, d.comment);
            o.Write(d.damageDampingEffectListID);
            // Written as a double through the BinaryWriter overload, this takes 8 bytes and pairs
            // with ReadDouble in Read.
            o.Write(d.default_attribute_factor);
            StringSerializer.Write(o, d.desc);
            o.Write(d.destiny_base_coe);
            o.Write(d.destiny_buff_coe);
            StringSerializer.Write(o, d.destiny_desc);
            StringSerializer.Write(o, d.destiny_name);
            ArrayTroopElementConditionSerializer.Write(o, d.elementConditions);
            ArrayTroopHeroConditionSerializer.Write(o, d.heroConditions);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write(d.ignore_buff_for_shadows);
            o.Write(d.is_roll_skill);
            StringSerializer.Write(o, d.levelupAddDesc);
            StringSerializer.Write(o, d.levelup_desc);
            o.Write(d.max_level);
            StringSerializer.Write(o, d.name);
            o.Write(d.no_destiny_base_coe);
            o.Write(d.no_destiny_buff_coe);
            o.Write(d.promotion_value);
            o.Write((int)d.prompt_hero_type);
            o.Write(d.pvpBuffDamageRate);
            o.Write(d.pvpSkillDamageRate);
            StringSerializer.Write(o, d.short_desc);
            ArraySkillCommonDataSerializer.Write(o, d.skill_datas);
            o.Write(d.skill_power_per_promotion);
            o.Write((int)d.skill_type);
            StringSerializer.Write(o, d.super_weapon_desc);
            o.Write(d.topArenaBuffDamageRate);
            o.Write(d.topArenaSkillDamageRate);
        }
    }
}
