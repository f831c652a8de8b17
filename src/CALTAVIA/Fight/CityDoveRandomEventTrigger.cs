/*
 * Decides, each time it is polled, whether to start a dove random event. It returns null while an
 * event is already showing, a cutscene or camera animation plays, no stage is loaded, or the
 * current stage ID is not in stageIds. Otherwise it watches the host leader and notes the moment
 * they stop moving. Once they have stood still for more than stopTime seconds, it rolls once
 * against probability and may return a new CityDoveRandomEvent. OnRegister initialises the event
 * type.
 */
using UnityEngine;
using Unique;
using Unique.StageUnits;
using Client.Character;

namespace CALTAVIA.Fight
{
public class CityDoveRandomEventTrigger : global::CALTAVIA.Fight.RandomEventTrigger
{
    private float probability = 0.5f;
    private float stopTime = 5;
    /// <summary>
    /// Stage IDs where the event may happen; every other stage returns null before the hero is
    /// checked.
    /// </summary>
    private int[] stageIds = new int[] { 101102, 3 };
    private float lastStopTime = 0;
    private bool isMoving = true;
    
    public void OnRegister()
    {
        CityDoveRandomEvent.Init();
    }

    public void OnDeRegister()
    {
    }

    public RandomEvent CanTrigger()
    {
        if (CityDoveRandomEvent.showing || StageManager.Instance.IsInCutSceneAnim || FightAnimationManager.Instance.HasAnimPlayingWithCamera() || 
            StageManager.Instance.CurrentStage == null)
        {
            return null;
        }

        bool inArea = false;
        int stageId = StageManager.Instance.CurrentStageID;
        for (int i = 0; i < stageIds.Length; ++i)
        {
            if (stageId == stageIds[i])
            {
                inArea = true;
                break;
            }
        }

        if (!inArea)
            return null;

        Hero hero = HeroManager.Instance.GetHostLeader();
        // Only a leader with no TransformPresent is tracked; otherwise the stop state is left as
        // it was.
        if (hero != null && hero.TransformPresent == null)
        {
            // 判断玩家是否停下
            if (isMoving && !hero.IsMoving())
            {
                isMoving = false;
                lastStopTime = StageManager.Instance.time;
            } 
            // 玩家在移动
            else if (hero.IsMoving())
            {
                isMoving = true;
            }

            // 停止超过n秒, 随机生成
            if (!isMoving && (StageManager.Instance.time - lastStopTime) > stopTime)
            {
                // Setting isMoving back to true re-arms the timer, so a failed roll costs a full
                // new wait. With stopTime 5 and a stop at t=10, the roll comes after t=15; if it
                // fails, the next frame records a new stop and the next roll comes about 5 seconds
                // later.
                isMoving = true;
                lastStopTime = StageManager.Instance.time;
                float p = Singleton<FightRandomMan>.Instance.RandomSingle();
                // RandomSingle is compared with 0.5, so about half the rolls start the event.
                if (p < probability)
                {
                    return new CityDoveRandomEvent();
                }
            }

        }

        return null;
    }
}

}
