/*
 * Lists stage unit kinds with fixed numbers, and XML serialization uses the type name "type".
 * Values 1 and 2 are unused, so after UnitTypeNone = 0 the numbering starts at 3, and the explicit
 * values keep stored numbers stable if members are reordered.
 */
namespace Unique.StageUnits
{
    [System.Xml.Serialization.XmlTypeAttribute("type")]
    public enum UnitType
    {
        UnitTypeNone = 0,
        UnitTypeArea = 3,
        UnitTypeStageProxy = 4, //场景Actor代理
        UnitTypeWormhole = 5,
        UnitTypeCameraArea = 6,
        UnitTypeHero = 7,
        UnitTypeMonster = 8,
        UnitTypeGadget = 9,
        UnitTypeLeaderHero = 10, //主角
        UnitTypeTalkingNPC = 11, //剧情NPC
        UnitTypeDropItem = 12,
        UnitTypeVehicle = 13, //载具单元，飞机、车子
        UnitTypeMonsterBirthPoint = 14, //出生点
        UnitTypeMonsterGroupBirthPoint = 15, //队形出生点
        UnitTypePartnerHero = 16,   //伙伴
        UnitTypePet = 17,   //宠物
    }
}
