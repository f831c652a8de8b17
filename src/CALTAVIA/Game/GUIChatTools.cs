/*
 * Drives a chat tools popup with four pages: emoticons, the player's own chat history, editable
 * quick phrases and bubble styles. A button group switches pages, and its button index is cast
 * directly to the UIState enum. Each page is registered in a dictionary with its root object, its
 * list widget and a refresh delegate; UpdateStateShow activates the current page's root and runs
 * that refresh. Clicks on list items arrive through static events, subscribed only while the
 * window is shown, and are forwarded to callbacks on the CmdData the window was opened with. A
 * quick-phrase edit dialog writes changes through ChatMan, and any click outside this window's
 * hierarchy closes the window.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIChatTools : GUIWindow
    {
        public GUIButtonGroup buttonGroup;

        public GameObject chatEmoticonObj;
        public GameObject chatHistoryObj;
        public GameObject fastChatObj;
        public GameObject bubbleFrameObj;

        public UIList chatEmoticonList;
        public UIList fastChatList;
        public UIList chatHistoryList;
        public UIListView bubbleFrameList;

        public GameObject editorFastChatDialog;
        public UIInput editorInput;
        public UILabel editorInputLabel;
        public Collider bgCollider;
        public Collider editorEnsureButton;
        public Collider editorCancleButton;

        bool isDialogOpen = false;
        /// <summary>
        /// Index of the quick phrase being edited. It is set when an edit button is pressed and
        /// passed to ChatMan.ModifyFastChatContent on confirm; it is -1 until the first edit.
        /// </summary>
        int curEditorIndex = -1;

        /// <summary>
        /// Per-page record: for the pages added in InitData, exactly one of uiList or uiListView is
        /// set, matching what that page's UpdateListShow refreshes.
        /// </summary>
        class ChatToolsPageData
        {
            public GameObject rootObj;
            public UIList uiList;
            public UIListView uiListView;
            public Action UpdateListShow;
        }

        Dictionary<UIState, ChatToolsPageData> cachedUIData;

        UIState curState;

        /// <summary>
        /// One provider is shared by the three UIList pages. Each refresh resets it with that
        /// page's data before passing it to the list, so it holds whichever page was refreshed
        /// last.
        /// </summary>
        ListProvider listProvider;
        UILayoutViewDataProvider listViewProvider;
        private List<ConfChatBubbleStyle> BubbleStyles_;
        /// <summary>
        /// Reads the full bubble style config on first use, with the config size warning paused
        /// during the read, and caches it sorted by ascending id. The comparer subtracts ids: for
        /// ids 3 and 1 it returns 2, so id 1 sorts first.
        /// </summary>
        private List<ConfChatBubbleStyle> BubbleStyles
        {
            get
            {
                if (BubbleStyles_ == null)
                {
                    ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.Loading);
                    var dict = Config.ReadFullDict<ConfChatBubbleStyle>();
                    var value_enumerator = dict.Values.GetEnumerator();
                    BubbleStyles_ = new List<ConfChatBubbleStyle>(dict.Count);
                    while (value_enumerator.MoveNext())
                        BubbleStyles_.Add(value_enumerator.Current);
                    ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.Loading);
                    BubbleStyles_.Sort((lhs, rhs) => lhs.id - rhs.id);
                }

                return BubbleStyles_;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            InitData();
            InitUIEvent();

            curState = UIState.ChatEmoticon;
        }
        protected override void OnShow()
        {
            base.OnShow();
            // Every show starts on the emoticon page with the edit dialog closed, whichever page
            // was open before.
            curState = UIState.ChatEmoticon;
            isDialogOpen = false;
            UpdateStateShow();
            UpdateDialogState();
            GUIChatListItemFastChat.OnClickTextButton += OnClickFastChatTextButton;
            GUIChatListItemFastChat.OnClickTextEditorButton += OnClickFastChatEditorButton;
            GUIChatListItemEmoticon.OnClickEmoticon += OnClickEmoticonButton;
            GUIChatListItemChatHistory.OnClickTextButton += OnClickHistoryTextButton;
            GUIChatBubbleFrameListViewItem.OnClickItem += OnClickBubbleStyleItem;
            Bean<ChatMan>.Instance.OnFastChatDataChanged += OnFastChatDataChanged;
            Bean<ChatMan>.Instance.OnMyChatHistoryDataChanged += OnMyChatHistortyChanged;
            // Receives every NGUI click; OnAnyClick uses it to close the window when the click
            // lands outside.
            UICamera.onClick += OnAnyClick;
        }
        protected override void OnHide()
        {
            GUIChatListItemFastChat.OnClickTextButton -= OnClickFastChatTextButton;
            GUIChatListItemFastChat.OnClickTextEditorButton -= OnClickFastChatEditorButton;
            GUIChatListItemEmoticon.OnClickEmoticon -= OnClickEmoticonButton;
            GUIChatListItemChatHistory.OnClickTextButton -= OnClickHistoryTextButton;
            GUIChatBubbleFrameListViewItem.OnClickItem -= OnClickBubbleStyleItem;
            Bean<ChatMan>.Instance.OnFastChatDataChanged -= OnFastChatDataChanged;
            Bean<ChatMan>.Instance.OnMyChatHistoryDataChanged -= OnMyChatHistortyChanged;
            UICamera.onClick -= OnAnyClick;
            base.OnHide();
        }

        /// <summary>
        /// Has to run before OnShow, because UpdateStateShow looks up the current page in
        /// cachedUIData. The four states added here are the only pages that can be shown.
        /// </summary>
        private void InitData()
        {
            listProvider = new ListProvider();
            listViewProvider = new UILayoutViewDataProvider(UILayoutViewOption.None);

            cachedUIData = new Dictionary<UIState, ChatToolsPageData>();
            AddToolPage(chatEmoticonObj, chatEmoticonList, null, UpdateChatEmoticonList, UIState.ChatEmoticon);
            AddToolPage(chatHistoryObj, chatHistoryList, null, UpdateChatHistoryList, UIState.History);
            AddToolPage(fastChatObj, fastChatList, null, UpdateFastChatList, UIState.FastChat);
            AddToolPage(bubbleFrameObj, null, bubbleFrameList, UpdateBubbleFrameList, UIState.BubbleStyle);
        }

        private void AddToolPage(GameObject root, UIList list, UIListView list_view, Action update_action, UIState state)
        {
            ChatToolsPageData data = new ChatToolsPageData();
            data.rootObj = root;
            data.uiList = list;
            data.uiListView = list_view;
            data.UpdateListShow = update_action;
            cachedUIData.Add(state, data);
        }

        private void UpdateDialogState()
        {
            editorFastChatDialog.SetActiveEx(isDialogOpen);
        }

        private void UpdateChatEmoticonList()
        {
            List<EmoticonSymbol> symbols = Bean<EmoticonSymbolMan>.Instance.AnimChatEmoticonSymbolList;
            listProvider.Set(symbols);
            cachedUIData[UIState.ChatEmoticon].uiList.SetData(listProvider);
        }

        private void UpdateChatHistoryList()
        {
            List<string> history = Bean<ChatMan>.Instance.GetMyChatHistory();
            listProvider.Set(history);
            cachedUIData[UIState.History].uiList.SetData(listProvider);
        }

        private void UpdateFastChatList()
        {
            List<string> history = Bean<ChatMan>.Instance.GetFastChatData();
            listProvider.Set(history);
            cachedUIData[UIState.FastChat].uiList.SetData(listProvider);
        }

        private void UpdateBubbleFrameList()
        {
            List<ConfChatBubbleStyle> items = BubbleStyles;
            listViewProvider.Set(items);
            cachedUIData[UIState.BubbleStyle].uiListView.SetData(listViewProvider);
        }

        private void InitUIEvent()
        {
            buttonGroup.SetButtonClickEvent(OnClickSwitchButton);
            editorEnsureButton.OnClick(OnClickEditorEnsureButton);
            editorCancleButton.OnClick(OnClickEditorCancleButton);
            bgCollider.OnClick(OnClickEditorCancleButton);
        }

        private void UpdateStateShow()
        {
            // A state with no registered page is logged, and nothing on screen changes.
            if (!cachedUIData.ContainsKey(curState))
            {
                LogMan.Info("UpdateStateShow: state = {0} unknown.", curState);
                return;
            }
            fastChatObj.SetActiveEx(UIState.FastChat == curState);
            chatHistoryObj.SetActiveEx(UIState.History == curState);
            chatEmoticonObj.SetActiveEx((curState == UIState.ChatEmoticon));
            bubbleFrameObj.SetActiveEx(UIState.BubbleStyle == curState);

            cachedUIData[curState].UpdateListShow();
            // The enum value doubles as the button index, so the UIState order must match the
            // order of the buttons in the group.
            buttonGroup.SetSelectButtonIndex((int)curState);
        }

        //listen
        private void OnFastChatDataChanged()
        {
            // Change events are ignored while another page is showing. This page picks up the new
            // data through UpdateStateShow the next time it is selected.
            if (curState != UIState.FastChat)
                return;
            UpdateFastChatList();
        }

        private void OnMyChatHistortyChanged()
        {
            if (curState != UIState.History)
                return;
            UpdateChatHistoryList();
        }

        //Editor
        private void OnClickEditorEnsureButton()
        {
            string newValue = editorInput.value;
            // Empty input shows an error and keeps the dialog open; the stored phrase is left
            // unchanged.
            if (string.IsNullOrEmpty(newValue))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_chat_fast_chat_editor_empty"));
                return;
            }
            Bean<ChatMan>.Instance.ModifyFastChatContent(curEditorIndex, newValue);
            isDialogOpen = false;
            UpdateDialogState();
        }

        private void OnClickEditorCancleButton()
        {
            isDialogOpen = false;
            UpdateDialogState();
        }

        private void OnAnyClick(GameObject go)
        {
            // A null target, or one outside this window's transform tree, hides the window through
            // UIMan. Clicks inside, including clicks on the edit dialog, leave it open.
            if (go == null || !NGUITools.IsChild(gameObject.transform, go.transform))
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdChatTools, null, false);
            }
        }

        //on click
        private void OnClickSwitchButton(int index)
        {
            // For example, index 2 becomes FastChat. An index of 4 (MaxCount) or more, or a
            // negative one, is logged and ignored. Clicking the current page again does nothing,
            // so its list is not refreshed.
            UIState new_state = (UIState)index;
            if ((int)new_state >= (int)UIState.MaxCount || new_state < UIState.ChatEmoticon)
            {
                LogMan.Crash("OnClickSwitchButton called but index is invalid! {0}", index);
                return;
            }
            if (new_state == curState)
            {
                return;
            }
            curState = new_state;
            UpdateStateShow();
        }

        private void OnClickBubbleStyleItem(int style_id)
        {
            // The style id is not used here; the whole bubble list is reset so its items redraw.
            UpdateBubbleFrameList();
        }

        private void OnClickFastChatTextButton(int index)
        {
            // Each forwarding handler fetches the CmdData this window was opened with and calls
            // the matching callback. If either the command or the callback is missing, it logs and
            // does nothing.
            CmdData data = GetCmd<CmdData>();
            if (data == null || data.DoSelectFastChat == null)
            {
                LogMan.Info("OnClickFastChatTextButton called but data == null || data.DoSelectFastChat == null! ");
                return;
            }
            data.DoSelectFastChat(index);
        }

        private void OnClickFastChatEditorButton(int index)
        {
            // Opens the dialog prefilled with the phrase at this index, focuses the input and caps
            // its length at the configured maximum.
            isDialogOpen = true;
            curEditorIndex = index;
            UpdateDialogState();
            editorInput.value = Bean<ChatMan>.Instance.GetFastChatContent(index);
            editorInput.isSelected = true;
            editorInput.characterLimit = Config.chatconst.fast_chat_max_character;
        }

        private void OnClickEmoticonButton(int confId)
        {
            CmdData data = GetCmd<CmdData>();
            if (data == null || data.DoSelectChatEmoticon == null)
            {
                LogMan.Info("OnClickEmoticonButton called but data == null || data.DoSelectChatEmoticon == null! ");
                return;
            }
            data.DoSelectChatEmoticon(confId);
        }

        private void OnClickHistoryTextButton(int index)
        {
            CmdData data = GetCmd<CmdData>();
            if (data == null || data.DoSelectChatHistory == null)
            {
                LogMan.Info("OnClickHistoryTextButton called but data == null || data.DoSelectChatHistory == null! ");
                return;
            }
            data.DoSelectChatHistory(index);
        }

        /// <summary>
        /// Values run from 0 without gaps so they line up with the button indices. MaxCount only
        /// bounds the range check in OnClickSwitchButton.
        /// </summary>
        private enum UIState
        {
            ChatEmoticon = 0,
            History,
            FastChat,
            BubbleStyle,
            MaxCount,
        }

        /// <summary>
        /// Supplied by whoever opens CmdChatTools. The callbacks receive the emoticon config id,
        /// the history index or the quick-phrase index, respectively.
        /// </summary>
        public class CmdData : CmdBase
        {
            public Action<int> DoSelectChatEmoticon;
            public Action<int> DoSelectChatHistory;
            public Action<int> DoSelectFastChat;

            public CmdData() :
                base(CmdID.CmdChatTools)
            {

            }
        }
    }
}
