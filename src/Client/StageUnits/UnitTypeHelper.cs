/*
 * Maps stage-unit types to metadata types, and packs a unit type and a per-type id into one int
 * and back. The packing multiplies the type's numeric value by MaxCountEachType and adds the id.
 * Because of this, EncodeInstanceId and DecodeInstanceId round-trip only for ids from 0 to 99999.
 */
using Metadata;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 关卡单位类型帮助类
    /// </summary>
    public static class UnitTypeHelper
    {
        /// <summary>
        /// 每种单位最大个数
        /// </summary>
        public const int MaxCountEachType = 100000;

        /// <summary>
        /// 可以玩家和 NPC
        /// </summary>
        public static readonly UnitType[] PlayerAndNPC = {UnitType.UnitTypeHero, UnitType.UnitTypeMonster, UnitType.UnitTypeTalkingNPC};

        /// <summary>
        /// 转换成关卡元数据类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static StageUnitMetadataType ToStageUnitMetadataType(UnitType type)
        {
            // Monsters and talking NPCs share the NormalMonster metadata type. Any type not listed
            // here, heroes included, returns Max, which callers must treat as having no metadata
            // type.
            switch (type)
            {
                case UnitType.UnitTypeMonster:
                case UnitType.UnitTypeTalkingNPC:
                    return StageUnitMetadataType.NormalMonster;
                case UnitType.UnitTypeGadget:
                    return StageUnitMetadataType.Gadget;
                case UnitType.UnitTypeWormhole:
                    return StageUnitMetadataType.WormholeUnit;
                case UnitType.UnitTypeArea:
                    return StageUnitMetadataType.AreaUnit;
                case UnitType.UnitTypeCameraArea:
                    return StageUnitMetadataType.CameraAreaUnit;
                case UnitType.UnitTypeVehicle:
                    return StageUnitMetadataType.VehicleUnit;
                default:
                    return StageUnitMetadataType.Max;
            }
        }

        /// <summary>
        /// 根据关卡单位类型和 id 产生一个全局 id
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int EncodeInstanceId(UnitType type, int id)
        {
            // For example, a type with value 3 and an id of 42 encode to 300042. An id of 100000
            // or more spills into the next type's range.
            return (int)type * MaxCountEachType + id;
        }

        /// <summary>
        /// 根据关卡对象产生一个全局 id
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int EncodeInstanceId(this ObjectData data)
        {
            // Same packing as the overload above, taken from the object's own type and id.
            return (int)data.type * MaxCountEachType + data.id;
        }

        /// <summary>
        /// 从全局 id 解析关卡类型和关卡 id
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="type"></param>
        /// <param name="id"></param>
        public static void DecodeInstanceId(int instanceId, out UnitType type, out int id)
        {
            // Integer division recovers the type and the remainder recovers the id, so 300042
            // gives type 3 and id 42.
            type = (UnitType) (instanceId / MaxCountEachType);
            id = instanceId % MaxCountEachType;
        }
    }
}
