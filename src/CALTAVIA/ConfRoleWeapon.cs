/*
 * Describes one weapon type keyed by id, with an optional model placement for each hand. ModelInfo
 * gives that hand's model path, attach node, offset, rotation and scale.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("roleweapon")]
    public class ConfRoleWeapon
    {
        [Serializable]
        [XmlType("modelinfo")]
        public class ModelInfo
        {
            public string model; // 武器模型路径
            public string attach; // 模型的挂接节点
            public FFVector3 offest; // 模型偏移值
            public FFVector3 rotate; // 模型的旋转值
            public float scale; // 缩放
        }

        [ID]
        public int id; // 武器类型ID

        public int weapon_type;

        [Optional]
        public ModelInfo left_weapon; // 左右手所使用的武器不一样

        [Optional]
        public ModelInfo right_weapon;
    }
}
