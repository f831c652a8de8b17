/*
 * Gathers small game types: a launcher work item with progress and a start/tick lifecycle, a
 * will/description pair, peak-arena state-machine events, and assorted UI and texture-replacement
 * enums.
 */
namespace CALTAVIA.Game
{
    public interface ILauncherWork
    {
        /// <summary>
        /// Progress is reported as two floats, total and current, plus a label, while Start,
        /// IsStarted, Tick and IsFinished cover the run from launch to completion.
        /// </summary>
        float GetTotal();
        float GetCurrent();
        string GetLabel();
        bool IsFinished();
        void Start();
        bool IsStarted();
        void Tick(float deltaTime);
    }

    public struct NextWillGetRet
    {
        public bool will;
        public string des;
    }

    public enum PeakArenaFSMEvent
    {
        Loaded,
        StartClash,
        EnterFight,
        StartFight,
        EndFight,
        StartPrepare,
        Finished,
        QuitFight,
    }

    /// <summary>
    /// Being internal, PlayStep can be used only within this assembly.
    /// </summary>
    internal enum PlayStep
    {
        None,
        Begin,
        One,
        Two,
    }

    public enum RegulationPartType
    {
        NONE,
        SEPARATOR,
        INFOTITLE,
        INFODETAILS,
        INFODETAILSCENTER,
        AWARDICONS,
        RANKAWARD,
        RANKTITLE,
    }

    public enum TextureReplaceMethod
    {
        TexDirect,
        MatDirect,
        TexInMat,
    }

    public enum WeaknessPointState
    {
        Start,
        FadeIn,
        Working,
        Damage,
        DamageShaking,
        Break,
        FadeOut,
        CameraNegative,
        End,
        Disable,
    }

    public enum WinAwardType
    {
        Common,
        Hero,
    }
}
