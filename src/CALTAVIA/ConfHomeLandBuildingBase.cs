/*
 * Base row for building levels, keyed by level and inherited unchanged by the per-building
 * subclasses. Each level carries a type, a texture bundle, upgrade costs, conditions and benefits,
 * plus optional map bundle placement, hidden gadgets, an NPC id and UI render settings.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandbuildingbase")]
    public class ConfHomeLandBuildingBase
    {
        /// <summary>
        /// A typed condition whose key and value are read according to its type.
        /// </summary>
        [Serializable]
        [XmlType("buildinglevelupcondition")]
        public class ConfBuildingLevelupCondition
        {
            public BuildingConditionType type;
            public int key;
            public int value;
        }

        /// <summary>
        /// A typed benefit with key, value and a Locale description.
        /// </summary>
        [Serializable]
        [XmlType("buildingbenefit")]
        public class ConfBuildingBenefit
        {
            public BuildingBenefitType type;
            public int key;
            public int value;
            [Locale]
            public string desc;
        }

        [ID]
        public int level; //建筑等级
        public HomeLandBuildingType type;
        [Locale]
        public string desc;
        [Bundle]
        public string texture; //建筑3d材质
        public ConfCost[] levelupcosts; //升级所需的资源
        public ConfBuildingLevelupCondition[] levelupconditions; //升级条件要求
        public ConfBuildingBenefit[] levelupbenefits; //升级后带来的加成
        [Optional]
        [Bundle]
        public string main_building_bundle; //大地图可拆分建筑的bundle路径，这里主要是MainBuilding建筑功能使用
        /// <summary>
        /// position and euler_angles are FFVector3 values used to place main_building_bundle.
        /// </summary>
        [Optional]
        public FFVector3 position; //需要refine的地方是以[设计出的地编位置] - [以SkyCityScened场景作为大地图场景的位置] = main_building_bundle(path)在游戏中的初始位置
        [Optional]
        public FFVector3 euler_angles;
        [Optional]
        public string[] hide_gadgets; //main_building_bundle是整个大地图bundle的配件；你可用它指定bundle配件名称，隐藏不需要的配件
        [Optional]
        public ConfRenderToUISet ui_bundle_set;
        [Optional]
        public int npc_id;
        [Optional]
        public ConfRenderToUISet ui_npc_set;
    }
}
