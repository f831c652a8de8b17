/*
 * Defines a command with no members of its own; its constructor passes the fight command ID to the
 * base.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;

    public class CmdFight : CmdBase
    {
        public CmdFight() : base(CmdID.CmdFight)
        {
        }
    }
}
