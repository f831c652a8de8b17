/*
 * Describes one selectable career for role creation, keyed by id: localized name and description,
 * the linked hero, gender, sprite and bundle paths, a gaze effect value, a desc_attrs integer
 * list, the animation names for posing, standing and selection and the transitions between them,
 * and lists of skill and click action names.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rolecareer")]
    public class ConfRoleCareer
    {
        [ID]
        public int id; // 职业类型ID

        [Locale]
        public string name;

        [Locale]
        public string desc;

        [RefID(dict = typeof(ConfHero), ignoreZero = true)]
        public int hero_id; // 对应的HeroId

        public Gender gender;

        [Sprite]
        public string carrer_icon_path; // 职业模型位置

        [Sprite]
        public string skill_name_bg_sprite;

        [Sprite]
        public string skill_des_bg_sprite;

        [Bundle]
        public string cloth; // 默认time_machine服装模型资源位置

        public int chosen_gfx; // 注视特效表现

        public int[] desc_attrs;

        public string pose;
        public string stand;
        public string selection;

        public string sit_to_pose;
        public string pose_to_stand;
        public string stand_to_pose;

        public string[] skill_actions;
        public string[] click_actions;
    }
}
