/*
 * An internal patcher contract: Init takes three version tables and a full-file path, and Patch
 * then returns success while reporting out-of-memory through a separate out flag.
 */
namespace CALTAVIA.Unity
{
    internal interface IPatcher
    {
        bool IsExternalFileSameAsServer { get; }
        string PatchToDownload { get; }
        string FullFile { get; }
        void Init(PatchVersionTable history, VersionTable external, VersionTable server, string fullFile);
        bool Patch(out bool isOutOfMem);
    }
}
