/*
 * Builds a stage for one task step. The constructor keeps the task ID and step data. When the step
 * has battle params, it clones the template for the battle type and patches the clone's monster
 * list: it either changes the template of an existing unit or adds a new NPC, and it records that
 * unit as the target. InitDynamicInfo later rewrites the stage's achievements around the target. A
 * challenge makes killing it the only way to complete the stage; a guard makes its death a
 * failure. Steps without battle params use the template as given and change no achievements.
 */
using Metadata;
using Client;
using Client.Stages;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
public class DivisionStage : Stage
{
    private ConfTaskStep _taskData;
    private int _taskId = 0;
    /// <summary>
    /// Unit ID of the target NPC, set by _DynamicImpl; it stays 0 when neither monster_id nor
    /// hero_id is positive.
    /// </summary>
    private int _targetID = 0;

    public ConfTaskStep TaskStepData
    {
        get { return _taskData; }
        set { _taskData = value; }
    }

    public int TaskId
    {
        get { return _taskId; }
    }

    public TaskStepType TaskType
    {
        // Without step data the stage reports an NPC battle.
        get { return (_taskData != null)?_taskData.step_type: TaskStepType.TASK_STEP_NPC_BATTLE; }
    }

    public DivisionStage(StageTemplate template, int taskId, ConfTaskStep task)
        : base()
    {
        _taskId = taskId;
        _taskData = task;
        
        // The fields must be set first because _InitDivisionStage reads _taskData, so the
        // constructor needs a non-null step.
        _InitDivisionStage(template);
    }

    public override void InitDynamicInfo(StageData data)
    {
        if (_taskData.battle_params == null)
            return;

        // Kill-monster and trap battles fall into empty initialisers, so they keep the stage's
        // achievements unchanged.
        switch (_taskData.battle_params.battle_type)
        {
            case TaskBattleType.TASK_BATTLE_TYPE_KILL_MONSTER:
                _InitKillMonster(data);
                break;
            case TaskBattleType.TASK_BATTLE_TYPE_CHALLENGE_HERO:
                _InitChallengeHero(data);
                break;
            case TaskBattleType.TASK_BATTLE_TYPE_GUARD_HERO:
                _InitGuardHero(data);
                break;
            case TaskBattleType.TASK_BATTLE_TYPE_TRAP:
                _InitTrap(data);
                break;
        }
    }

    private void _InitDivisionStage(StageTemplate template)
    {
        if (_taskData.battle_params != null)
        {
            // The patches below go to a per-division clone, not to the template that was passed
            // in.
            this.template = template.CloneForDivision(_taskData.battle_params.battle_type);
            _DynamicImpl();
        }
        else
        {
            this.template = template;
        }
    }

    private void _InitKillMonster(StageData data)
    {
    }

    private void _InitChallengeHero(StageData data)
    {
        // Completion conditions are cleared and replaced by a single one: kill the monster with ID
        // _targetID, with param2 set to 1.
        DynamicStageUtility.RemoveStageAchievement(data, AchievementUsageType.UsageType.StageComplete);
        StageAchievementTemplate.AchievementData[] achievements = new StageAchievementTemplate.AchievementData[1];
        achievements[0] = new StageAchievementTemplate.AchievementData();
        achievements[0].type = SubAchievementType.KillMonster_ID;
        achievements[0].param = _targetID;
        achievements[0].param2 = 1;
        StageAchievement achievement = DynamicStageUtility.CreateAchievement(AchievementUsageType.UsageType.StageComplete, achievements);
        data.AddAchievement(AchievementUsageType.UsageType.StageComplete, achievement);
    }

    private void _InitGuardHero(StageData data)
    {
        StageAchievementTemplate.AchievementData[] achievements = new StageAchievementTemplate.AchievementData[1];
        achievements[0] = new StageAchievementTemplate.AchievementData();
        achievements[0].type = SubAchievementType.KillMonster_ID;
        achievements[0].param = _targetID;
        achievements[0].param2 = 1;
        // The same kill condition is registered as a failure condition, so the guarded target
        // dying fails the stage; completion conditions stay as they are.
        StageAchievement achievement = DynamicStageUtility.CreateAchievement(AchievementUsageType.UsageType.StageFaild, achievements);
        data.AddAchievement(AchievementUsageType.UsageType.StageFaild, achievement);
    }

    private void _InitTrap(StageData data)
    { 
        
    }

    private void _DynamicImpl()
    {
        switch (_taskData.battle_params.battle_type)
        {
            case TaskBattleType.TASK_BATTLE_TYPE_KILL_MONSTER:
            case TaskBattleType.TASK_BATTLE_TYPE_CHALLENGE_HERO:
            case TaskBattleType.TASK_BATTLE_TYPE_GUARD_HERO:
                // monster_id takes precedence. It names an existing unit whose template becomes
                // hero_id; for example, monster_id 5 and hero_id 900 turn unit 5 into template 900
                // and make 5 the target. Otherwise hero_id spawns a new NPC at the given position
                // and rotation, and its generated unit ID becomes the target.
                if (_taskData.battle_params.monster_id > 0)
                {
                    DynamicStageUtility.ReplaceNPC(template, _taskData.battle_params.monster_id, _taskData.battle_params.hero_id);
                    _targetID = _taskData.battle_params.monster_id;
                }
                else if (_taskData.battle_params.hero_id > 0)
                {
                    _targetID = DynamicStageUtility.AddNPC(template, _taskData.battle_params.hero_id, _taskData.battle_params.postion, _taskData.battle_params.rotation);
                }
                break;
            case TaskBattleType.TASK_BATTLE_TYPE_TRAP:
                break;
        }

    }
}

}
