/*
 * Wraps a UI command so callers can test whether its node still exists in the UI manager's
 * architecture, and can hide it.
 */
namespace CALTAVIA
{
    public class GameVirtualWindow : IVirtualWindow
    {
        private readonly Unity.CmdBase cmd;
        public GameVirtualWindow(Unity.CmdBase cmd)
        {
            this.cmd = cmd;
        }
        public bool IsAlive()
        {
            return Unity.UIMan.Instance.architectureMan.FindNode(cmd) != null;
        }

        public void Close()
        {
            Unity.UIMan.Instance.NavigateHide(cmd);
        }
    }
}
