/*
 * Static helpers that edit a stage template's normal-monster list and a stage's achievement lists.
 * The NPC helpers either append new monster metadata or change monsterTemplateID on entries
 * already there. The achievement helpers clear or add achievements by usage. CreateAchievement
 * builds an achievement template from a usage and its condition data and activates it through
 * StageAchievementManager.
 */
using Metadata;
using Unique;
using Unique.StageUnits;
using Client;
using Client.Stages;

namespace CALTAVIA.Fight
{
public class DynamicStageUtility
{
    public static int AddNPC(StageTemplate template, int npcTemplateId, FFVector3 position, FFVector3 rotation)
    {
        NormalMonsterMetadata metadata = new NormalMonsterMetadata();
        // The unit ID comes from the template's own counter and is returned, so the caller can
        // target the new NPC; the NPC is always put in group 0.
        metadata.id = template.GetNextUnitID(StageUnitMetadataType.NormalMonster);
        metadata.monsterTemplateID = npcTemplateId;
        metadata.position = position;
        metadata.orientation = rotation;
        metadata.group = 0;
        AddNPC(template, metadata);

        return metadata.id;
    }

    public static void AddNPC(StageTemplate template, NormalMonsterMetadata metadata)
    {
        template.normalMonsterDatas.Add(metadata);
    }

    public static void ReplaceNPCByTemplateId(StageTemplate template, int srcTemplateId, int desTemplateId)
    {
        // Every matching entry is retargeted, not just the first; entries that are not
        // NormalMonsterMetadata are skipped.
        var refData = template.GetList(StageUnitMetadataType.NormalMonster);
        for (int i = 0; i < refData.Count; ++i)
        {
            NormalMonsterMetadata data = refData[i] as NormalMonsterMetadata;
            if(data != null && data.monsterTemplateID == srcTemplateId)
            {
                data.monsterTemplateID = desTemplateId;
            }
        }
    }

    public static void ReplaceNPC(StageTemplate template, int unitId, int npcTemplateId)
    {
        var npc = template.GetStageUnitMetadata(StageUnitMetadataType.NormalMonster, unitId) as NormalMonsterMetadata;
        // An unknown unit ID, or one that is not a normal monster, leaves the template unchanged.
        if (npc != null)
        {
            npc.monsterTemplateID = npcTemplateId;
        }
    }

    public static void RemoveStageAchievement(StageData stageData, AchievementUsageType.UsageType usage)
    {
        stageData.ClearAchievement(usage);
    }

    public static void AddAchievement(StageData stageData, AchievementUsageType.UsageType usage, StageAchievement achievement)
    {
        stageData.AddAchievement(usage, achievement);
    }

    public static StageAchievement CreateAchievement(AchievementUsageType.UsageType usage, StageAchievementTemplate.AchievementData[] datas)
    {
        StageAchievementTemplate template = new StageAchievementTemplate();
        template.usage = usage;
        template.datas = datas;

        // The result of activation is returned as is; callers still have to add it to the stage
        // data themselves.
        StageAchievement achievement = Singleton<StageAchievementManager>.Instance.ActiveAchievement(template);

        return achievement;
    }

}

}
