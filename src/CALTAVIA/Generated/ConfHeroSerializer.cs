using System.IO;
using CALTAVIA;
namespace CALTAVIA.Generated {
public class ConfHeroSerializer : IConfigSerializer {

    //Aot Generation Code Start
    public static void LuaWrite(BinaryWriter o,ConfHero d) {
        o.Write(d!=null);
        if (d==null) return ;
        o.Write(d.superWeaponFeatureId);
        o.Write(d.superweapon_id);
        ArrayConfHero_SuperWeaponSkillSerializer.LuaWrite(o,d.superweapon_skills);
    }
    public ConfigFieldInfo[] Fields {
        get{return null;}
    }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }
    void IConfigSerializer.Write(BinaryWriter writer,object o) {
        Write(writer,(ConfHero)o);
    }
    //Aot Generation Code End

    public static ConfHero Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        ConfHero d=new ConfHero();
        d.alias_name=StringSerializer.Read(o);
        d.attack_distance_max=o.ReadSingle();
        d.attack_distance_min=o.ReadSingle();
        d.attack_sections=ArrayInt32Serializer.Read(o);
        d.attack_type=(HeroAttackType)o.ReadInt32();
        d.attack_wait_time_max=ArraySingleSerializer.Read(o);
        d.attack_wait_time_min=ArraySingleSerializer.Read(o);
        d.attribute_skills=ArrayConfHero_SkillSlotSerializer.Read(o);
        d.auto_fight_camera_weight=o.ReadInt32();
        d.bloodBarLength=o.ReadSingle();
        d.bloodBarMarkCount=o.ReadInt32();
        d.can_shift=o.ReadBoolean();
        d.captain_leader_skills=ArrayConfHero_SkillSlotSerializer.Read(o);
        d.captain_skills=ArrayConfHero_CaptainSkillSerializer.Read(o);
        d.cast_skills=ArrayConfHero_SkillSlotSerializer.Read(o);
        d.characterViewID=o.ReadInt32();
        d.courtesan_pose=StringSerializer.Read(o);
        d.damageNumShowHeight=o.ReadSingle();
        d.dead_drop_rage=o.ReadInt32();
        d.demo_selection_action=StringSerializer.Read(o);
        d.demo_stand_action=StringSerializer.Read(o);
        d.desc1=StringSerializer.Read(o);
        d.destiny_hero_id=o.ReadInt32();
        d.destiny_passive_skills=ArrayInt32Serializer.Read(o);
        d.english_name=StringSerializer.Read(o);
        d.enter_fight_dialogue_probability=o.ReadSingle();
        d.enter_fight_dialogues=ArrayInt32Serializer.Read(o);
        d.entrance_voice=StringSerializer.Read(o);
        d.exit_fight_dialogue_probability=o.ReadSingle();
        d.exit_fight_dialogues=ArrayInt32Serializer.Read(o);
        d.feature=(HeroFeatureType)o.ReadInt32();
        d.get_anim_id=o.ReadInt32();
        d.get_desc=StringSerializer.Read(o);
        d.hatred=o.ReadInt32();
        d.hero_element=o.ReadInt32();
        d.hero_grade_ids=ArrayInt32Serializer.Read(o);
        d.hero_link_groups=ArrayConfHero_HeroRelationGroupSerializer.Read(o);
        d.hero_star_ids=ArrayInt32Serializer.Read(o);
        d.hh_center_offset=FFVector3Serializer.Read(o);
        d.hh_head_offset=FFVector3Serializer.Read(o);
        d.hh_hit_offset=FFVector3Serializer.Read(o);
        d.hitBoxRadius=o.ReadSingle();
        d.hitBoxRadius_pvp=o.ReadSingle();
        d.hurt_rate=o.ReadSingle();
        d.id=o.ReadInt32();
        d.individual_dps=o.ReadSingle();
        d.init_level=o.ReadInt32();
        d.init_star=o.ReadInt32();
        d.innate_skills=ArrayConfHero_SkillSlotSerializer.Read(o);
        d.is_fashion=o.ReadBoolean();
        d.leader_dps_increase_ratio=o.ReadSingle();
        d.leader_skills=ArrayConfHero_SkillSlotSerializer.Read(o);
        d.leave_voice=StringSerializer.Read(o);
        d.link_hero_id=o.ReadInt32();
        d.main_city_display_priority=o.ReadInt32();
        d.mvp_animId=o.ReadInt32();
        d.name=StringSerializer.Read(o);
        d.obtain_way_ids=ArrayInt32Serializer.Read(o);
        d.physicsHeight=o.ReadSingle();
        d.physicsHeight_pvp=o.ReadSingle();
        d.physicsRadius=o.ReadSingle();
        d.physicsRadius_pvp=o.ReadSingle();
        d.position_in_team=o.ReadSingle();
        d.prompt_dialogue_id=o.ReadInt32();
        d.prompt_priority=o.ReadInt32();
        d.quality_bg_1=StringSerializer.Read(o);
        d.quality_bg_2=StringSerializer.Read(o);
        d.quality_bg_3=StringSerializer.Read(o);
        d.quality_induced_fightpower_factor=o.ReadSingle();
        d.robotAttrId=o.ReadInt32();
        d.roll_skill=ConfHero_SkillSlotSerializer.Read(o);
        d.run_away_from_enemy_longest_time=o.ReadSingle();
        d.selection_voice=StringSerializer.Read(o);
        d.sit_to_pose=StringSerializer.Read(o);
        d.stand_pose=StringSerializer.Read(o);
        d.stay_fight_dialogue_probability=o.ReadSingle();
        d.stay_fight_dialogues=ArrayInt32Serializer.Read(o);
        d.strong_shield=o.ReadSingle();
        d.strong_shield_recover_per_second=o.ReadSingle();
        d.superWeaponFeatureId=o.ReadInt32();
        d.superweapon_skills=ArrayConfHero_SuperWeaponSkillSerializer.Read(o);
        d.switch_skill=o.ReadInt32();
        d.team_dps=o.ReadSingle();
        d.text=StringSerializer.Read(o);
        d.titleHeight=o.ReadSingle();
        d.to_fragment_id_if_overlap=o.ReadInt32();
        d.top_arena_sit_Pose=StringSerializer.Read(o);
        d.ulti_skill=ConfHero_SkillSlotSerializer.Read(o);
        d.victory_action=StringSerializer.Read(o);
        d.viewFieldDegree=o.ReadSingle();
        d.viewFieldRadius=o.ReadSingle();
        d.visualRadius=o.ReadSingle();
        d.weak_action=StringSerializer.Read(o);
        d.weak_shield=o.ReadSingle();
        d.weak_shield_recover_per_second=o.ReadSingle();
        d.withdraw_dialog_id=o.ReadInt32();
        d.withdraw_distance=o.ReadSingle();
        return d;
    }
    public static void Write(BinaryWriter o,ConfHero d) {
        o.Write(d!=null);
        if (d==null) return ;
        StringSerializer.Write(o,d.alias_name);
        o.Write(d.attack_distance_max);
        o.Write(d.attack_distance_min);
        ArrayInt32Serializer.Write(o,d.attack_sections);
        o.Write((int)d.attack_type);
        ArraySingleSerializer.Write(o,d.attack_wait_time_max);
        ArraySingleSerializer.Write(o,d.attack_wait_time_min);
        ArrayConfHero_SkillSlotSerializer.Write(o,d.attribute_skills);
        o.Write(d.auto_fight_camera_weight);
        o.Write(d.bloodBarLength);
        o.Write(d.bloodBarMarkCount);
        o.Write(d.can_shift);
        ArrayConfHero_SkillSlotSerializer.Write(o,d.captain_leader_skills);
        ArrayConfHero_CaptainSkillSerializer.Write(o,d.captain_skills);
        ArrayConfHero_SkillSlotSerializer.Write(o,d.cast_skills);
        o.Write(d.characterViewID);
        StringSerializer.Write(o,d.courtesan_pose);
        o.Write(d.damageNumShowHeight);
        o.Write(d.dead_drop_rage);
        StringSerializer.Write(o,d.demo_selection_action);
        StringSerializer.Write(o,d.demo_stand_action);
        StringSerializer.Write(o,d.desc1);
        o.Write(d.destiny_hero_id);
        ArrayInt32Serializer.Write(o,d.destiny_passive_skills);
        StringSerializer.Write(o,d.english_name);
        o.Write(d.enter_fight_dialogue_probability);
        ArrayInt32Serializer.Write(o,d.enter_fight_dialogues);
        StringSerializer.Write(o,d.entrance_voice);
        o.Write(d.exit_fight_dialogue_probability);
        ArrayInt32Serializer.Write(o,d.exit_fight_dialogues);
        o.Write((int)d.feature);
        o.Write(d.get_anim_id);
        StringSerializer.Write(o,d.get_desc);
        o.Write(d.hatred);
        o.Write(d.hero_element);
        ArrayInt32Serializer.Write(o,d.hero_grade_ids);
        ArrayConfHero_HeroRelationGroupSerializer.Write(o,d.hero_link_groups);
        ArrayInt32Serializer.Write(o,d.hero_star_ids);
        FFVector3Serializer.Write(o,d.hh_center_offset);
        FFVector3Serializer.Write(o,d.hh_head_offset);
        FFVector3Serializer.Write(o,d.hh_hit_offset);
        o.Write(d.hitBoxRadius);
        o.Write(d.hitBoxRadius_pvp);
        o.Write(d.hurt_rate);
        o.Write(d.id);
        o.Write(d.individual_dps);
        o.Write(d.init_level);
        o.Write(d.init_star);
        ArrayConfHero_SkillSlotSerializer.Write(o,d.innate_skills);
        o.Write(d.is_fashion);
        o.Write(d.leader_dps_increase_ratio);
        ArrayConfHero_SkillSlotSerializer.Write(o,d.leader_skills);
        StringSerializer.Write(o,d.leave_voice);
        o.Write(d.link_hero_id);
        o.Write(d.main_city_display_priority);
        o.Write(d.mvp_animId);
        StringSerializer.Write(o,d.name);
        ArrayInt32Serializer.Write(o,d.obtain_way_ids);
        o.Write(d.physicsHeight);
        o.Write(d.physicsHeight_pvp);
        o.Write(d.physicsRadius);
        o.Write(d.physicsRadius_pvp);
        o.Write(d.position_in_team);
        o.Write(d.prompt_dialogue_id);
        o.Write(d.prompt_priority);
        StringSerializer.Write(o,d.quality_bg_1);
        StringSerializer.Write(o,d.quality_bg_2);
        StringSerializer.Write(o,d.quality_bg_3);
        o.Write(d.quality_induced_fightpower_factor);
        o.Write(d.robotAttrId);
        ConfHero_SkillSlotSerializer.Write(o,d.roll_skill);
        o.Write(d.run_away_from_enemy_longest_time);
        StringSerializer.Write(o,d.selection_voice);
        StringSerializer.Write(o,d.sit_to_pose);
        StringSerializer.Write(o,d.stand_pose);
        o.Write(d.stay_fight_dialogue_probability);
        ArrayInt32Serializer.Write(o,d.stay_fight_dialogues);
        o.Write(d.strong_shield);
        o.Write(d.strong_shield_recover_per_second);
        o.Write(d.superWeaponFeatureId);
        ArrayConfHero_SuperWeaponSkillSerializer.Write(o,d.superweapon_skills);
        o.Write(d.switch_skill);
        o.Write(d.team_dps);
        StringSerializer.Write(o,d.text);
        o.Write(d.titleHeight);
        o.Write(d.to_fragment_id_if_overlap);
        StringSerializer.Write(o,d.top_arena_sit_Pose);
        ConfHero_SkillSlotSerializer.Write(o,d.ulti_skill);
        StringSerializer.Write(o,d.victory_action);
        o.Write(d.viewFieldDegree);
        o.Write(d.viewFieldRadius);
        o.Write(d.visualRadius);
        StringSerializer.Write(o,d.weak_action);
        o.Write(d.weak_shield);
        o.Write(d.weak_shield_recover_per_second);
        o.Write(d.withdraw_dialog_id);
        o.Write(d.withdraw_distance);
    }

}
} //namespace FF.Generated
//--------------------------------
//Auto-Generated
//Do NOT EDIT possible lost!
//--------------------------------
