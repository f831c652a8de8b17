/*
 * Numbers the kinds of fight record entries: start and end, character, skill and buff setup,
 * verification, attribute changes and HP sync.
 */
namespace FFFightServer
{
    // 语义跟战斗服务端保持一致
    public enum FightRecordType
    {
        None = 0, // None是非法值，战斗记录的第1个值必看是FightStart

        // 战斗服的核心流程方法，服务端基于此数据做Step步进
        FightStart = 1,
        FightEnd = 2,

#region FightControl的mAction类

        InitCharacter = 3, // 参数：和Server端InitCharacter的接口参数顺序一致
        AddSkill = 4,
        AddBuff = 5,
        RemoveBuff = 6,
        BuffVerify = 7,
        DamageVerify = 8,
        FightPowerSuppress = 9,

#endregion

        ChangeAttribute = 10,
        SyncHP = 11,

    }
}
