using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// One style of the compact public chat window: the latest public messages (the preview feed
    /// of ChatMan, GUIChatListItemInCity rows), kept current while shown; pressing it opens the
    /// full chat the window's command names, whose close runs the command's close action.
    /// </summary>
    public class GUIPublicChatSimplePanel : GUIView
    {
        public GUIPublicChatSimple.Style Style = GUIPublicChatSimple.Style.Normal;
        public UIList chatList;
        public Collider openFullChatButton;

        private readonly ListProvider provider = new ListProvider();

        public void Init()
        {
            if (openFullChatButton != null)
            {
                openFullChatButton.ResetOnClick();
                openFullChatButton.OnClick(OnClickOpenFullChat);
            }
        }

        public void OnShow()
        {
            Bean<ChatMan>.Instance.OnPublicChatDataChanged += OnPublicChatDataChanged;
            Refresh(true);
        }

        public void OnHide()
        {
            Bean<ChatMan>.Instance.OnPublicChatDataChanged -= OnPublicChatDataChanged;
        }

        private void OnPublicChatDataChanged(BaseChatItemData data)
        {
            Refresh(false);
        }

        private void Refresh(bool scroll)
        {
            if (chatList == null) return;
            provider.Set(Bean<ChatMan>.Instance.GetPreviewChatData(), null);
            chatList.SetData(provider, scroll);
        }

        private void OnClickOpenFullChat()
        {
            GUIPublicChatSimple window = GetComponentInParent<GUIPublicChatSimple>();
            GUIPublicChatSimple.Cmd cmd = window != null ? window.Command : null;
            if (cmd == null) return;

            System.Action onClose = cmd.FullChatCloseAction;
            UINodeEventListener listener = new UINodeEventListener();
            listener.onNodeFinish = evt => { if (onClose != null) onClose(); };
            Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(cmd.FullChatCmdID), listener);
        }
    }
}
