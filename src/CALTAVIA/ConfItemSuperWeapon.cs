/*
 * Extends ConfItem with super weapon data. The class itself is tagged LuaConf(false), while every
 * field it declares and each of its three nested classes is tagged LuaConf(true). Display data
 * nests three levels deep: each SuperWeaponHeroInfo lists SuperWeaponGradeInfo entries, and each
 * of those lists SuperWeaponModelInfo entries with a bundle plus position, rotation and scale
 * offsets. fragment_id has a RefID that names ConfItemSuperWeaponFragment, and that class points
 * back through its super_weapon_id.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("itemsuperweapon")]
    [LuaConf(false)]
    public class ConfItemSuperWeapon : ConfItem
    {
        #region Fields
        [LuaConf(true)]
        public bool main_partner;
        [LuaConf(true)]
        public ConfBonus[] resolve_bonus;
        [LuaConf(true)]
        [RefID(dict = typeof(ConfItemSuperWeaponFragment))]
        public int fragment_id;
        [LuaConf(true)]
        public int[] grade_ids;
        [LuaConf(true)]
        public ConfCommonAttrSetPack[] basic_attrs;
        [LuaConf(true)]
        public int qualification;
        [LuaConf(true)]
        public SuperWeaponHeroInfo[] hero_infos;

        #endregion

        #region internal structs

        [Serializable, LuaConf(true)]
        public class SuperWeaponModelInfo
        {
            [Bundle]
            public string bundle;
            public FFVector3 pos_offset;
            public FFVector3 rot_offset;
            public float scale_offset;
        }

        [Serializable, LuaConf(true)]
        public class SuperWeaponHeroInfo
        {
            /// <summary>
            /// The RefID names ConfHero, so hero_id is matched against hero entries, and
            /// grade_model_infos gives that hero's models for each grade.
            /// </summary>
            [RefID(dict = typeof(ConfHero))]
            public int hero_id;
            public SuperWeaponGradeInfo[] grade_model_infos;
        }


        [Serializable, LuaConf(true)]
        public class SuperWeaponGradeInfo
        {
            public int grade;
            /// <summary>
            /// The RefID names ConfFeature, so each grade entry ties one feature id to its list of
            /// model infos.
            /// </summary>
            [RefID(dict = typeof(ConfFeature))]
            public int feature_id;
            public SuperWeaponModelInfo[] super_weapon_model_infos;
        }

        #endregion
    }
}
