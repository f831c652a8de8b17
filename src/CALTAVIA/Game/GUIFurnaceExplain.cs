/*
 * Declares the furnace explanation window and its command, bound to CmdFurnaceExplain, with no
 * behaviour of its own.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFurnaceExplain:CALTAVIA.Unity.GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFurnaceExplain)
            {
            }
        }
    }
}
