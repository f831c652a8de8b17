/*
 * Holds the TipCmdCreator delegate, which builds a CmdTip from arbitrary data and a Rect.
 * Alongside it are fight-side enums and the random-event contracts: a trigger offers an event
 * through CanTrigger, and an event has enter, tick and exit hooks.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public delegate CmdTip TipCmdCreator(object data, UnityEngine.Rect rect);
}

namespace CALTAVIA.Fight
{
    public enum LevelGrade
    {
        Faild,
        Grade1,
        Grade2,
        Grade3
    }

    public enum RandomEventType
    {
        Unknown,
        CityDove
    }

    /* 随机事件触发, 为了避免循环引用 */
    public interface RandomEvent
    {
        RandomEventType GetRandomType();
        void OnEnter();
        bool Tick(float deltaTime);
        void OnExit();
    }

    public interface RandomEventTrigger
    {
        void OnRegister();
        void OnDeRegister();

        RandomEvent CanTrigger();
    }

    public enum RandomStatus
    {
        None,
        Record,
        Verify
    }
}
