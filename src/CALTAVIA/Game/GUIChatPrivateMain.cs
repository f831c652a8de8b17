/*
 * Drives the private chat window, with a list of recent contacts and the conversation with the
 * selected one. OnShow picks the first recent contact, rebuilds both lists and subscribes to
 * ChatMan, FriendMan and SpeechMan events, and OnHide removes those same handlers and clears the
 * static selection. Typed text and voice recordings both become a PrivateChatItemData built by
 * CreateCurrentChatItem. A voice item is created when recording starts and is only sent once
 * SpeechMan reports success. A lock flag decides whether refreshes jump to the newest message, and
 * unseen incoming messages are counted behind a button while the list is locked.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
	public class GUIChatPrivateMain : GUIWindow
	{
		#region UI Controls

		public UIList recentList;
		public UIList privateChatDataList;
		public Collider closeButton;
		public Collider speechButton;
		public Collider chatToolsButton;
		public Collider sendButton;
		public UIInput chatInput;
		public UILabel chatInputLabel;
		public Collider settingButton;
		public Collider deleteChatRecord;
		public Collider addFriendButton;
		public UILabel contactsShow;
		public UIEmoticonLabel testLabel;
		public Collider lockButton;
		public UISprite lockButtonSprite;
		public GUIChatSpeechControl chatControl;
		public Collider newMessageButton;
		public UILabel newMessageLabel;
		public Collider reportButton;

		#endregion

		#region Fields

		/// <summary>
		/// Holds one row height per message, in list order, rebuilt by UpdateHeightList before each
		/// conversation refresh.
		/// </summary>
		List<int> heightList; // \see [CACHE_OTPIMIZE]
		/// <summary>
		/// The local player's id and name, captured once in InitData and stamped on every outgoing
		/// item as the sender.
		/// </summary>
		PlayerId playerId;
		string roleName;

		ListProvider cachedRecentPlayerListProvider; // \see [CACHE_OTPIMIZE]
		ListProvider cachedChatDataListProvider;     // \see [CACHE_OTPIMIZE]

		/// <summary>
		/// The contact whose conversation is shown, or null when there are no recent contacts; most
		/// actions return early on null.
		/// </summary>
		DataRemotePlayer curTalkingContacts;
		/// <summary>
		/// A static copy of the current contact that GUIChatPrivateItemOther.UpdateIcon reads; it
		/// is assigned when the conversation list is filled and cleared on hide.
		/// </summary>
		public static DataRemotePlayer CurTalkingContactsStatic;

		/// <summary>
		/// The recording whose result is still pending. Null means no accepted recording, so
		/// finish, cancel and success events are ignored.
		/// </summary>
		PrivateChatItemData curVoiceChatItem = null;
		/// <summary>
		/// Set by a cancel; OnSpeechSuccess then deletes the item instead of sending it.
		/// </summary>
		bool cancelVoice = false;
		/// <summary>
		/// True while the user is scrolled away from the newest message; refreshes then keep the
		/// current position instead of scrolling to the last row.
		/// </summary>
		bool isChatDataLocked = false;
		/// <summary>
		/// The max-length result from the previous input change, so the warning only appears when
		/// the text is still at the limit on a later change.
		/// </summary>
		bool _isContentReachMaxChar = false;
		/// <summary>
		/// Counts messages from the contact that arrived while the list was scrolled away; it
		/// resets when the list is at its last row or the contact changes.
		/// </summary>
		int newMessageCount = 0;

		#endregion

		#region Event

		/// <summary>
		/// Sets up controls (including restoring unsent input), then data such as the list
		/// providers and the tools command, then the click, submit and scroll bindings.
		/// </summary>
		protected override void OnInit ()
		{
			base.OnInit ();
			InitUI ();
			InitData ();
			InitUIEvent ();
		}

		/// <summary>
		/// Resets the lock and counter, selects the first recent contact and rebuilds both lists.
		/// It then subscribes to manager events and finally clears ChatMan's new-private-message
		/// state.
		/// </summary>
		protected override void OnShow ()
		{
			base.OnShow ();

			Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial ();

			newMessageCount = 0;
			isChatDataLocked = false;

			// Recent-player rows report clicks through this static delegate; OnHide sets it back
			// to null.
			GUIChatItemListRecentPlayer.OnSelectClickStatic = OnSelectRecentContacts;
			// Defaults to the first recent contact, or null when the list is empty.
			curTalkingContacts = GetFirstSelectContactsUUID ();

			UpdateShow (forceResetList:true);
			UpdateSpeechControlBaseShow ();
			//
			ChatMan m = Bean<ChatMan>.Instance;
			m.OnReceiveVoiceChatData += OnReceiveVoiceChatData;
			m.OnRecentContactsChanged += OnRecentContactsChanged;
			m.OnPrivateChatDataChanged += OnPrivateDataChanged;
			FriendMan fm = Bean<FriendMan>.Instance;
			fm.OnFriendsChangedEvent += OnFriendDataChanged;
			SpeechMan sm = Bean<SpeechMan>.Instance;
			sm.OnSpeechSuccess += OnSpeechSuccess;
			//
			Bean<ChatMan>.Instance.ClearNewPrivateMessage ();
		}

		/// <summary>
		/// Stores unsent text in the static inputtingContent, so the next instance's InitUI can put
		/// it back into the input.
		/// </summary>
		protected override void OnBeforeDestroy ()
		{
			base.OnBeforeDestroy ();
			inputtingContent = (chatInput != null) ? chatInput.value : string.Empty;
		}

		protected override void OnHide ()
		{
			//
			ChatMan m = Bean<ChatMan>.Instance;
			m.OnReceiveVoiceChatData -= OnReceiveVoiceChatData;
			m.OnRecentContactsChanged -= OnRecentContactsChanged;
			m.OnPrivateChatDataChanged -= OnPrivateDataChanged;
			//
			FriendMan fm = Bean<FriendMan>.Instance;
			fm.OnFriendsChangedEvent -= OnFriendDataChanged;
			//
			SpeechMan sm = Bean<SpeechMan>.Instance;
			sm.OnSpeechSuccess -= OnSpeechSuccess;

			// Drops the static references that list rows and recent-player clicks use to reach
			// this window.
			CurTalkingContactsStatic = null;
			GUIChatItemListRecentPlayer.OnSelectClickStatic = null;

			// Stops any recording and voice playback still running when the window leaves.
			Bean<SpeechMan> .Instance.StopRecordingAndVoicePlaying ();

			base.OnHide ();
		}

		/// <summary>
		/// Re-evaluates the lock on every frame while the user drags the conversation; momentum and
		/// stop events cover movement after release.
		/// </summary>
		void Update ()
		{
			if (privateChatDataList.isDragging) {
				UpdateLockStateChange ();
			}
		}

		private void OnContentChanged ()
		{
			bool isContentReachMaxChar = Bean<ChatMan>.Instance.IsContentReachMaxChar (chatInput.value);
			// For example, a change that first reaches the limit has a previous value of false, so
			// no warning appears; a further change still at the limit has a previous value of true
			// and shows the error.
			bool isShouldShowReachMaxCharMessage = isContentReachMaxChar && _isContentReachMaxChar;
			_isContentReachMaxChar = isContentReachMaxChar;

			if (!isShouldShowReachMaxCharMessage) {
				return;
			}
			UIChatTools.ShowChatFailedError (EChatCheckRes.ContexTooManyFailed, ChatChannel.PRIVATE);
		}

		/// <summary>
		/// Runs when recording starts. If voice chat is not allowed on the private channel, it
		/// shows the error and clears curVoiceChatItem so later callbacks do nothing. Otherwise it
		/// captures an item now, whose msg holds the current input until OnSpeechSuccess overwrites
		/// it.
		/// </summary>
		private void OnStartSpeech ()
		{
			if (curTalkingContacts == null) {
				return;
			}
			cancelVoice = false;

			EChatCheckRes res = Bean<ChatMan>.Instance.CheckVoiceChatLegal (ChatChannel.PRIVATE);
			bool canStartSpeech = (res == EChatCheckRes.CanChat);

			chatControl.SetTalkingShowState (canStartSpeech);

			if (!canStartSpeech) {
				UIChatTools.ShowChatFailedError (res, ChatChannel.PRIVATE);
				curVoiceChatItem = null;
				return;
			}

			curVoiceChatItem = CreateCurrentChatItem ();
			Bean<SpeechMan>.Instance.StartSpeech (false, curTalkingContacts.PlayerId);
		}

		/// <summary>
		/// Stores the recorded duration as a byte and stops recording; the item is only sent later,
		/// from OnSpeechSuccess.
		/// </summary>
		private void OnFinishSpeech (int seconds)
		{
			if (curVoiceChatItem == null) {
				return;
			}

			chatControl.SetTalkingShowState (false);

			curVoiceChatItem.chatLengthSeconds = (byte)seconds;
			Bean<SpeechMan>.Instance.StopSpeech ();
		}

		/// <summary>
		/// Stops recording even on cancel; cancelVoice makes the resulting success callback delete
		/// the item rather than send it.
		/// </summary>
		private void OnCancleSpeech ()
		{
			if (curVoiceChatItem == null) { 
				return;
			}
			chatControl.SetTalkingShowState (false);
			cancelVoice = true;
			Bean<SpeechMan>.Instance.StopSpeech ();
		}

		/// <summary>
		/// Ignores public-channel recordings and results with no pending item. hasDownloadFile
		/// becomes true only when a url came back.
		/// </summary>
		private void OnSpeechSuccess (bool speechIsPublic, string content, string url, string localSaveFile)
		{
			if (speechIsPublic || curVoiceChatItem == null) { 
				return;
			}

			curVoiceChatItem.msg = content;
			curVoiceChatItem.url = url;
			curVoiceChatItem.savedFilePath = localSaveFile;
			curVoiceChatItem.hasDownloadFile = !string.IsNullOrEmpty(url);

			if (cancelVoice) {
				ChatMan.DeleteChatItem (curVoiceChatItem);
			} else {
				Bean<ChatMan>.Instance.SendPrivateChat (curVoiceChatItem);
			}
		}


		/// <summary>
		/// Clicking the contact already shown does nothing. Otherwise the method resets the lock
		/// and counter, stops playback and forces a conversation rebuild, with scroll_contacts set
		/// to false.
		/// </summary>
		void OnSelectRecentContacts (PlayerId playerId)
		{
			if (curTalkingContacts != null && curTalkingContacts.PlayerId == playerId) {
				return;
			}
			DataRemotePlayer data = GetRecentContactsByUUID (playerId);
			if (data == null) {
				LogMan.Info ("OnSelectRecentContacts called but playerId = {0} is invalid;", playerId.ToSimpleString ());
				return;
			}
			newMessageCount = 0;
			isChatDataLocked = false;
			curTalkingContacts = data;
			//
			Bean<SpeechMan>.Instance.TryStopPlay ();
			//
			UpdateShow (forceResetList:true, scroll_contacts:false);
			UpdateSpeechControlBaseShow ();
		}

		/// <summary>
		/// Opens an input dialog for the report reason; DoSendReportMessage receives the entered
		/// text.
		/// </summary>
		private void OnClickReportButton ()
		{
			string title = Locale.L ("ui.chat.reveal.player");
			string content = Locale.L ("ui.chat.reveal.reason");
			string okName = Locale.L ("ui.chat.reveal.player");
			string cancleName = Locale.L ("ui.common.button.cancel");
			DialogCreator.ShowYesNoInput (title, content, okName, cancleName, DoSendReportMessage); 
		}

		/// <summary>
		/// Returns false after showing an error when the reason is empty or no contact is selected.
		/// Otherwise it sends a report built from the local role and the current contact and
		/// returns true.
		/// </summary>
		bool DoSendReportMessage (string content)
		{
			if (string.IsNullOrEmpty (content)) {
				UIUtils.ShowSystemErrorMessage (Locale.L ("ui.chat.reveal.please.input.reason"));
				return false;
			}
			if (curTalkingContacts == null) {
				UIUtils.ShowSystemErrorMessage (Locale.L ("ui.chat.reveal.no.selected"));
				return false;
			}
			var remotePlayer = curTalkingContacts;
			var local = Bean<RoleMan>.Instance.GetRole ();
			var reportData = ChatReportData.Create (local, remotePlayer, content);
			Bean<ChatMan>.Instance.SendChatReport (reportData);
			UIUtils.ShowSystemNormalMessage (Locale.L ("ui.chat.reveal.send.success"), null);
			return true;
		}

		enum UIEventType
		{
			Set,
			Lock,
			Send,
			Close,
			Speech,
			AddFriend,
			ChatTools,
			NewMessage,
			DeleteRecord,
		}

		/// <summary>
		/// Dispatches button actions; the Speech case only checks permission and updates the
		/// talking state, while recording is driven by chatControl's callbacks.
		/// </summary>
		void OnClickButton (UIEventType type)
		{

			switch (type) {
			case UIEventType.Close:
				Bean<UIMan>.Instance.NavigateHide (CmdID.CmdChatPrivateMain);
				break;
			case UIEventType.Send:
				DoSend ();
				break;
			case UIEventType.ChatTools:
				Bean<UIMan>.Instance.NavigateShow (cachedCmdData);
				break;
			case UIEventType.Set:
				Bean<UIMan>.Instance.NavigateShow (new CmdEmpty (CmdID.CmdPrivateChatVoiceSetting));
				break;
			case UIEventType.DeleteRecord:

				if (curTalkingContacts == null) {
					break;
				}
				// Copies the id so that the confirmation clears the contact chosen now, even if
				// the selection changes before the user answers.
				PlayerId tmpUUID = curTalkingContacts.PlayerId;
				string title = Locale.L ("ui_chat_delete_chat_data_title");
				string content = Locale.L ("ui_chat_delete_chat_data_contex");
				string okName = Locale.L ("ui.common.button.sure");
				string cancleName = Locale.L ("ui.common.button.cancel");
				UINodeEventListener l = new UINodeEventListener ();
				l.onNodeFinish = (evt) => {
					// yes
					if (evt != null && evt.BoolenParam) {
						Bean<ChatMan>.Instance.ClearContactsChatData (tmpUUID);
				    }
				};
				//-- show
				DialogCreator.ShowYesNoMessage (title, content, okName, cancleName, l);
				break;
			case UIEventType.AddFriend:
				if (curTalkingContacts == null) {
					break;
				}
				Bean<FriendMan>.Instance.SendAddFriendRequest (curTalkingContacts.PlayerId);
				break;
			case UIEventType.Lock:
				// Toggling the lock off makes UpdateLockStateShow scroll to the last row.
				isChatDataLocked = !isChatDataLocked;
				UpdateLockStateShow ();
				break;
			case UIEventType.NewMessage:
				// Unlocks the list, so UpdateLockStateShow scrolls to the newest row and can reset
				// the counter.
				isChatDataLocked = false;
				UpdateLockStateShow ();
				break;
			case UIEventType.Speech:
				EChatCheckRes res = Bean<ChatMan>.Instance.CheckVoiceChatLegal (ChatChannel.PRIVATE);
				bool canStartSpeech = (res == EChatCheckRes.CanChat);
				chatControl.SetTalkingShowState (canStartSpeech);
				UIChatTools.ShowChatFailedError (res, ChatChannel.PRIVATE);
				break;
			}
		}

		/// <summary>
		/// Appends the emoticon's symbol sequence to the input; an unknown id is logged and
		/// ignored.
		/// </summary>
		private void OnSelectChatEmoticon (int emoticonId)
		{
			EmoticonSymbol symbol = Bean<EmoticonSymbolMan>.Instance.GetChatEmoticonSymbolById (emoticonId);
			if (symbol == null) {
				LogMan.Crash ("OnSelectChatEmoticon called but emoticonId is invalid ! {0} ", emoticonId);
				return;
			}

			AppendToInputLabel (symbol.Sequence);
		}

		private void OnSelectChatHistory (int index)
		{
			// An empty history or quick-phrase result leaves the input untouched.
			string content = Bean<ChatMan>.Instance.GetMyChatHistory (index);
			if (string.IsNullOrEmpty (content)) {
				return;
			}
			AppendToInputLabel (content);
		}

		private void OnSelectFastChat (int index)
		{
			string content = Bean<ChatMan>.Instance.GetFastChatContent (index);
			if (string.IsNullOrEmpty (content)) {
				return;
			}
			AppendToInputLabel (content);
		}

		#endregion

		#region Event Handler

		/// <summary>
		/// Keeps the lock in step with the scroll position: reaching the last row unlocks it, and
		/// leaving the last row locks it. The display is only updated when the state flips.
		/// </summary>
		void UpdateLockStateChange ()
		{
			if (isChatDataLocked && privateChatDataList.HasScrollToLast ()) {
				isChatDataLocked = false;
				UpdateLockStateShow ();
				return;
			}
			if (!isChatDataLocked && !privateChatDataList.HasScrollToLast ()) {
				isChatDataLocked = true;
				UpdateLockStateShow ();
			}
		}

		/// <summary>
		/// Refreshes only when the event concerns the shown contact, without a forced reset, so a
		/// locked list keeps its position. Only senders other than self and the default id add to
		/// the counter. ChatMan's new-message state is cleared for any contact.
		/// </summary>
		void OnPrivateDataChanged (PlayerId belongPlayerId, PlayerId sendPlayerId)
		{
			if (curTalkingContacts != null && curTalkingContacts.PlayerId == belongPlayerId) {
				UpdatePrivateChatDataShow (false);

				if (sendPlayerId != default(PlayerId) && sendPlayerId != PlayerId.Self) {
					newMessageCount += 1;
					UpdateLockStateShow ();
				}
			}

			Bean<ChatMan>.Instance.ClearNewPrivateMessage ();
		}

		void OnRecentContactsChanged ()
		{
			UpdateRecentContactsShow ();
		}

		void OnFriendDataChanged (FriendMan.EventType e)
		{
			if (curTalkingContacts == null) {
				return;
			}
			UpdateCurChatContactsTitle ();
		}

		/// <summary>
		/// Queues auto-play only for private-channel voice items that have a downloadable file.
		/// </summary>
		void OnReceiveVoiceChatData (BaseChatItemData data)
		{
			if (ChatChannel.PRIVATE != data.chatChannel) {
				return;
			}
			if (!data.HasDownloadFile) {
				return;
			}
			Bean<SpeechMan>.Instance.TryAddAutoPlaySpeech (data);
		}


		#endregion

		#region Show UI

		/// <summary>
		/// Colours the lock red while locked. For example, if the list is locked, not at the bottom
		/// and has 3 unseen messages, the button shows 3. Unlocking scrolls to the last row, and
		/// once the list reports being there the count drops to 0 and the button hides.
		/// </summary>
		void UpdateLockStateShow ()
		{
			lockButtonSprite.color = isChatDataLocked ? Color.red : Color.white;
			if (!isChatDataLocked && !privateChatDataList.HasScrollToLast ()) {
				privateChatDataList.ScrollToLast ();
			}
			if (privateChatDataList.HasScrollToLast ()) {
				newMessageCount = 0;
			}
			if (newMessageCount <= 0) {
				newMessageButton.SetActiveEx (false);
				return;
			} 
			newMessageButton.SetActiveEx (true);
			newMessageLabel.SetTextEx (Locale.L ("ui_chat_private_new_message", newMessageCount));
		}

		#endregion

		#region Init

		/// <summary>
		/// The command that opens this window through UIMan; it carries no parameters.
		/// </summary>
		public class CmdData:CmdBase
		{
			public CmdData () : base (CmdID.CmdChatPrivateMain)
			{

			}
		}

		/// <summary>
		/// Built once in InitData, this command's delegates route chosen emoticons, history entries
		/// and quick phrases into the input.
		/// </summary>
		GUIChatTools.CmdData cachedCmdData;

		void InitData ()
		{
			heightList = new List<int> ();

			cachedChatDataListProvider = new ListProvider ();
			cachedRecentPlayerListProvider = new ListProvider ();

			playerId = PlayerId.Self;
			roleName = Bean<RoleMan>.Instance.GetRole ().name;

			cachedCmdData = new GUIChatTools.CmdData () {
				DoSelectChatEmoticon = OnSelectChatEmoticon,
				DoSelectChatHistory = OnSelectChatHistory,
				DoSelectFastChat = OnSelectFastChat,
			};
		}

		/// <summary>
		/// Static so that unsent text survives the window being destroyed; InitUI consumes it and
		/// then clears it.
		/// </summary>
		static string inputtingContent = string.Empty;

		void InitUI ()
		{
			testLabel.InitSymbolList (Bean<EmoticonSymbolMan>.Instance.TotalChatSymbolList);

			//-- character limit
			chatInput.characterLimit = Config.chatconst.chat_contex_character_limit;

			//-- 语音初始化
			chatControl.speechButton = speechButton;
			chatControl.InitUI (OnStartSpeech, OnFinishSpeech, OnCancleSpeech);

			// Hides the report and speech buttons when their modules are masked; the settings
			// button is always hidden.
			reportButton.SetActiveEx (!Bean<ModuleMan>.Instance.ChatReportIsMask);
			settingButton.SetActiveEx(false);
			speechButton.SetActiveEx (!Bean<ModuleMan>.Instance.ChatSpeechIsMask);

			// Off iPhone, the native input is hidden and the label is held to one line; on iPhone,
			// maxLineCount 0 means NGUI applies no line limit.
			bool isPlatformIPhone = PlatformInfo.Platform == Platform.iPhone;
			chatInput.hideInput = !isPlatformIPhone;
			chatInput.value = inputtingContent;
			inputtingContent = string.Empty;
			chatInputLabel.maxLineCount = isPlatformIPhone ? 0 : 1;
		}

		void InitUIEvent ()
		{
			reportButton.OnClick (OnClickReportButton);
			settingButton.OnClick (() => OnClickButton (UIEventType.Set));
			lockButton.OnClick (() => OnClickButton (UIEventType.Lock));
			sendButton.OnClick (() => OnClickButton (UIEventType.Send));
			closeButton.OnClick (() => OnClickButton (UIEventType.Close));
			speechButton.OnPress (() => OnClickButton (UIEventType.Speech));
			chatToolsButton.OnClick (() => OnClickButton (UIEventType.ChatTools));
			addFriendButton.OnClick (() => OnClickButton (UIEventType.AddFriend));
			newMessageButton.OnClick (() => OnClickButton (UIEventType.NewMessage));
			deleteChatRecord.OnClick (() => OnClickButton (UIEventType.DeleteRecord));
			//-- 内容提交
			chatInput.OnSubmit (() => OnClickButton (UIEventType.Send));
			chatInput.onChange.Add (new EventDelegate (OnContentChanged));
			//--
			privateChatDataList.onMomentumMove += UpdateLockStateChange;
			privateChatDataList.onStoppedMoving += UpdateLockStateChange;
		}

		#endregion

		#region UpdateUI

		/// <summary>
		/// Refreshes the conversation first, then the recent contacts and the title. The lock
		/// display comes last, because it may scroll to the last row and reset the counter.
		/// </summary>
		void UpdateShow (bool forceResetList, bool scroll_contacts = true)
		{
			UpdatePrivateChatDataShow (forceResetList);
			UpdateRecentContactsShow (scroll_contacts);
			UpdateCurChatContactsTitle ();
			UpdateLockStateShow ();
		}

		/// <summary>
		/// Marks the current contact as selected, or the default id when there is none, then
		/// reloads the recent list. SetData receives scroll: !scroll_contacts, so a contact click
		/// passes true.
		/// </summary>
		void UpdateRecentContactsShow (bool scroll_contacts = true)
		{
			if (curTalkingContacts != null) {
				GUIChatItemListRecentPlayer.curSelectItemUUIDStatic = curTalkingContacts.PlayerId;
            } else {
				GUIChatItemListRecentPlayer.curSelectItemUUIDStatic = default(PlayerId);
			}
			List<DataRemotePlayer> recentContactsList = Bean<ChatMan>.Instance.GetRecentContactsList ();

			cachedRecentPlayerListProvider.Set (recentContactsList, null);
			recentList.SetData (cachedRecentPlayerListProvider, scroll: !scroll_contacts);
		}

		/// <summary>
		/// Does nothing when no contact is selected. When forced or unlocked, it resets the
		/// position before reloading and scrolls to the last row afterwards; when locked, the
		/// position is kept. Row heights are recomputed for every message on each call.
		/// </summary>
		void UpdatePrivateChatDataShow (bool forceResetList)
		{
			if (curTalkingContacts == null) {
				return;
			}
			if (forceResetList || !isChatDataLocked) {
				this.privateChatDataList.ResetPosition ();
			}
			// This local list shadows the UIList field, which is why the list control is reached
			// through this.
			List<PrivateChatItemData> privateChatDataList = Bean<ChatMan>.Instance.GetPrivateChatData (curTalkingContacts.PlayerId);
			cachedChatDataListProvider.Set (privateChatDataList, 
			                                null
			);
			UpdateHeightList (privateChatDataList);
			cachedChatDataListProvider.SetItemHeightList (heightList);

			CurTalkingContactsStatic = curTalkingContacts;
			this.privateChatDataList.SetData (cachedChatDataListProvider, scroll: true);

			if (forceResetList || !isChatDataLocked) {
				this.privateChatDataList.ScrollToLast ();
			}
		}

		/// <summary>
		/// Takes the maximum recording time from the private channel's config and enables speech
		/// only when a contact is selected. If the config is missing, the method logs and leaves
		/// the button state unchanged.
		/// </summary>
		void UpdateSpeechControlBaseShow ()
		{
			chatControl.SetTalkingShowState (false);
			ConfChatMain chatSetting = Bean<ChatMan>.Instance.GetChatChannelConf (ChatChannel.PRIVATE);
			if (chatSetting == null) {
				LogMan.Crash ("UpdateSpeechControlBaseShow called but ChatMan.Instance.GetChatChannelConf(ChatChannel.PRIVATE) is null!");
				return;
			}
			chatControl.SetChannelAndMaxSpeechTime (chatSetting.voice_chat_max_duration_seconds);
			chatControl.speechButton.SetEnabledEx (curTalkingContacts != null);
		}

		/// <summary>
		/// Chooses the title and Add Friend visibility in priority order: no contact, blacklisted,
		/// friend, then stranger. Only a stranger shows the Add Friend button.
		/// </summary>
		void UpdateCurChatContactsTitle ()
		{
			if (curTalkingContacts == null) {
				addFriendButton.SetActiveEx (false);
				contactsShow.SetTextEx (Locale.L ("ui_chat_private_no_recent_contacts_title_show"));
				return;
			}
			if (Bean<FriendMan>.Instance.IsInBlackList (curTalkingContacts.PlayerId)) {
				// 黑名单
				addFriendButton.SetActiveEx (false);
				contactsShow.SetTextEx (Locale.L ("ui_chat_private_player_type_show_balck_list"));
				return;
			}
			if (Bean<FriendMan>.Instance.IsFriend (curTalkingContacts.PlayerId)) {
				// 已加为好友
				addFriendButton.SetActiveEx (false);
				contactsShow.SetTextEx (Locale.L ("ui_chat_private_my_friend_title_show"));
				return;
			}
			// 不是我的好友
			addFriendButton.SetActiveEx (true);
			contactsShow.SetTextEx (Locale.L ("ui_chat_private_unknow_player_title_show"));
		}

		#endregion

		#region Helper

		/// <summary>
		/// Measures each message by putting its display text into the hidden emoticon label and
		/// reading the label's height. For example, a label height of 20 gives 22 + 20 + 30 = 72,
		/// which is raised to the 104 minimum, or 144 with the time flag. A height of 80 gives 132,
		/// or 172 with the time flag.
		/// </summary>
		void UpdateHeightList (List<PrivateChatItemData> dataList)
		{
			const int minHeight = 104;
			const int basePaddingBottom = 22;
			const int otherItemObjectsHeight = 30;
			const int addHeightWhenCaheckShowTimeFlag = 40;

			heightList.Clear ();
			for (int index = 0; index < dataList.Count; index++) {
                PrivateChatItemData itemData = dataList [index];
				testLabel.text = UIChatTools.CreatePrivateShowText (itemData);
				int height = Mathf.Max (minHeight, basePaddingBottom + testLabel.height + otherItemObjectsHeight);

				if (itemData.CheckShowTimeFlag ()) {
					height += addHeightWhenCaheckShowTimeFlag;
				}

				heightList.Add (height);
			}
		}

		/// <summary>
		/// Returns the first recent contact, or null when the list is empty.
		/// </summary>
		DataRemotePlayer GetFirstSelectContactsUUID ()
		{
			List<DataRemotePlayer> remotePlayers = Bean<ChatMan>.Instance.GetRecentContactsList ();
			if (remotePlayers.Count == 0) {
				return null;
			}
			return remotePlayers [0];
		}

		/// <summary>
		/// Searches the recent list linearly and returns null when the id is not found.
		/// </summary>
		DataRemotePlayer GetRecentContactsByUUID (PlayerId playerId)
		{
			List<DataRemotePlayer> remotePlayers = Bean<ChatMan>.Instance.GetRecentContactsList ();
			if (remotePlayers.Count == 0) {
				return null;
			}
			DataRemotePlayer ret = null;
			for (int index = 0; index < remotePlayers.Count; ++index) {
				if (playerId == remotePlayers [index].PlayerId) {
					ret = remotePlayers [index];
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Validates the typed text for the private channel, then sends it and clears the input. If
		/// the config allows, the input is selected again afterwards.
		/// </summary>
		void DoSend ()
		{
			if (curTalkingContacts == null) {
				UIUtils.ShowSystemErrorMessage (Locale.L ("ui_chat_prviate_no_recent_contacts"));
				return;
			}
			string content = chatInput.value;
			EChatCheckRes res = Bean<ChatMan>.Instance.CheckChatLegal (content, ChatChannel.PRIVATE, true);
			if (res != EChatCheckRes.CanChat) {
				UIChatTools.ShowChatFailedError (res, ChatChannel.PRIVATE);
				return;
			}
			PrivateChatItemData data = CreateCurrentChatItem ();
			Bean<ChatMan>.Instance.SendPrivateChat (data);

			chatInput.value = string.Empty;
			if (Config.chatconst.auto_select_input_after_submit)
				chatInput.isSelected = true;
		}

		/// <summary>
		/// Builds an outgoing item from the input text and the current contact, so
		/// curTalkingContacts must be non-null. Without chat settings, the bubble style defaults to
		/// 1 and the gender is left unset.
		/// </summary>
		private PrivateChatItemData CreateCurrentChatItem ()
		{
			DataChatSetting setting = Bean<SettingsMan>.Instance.ChatSetting;
			int bubbleStyleId = (setting != null) ? setting.BubbleStyleId : 1;
			PrivateChatItemData data = new PrivateChatItemData () {
				msg = chatInput.value,
				playerId = playerId,
				rolename = roleName,
				dstPlayerId = curTalkingContacts.PlayerId,
				dstRolename = curTalkingContacts.PlayerName,
				chatChannel = ChatChannel.PRIVATE,
				BubbleStyleId = bubbleStyleId,
				ChatDataSentTime = Bean<TimeMan>.Instance.Now,
				ChatTextColor = BaseChatItemData.GetChatTextColorInt (bubbleStyleId),
			};
			if (setting != null) {
				data.ChatGender = setting.gender;
			}

            return data;
		}

		/// <summary>
		/// Adds text at the end of the input, not at the caret.
		/// </summary>
		private void AppendToInputLabel (string value)
		{
			chatInput.value += value;
			chatInput.UpdateLabel ();
		}

		#endregion

	}
}
