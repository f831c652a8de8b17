/*
 * Clones a stage template for a division battle. It starts from a shallow clone; for the
 * kill-monster, challenge-hero and guard-hero types it also copies the normal-monster list from
 * the source into the clone. For trap and any other type, only the shallow clone is returned.
 */
using Metadata;
using CALTAVIA;

namespace CALTAVIA.Fight
{
public static class StageTemplateExtension
{
    public static StageTemplate CloneForDivision(this StageTemplate template, TaskBattleType type)
    {
        StageTemplate clone = template.ShallowClone();

        switch (type)
        {
            case TaskBattleType.TASK_BATTLE_TYPE_KILL_MONSTER:
            case TaskBattleType.TASK_BATTLE_TYPE_CHALLENGE_HERO:
            case TaskBattleType.TASK_BATTLE_TYPE_GUARD_HERO:
                clone.CloneList(StageUnitMetadataType.NormalMonster, template);
                break;
            case TaskBattleType.TASK_BATTLE_TYPE_TRAP:
                break;
        }

        return clone;
    }
}

}
