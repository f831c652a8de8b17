/*
 * Window type whose nested command is built with the vignetting command ID.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;

    public class GUIDarkConner : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdVignetting) { }
        }
    }
}
