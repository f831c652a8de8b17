/*
 * Simple-chat command for cross-server battle chat. It links to the server-battle full chat,
 * places the window at the bottom middle in battle style, and reshows itself when the full chat
 * closes.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 无双乱斗世界跨服聊天 UI命令
    /// </summary>
    public class CmdServerBattlePublicChatSimple : GUIPublicChatSimple.Cmd
    {
        public override CmdID FullChatCmdID
        {
            get
            {
                return CmdID.CmdPublicChatServerBattle;
            }
        }
        public override CmdID SimpleChatCmdID
        {
            get
            {
                return CmdID.CmdServerBattlePublicChatSimple;
            }
        }
        public override System.Action FullChatCloseAction
        {
            get
            {
                return _FullChatCloseAction;
            }
        }
        /// <summary>
        /// Reopens with a new instance, so location and style are set again by the constructor.
        /// </summary>
        private System.Action _FullChatCloseAction = () => UIMan.Instance.NavigateShow(new CmdServerBattlePublicChatSimple());

        public CmdServerBattlePublicChatSimple() : base(CmdID.CmdServerBattlePublicChatSimple)
        {
           WindowLocation = GUIPublicChatSimple.Location.BottomMiddle;
           WindowStyle = GUIPublicChatSimple.Style.Battle;
        }
    }
 }
