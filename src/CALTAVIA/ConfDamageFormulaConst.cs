using System;
using System.Xml.Serialization;
namespace CALTAVIA
{
    /// <summary>
    /// Global constants for the damage formula, read as one record rather than a table keyed by id.
    /// </summary>
    [Serializable]
    [XmlType("damageformulaconst")]
    public class ConfDamageFormulaConst
    {
        public float critical_damage_max;        //暴击伤害上限 考虑是否需要存在 拿去用不存在问题
        /// <summary>
        /// Floating range factor; the comment beside it describes how the range comes from the
        /// factor.
        /// </summary>
        public float damage_float_rate;          //浮动系数 伤害浮动范围 目前伤害范围在1\a-a之见   公式（N-1）*系数=最大值 即 N*最大值=总值 a=（N-1）*系数 

        public float critical_transform_max;     //暴击转换率
        public float critical_ratio_transform_max;   //暴击伤害阔大倍率 
        /// <summary>
        /// The comment beside it caps the converted crit ratio with min(...), so this value is the
        /// upper bound.
        /// </summary>
        public float critical_transform_extreme_critical_ratio;      //极限暴击比例 力量转换的暴击比例 = min(1-V1*（1-暴击比例）,极限暴击比例)
        public float critical_weak_transform_param1;     //暴击削弱系数(取值0~1) 1/e^（V1*魔力/全等级魔力均值+V2*智力/全等级智力均值） 决定智力，魔力 对暴击削弱系数的影响
        public float critical_weak_transform_param2;     //暴击削弱系数(取值0~1) 1/e^（V1*魔力/全等级魔力均值+V2*智力/全等级智力均值） 决定智力，魔力 对暴击削弱系数的影响

        public float miss_transform_max;     //miss转换率
        public float miss_ratio_transform_max;     //miss闪避转换倍率 力量转换的miss比例=min(1-V1*（1-miss转换率）,极限miss比例)
        public float miss_transform_extreme_miss_ratio;      //极限miss比例
        public float miss_weak_transform_param1;     //命中削弱系数(取值0~1) 1/e^（1.5魔力/全等级魔力均值+1.5智力/全等级智力均值） 决定智力，魔力 对miss削弱系数的影响
        public float miss_weak_transform_param2;     //miss削弱系数(取值0~1) 1/e^（V1*魔力/全等级魔力均值+V2*智力/全等级智力均值） 决定智力，魔力 对miss削弱系数的影响

        /// <summary>
        /// The dmax in the formula beside this field; param1 and param2 below are V1 and V2.
        /// </summary>
        public float physic_damage_add_reduce_max;       //物理伤害加成减免最大值 =max（dmax，min（dmax*（V1*（Vsp+Vic）/Vmax）^V2）） sp十全域总敏捷///ic十全域总力量///Vmax十当前等级的最大值   dmax=physic_damage_add_reduce_max  physic_damage_add_reduce_param1=V1 halfStrength=Vmax  physic_damage_add_reduce_param2=V2
        public float physic_damage_add_reduce_extreme;       //极限减免比例
        public float physic_damage_add_reduce_param1;       // =max（dmax，min（dmax*（V1*（Vsp+Vic）/Vmax）^V2）） sp十全域总敏捷///ic十全域总力量///Vmax十当前等级的最大值   dmax=physic_damage_add_reduce_max  physic_damage_add_reduce_param1=V1 halfStrength=Vmax  physic_damage_add_reduce_param2=V2
        public float physic_damage_add_reduce_param2;       // =max（dmax，min（dmax*（V1*（Vsp+Vic）/Vmax）^V2）） sp十全域总敏捷///ic十全域总力量///Vmax十当前等级的最大值   dmax=physic_damage_add_reduce_max  physic_damage_add_reduce_param1=V1 halfStrength=Vmax  physic_damage_add_reduce_param2=V2

        public float multiple_rate;//如果bo对等级很敏感 要做转化
        public float penetration_rate;//如果bo对等级很敏感 要做转化（逻辑或受等级影响）

        /// <summary>
        /// Conversion factors; each defaults to 1, so the conversion is neutral unless the table
        /// sets it.
        /// </summary>
        public float per_defence_need_attack = 1f;//攻击力模型每1物防力需等效转化为多少点魔力

        public float per_hp_need_attack = 1.0f;//攻击力模型每1阻值需等效转化为多少点魔力
        
        public float per_attack_need_denfence = 1.0f;//物防模型每1点破甲需要等效转化为魔防的的值

        public float per_hp_need_defence = 1.0f;//物防模型每1点阻值需要等效转化为魔防的的值

        public float per_attack_need_hp = 1.0f;//阻值模型每1魔力需要的等效转化

        public float per_defence_need_hp = 1.0f;//阻值模型每1魔防需要的等效转化

        public float lost_hp_ratio_standard = 1.0f;
        public float cure_hp_ratio_standard = 1.0f;
        public float lost_hp_enemy_ratio_standard = 1.0f;
    }
}
