/*
 * Tutorial-wide settings: dungeon ids that turn off the next-dungeon UI, tour animation ids,
 * default and disappointed moogle performances with name and icon arrays, a disappointed cooldown,
 * tutorial ids for farm and plunder compose, forbidden task jumps, enable and disable switches,
 * fake hero and eidolon setups, and unlock conditions for three UI features. UIUnlockCondition and
 * ConfTutorialMooglePerformance are the element types for those fields.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("tutorialconst")]
     public class ConfTutorialConst
     {
          public int[] disable_ui_fight_win_next_dungeon_ids; 
          public int main_town_tour_animation_id; 
          public ConfTutorialMooglePerformance[] default_moogle_performances; 
          public ConfTutorialMooglePerformance[] disappointed_moogle_performances; 
          public string[] moogle_name_locales; 
          public string[] moogle_icon_paths; 
          public int main_town_tour_animation_dungeon_id; 
          /// <summary>
          /// Only this field has an initializer here, so 1 remains when no data overwrites it.
          /// </summary>
          public float moogle_disappointed_cd = 1f; 
          public int farm_explore_tutorial_id; 
          public int treasure_plunder_compose_tutorial_id; 
          public int[] task_tracker_forbid_jumps; 

          public bool disable_tutorial; 
          public bool enable_system_tutorial; 
          
          public int fake_kate_dungeon_id; 
          public int fake_kate_hero_id; 
          public int fake_kate_hero_level; 
          public int fake_kate_hero_star; 
          public int fake_eit_dungeon_id; 
          public int fake_eit_hero_id; 
          public int fake_eit_hero_level; 
          public int fake_eit_hero_star; 
          public int fake_eidolon_dungeon_id; 
          public int fake_eidolon_id; 
          public int fake_eidolon_level; 
          public UIUnlockCondition eidolon_skill; 
          public UIUnlockCondition change_partner; 
          public UIUnlockCondition auto_fight; 
          [RefID(dict = typeof(ConfTutorial))]
          public int exchange_leader_tutorial_id; 

          public CmdID[] ui_environment_check_for_tutorial; 
          public float ui_fight_tutorial_tips_force_show_time; 
     }

     /// <summary>
     /// Pairs a tutorial id with a dungeon id; eidolon_skill, change_partner and auto_fight each
     /// hold one.
     /// </summary>
     [Serializable, XmlType("uiunlockcondition")]
     public class UIUnlockCondition
     {
          public int tutorial_id; 
          public int dungeon_id; 
     }

     /// <summary>
     /// The emotion sprite is optional, while voice is not.
     /// </summary>
     [Serializable, XmlType("moogle_performance")]
     public class ConfTutorialMooglePerformance
     {
          [Optional]
          [Sprite]
          public string emotion; 
          public string voice; 
     }

}
