/*
 * Nested simple-chat command for the wedding scene. It points the full and simple chat at the
 * wedding-scene command ids and places the window at the main-town offset.
 */
using CALTAVIA.Unity;
using System;

namespace CALTAVIA.Game
{
    public class GUIWeddingSceneChat
    {
        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public override CmdID FullChatCmdID
            {
                get
                {
                    return CmdID.CmdWeddingSceneChatFull;
                }
            }
            public override CmdID SimpleChatCmdID
            {
                get
                {
                    return CmdID.CmdWeddingSceneChatSimple;
                }
            }
            public override Action FullChatCloseAction
            {
                get
                {
                    return _FullChatCloseAction;
                }
            }
            /// <summary>
            /// When the full chat closes, a new simple chat command is shown, so the compact window
            /// returns.
            /// </summary>
            private readonly Action _FullChatCloseAction = () => UIMan.Instance.NavigateShow(new GUIWeddingSceneChat.CmdPublicChatSimple(), null, true);
 
            public CmdPublicChatSimple() : base(CmdID.CmdWeddingSceneChatSimple) 
            {
                WindowOffsetKey = GUIPublicChatSimple.OffsetKey.MainTown;
            }
        }
    }
}
