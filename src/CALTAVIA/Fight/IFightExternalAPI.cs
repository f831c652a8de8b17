using Client;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// What the fight asks of the game around it: stage changes, the device's quality and screen,
    /// loading priority and a few debug hooks.
    /// </summary>
    public interface IFightExternalAPI
    {
        void ChangeGameStage(Metadata.WormholeExit exit);
        bool IsBattle();
        void DebugBreak();
        void SetLoadingPriority(int priority);
        void ResetLoadingPriority();
        bool IsLowDevice();
        void KillAllEnemys();
        PlayerInfo GetRankingPlayerInfo(RankingType type);
        DeviceQuality GetOSQuity();
        bool IsLimitMemoryDevice();
        float CalcScreenScaleFactor();
        bool IsLowMemoryDevice();
        int GetScreenOriginalHeight();
        int GetScreenOriginalWidth();
    }
}
