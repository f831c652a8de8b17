/*
 * Runs the login entry screen: it shows the selected server and its status, wires the buttons, and
 * while visible listens to login, role, download and SDK events, detaching them again on hide or
 * destroy. Every download goes through EnterMan's downloader, and its result comes back through
 * EnterMan's UIRelateOnSuccess/UIRelateOnFail to OnSuccess/OnFail, which route it by file name to
 * the server list, single server, announcement or update-file handlers. The two refresh flags let
 * only one server-list-type download and one announcement download run at a time, and each success
 * or failure handler clears its flag again. Update drives two timers: a passive one that rechecks
 * the selected server and an active one that reloads the whole list while the server list window
 * is open. Login goes through an optional version-file check, then a maintenance check, then SDK
 * login, and finally ServerMan.UserLogin, guarded by the connectting flag.
 */
using UnityEngine;
using System;
using CALTAVIA.Unity;
using CALTAVIA.Net;

namespace CALTAVIA.Game
{
	public class GUIEnter : GUIWindow
	{
		/// <summary>
		/// Played in OnShow only when MediaPlayer.CanPlay() is true; when null, no video is played
		/// and OnHide skips stopping it.
		/// </summary>
		public MediaPlayer movie;
        public GameObject btnContactCustomerServices;
        public GameObject btnChangeAccount;
		public Collider btnLogin;
		public Collider selectServerBtn;

		/// <summary>
		/// InitView hides it, ShowLoginButton fades it in and HideLoginButton deactivates it, so
		/// the login controls appear only once any login announcement popup has closed.
		/// </summary>
		public GameObject fadeInGameobject;

		public UILabel serverID;
		public UILabel serverName;

		public UILabel versionName;

        public GameObject btnAnnouncement;
		public GameObject btnLuHanAR;
        public GameObject btnSelectLanguage;

		/// <summary>
		/// SetServerStatus activates each of these four sprites whose EnterMan state constant
		/// equals the server's status; DoLogin reads an active close sprite as the maintenance
		/// state.
		/// </summary>
		public UISprite hot;
		public UISprite open;
		public UISprite close;
		public UISprite fresh;

        public GameObject btnBugReport;

        public GameObject simulatorBackGround;

        public GameObject effect;

		/// <summary>
		/// These keys are passed as download file names and compared in OnSuccess and OnFail to
		/// route results, so they must differ from one another and from the update app file name.
		/// </summary>
		private readonly string kServerList = "serverlist";
		private readonly string kAnnouncement = "announcement";
		private readonly string kSingleServer = "singleserver";

		/// <summary>
		/// Each limit is used twice: as the counter limit and as the minimum number of seconds
		/// since lastServerListRefreshStamp before that timer may download again.
		/// </summary>
		private readonly int passiveRefreshCount = 180;  // seconds
		private readonly int activeRefreshCount = 60;  // seconds

		/// <summary>
		/// NegativeInfinity means no refresh has happened yet, so the first timer expiry passes the
		/// gap check. The passive and active timers share this stamp with the select-server button,
		/// so a refresh from any of the three postpones the others.
		/// </summary>
		private float lastServerListRefreshStamp = float.NegativeInfinity;

		/// <summary>
		/// Constructed with -1. OnShow redefines them with the 180 and 60 second limits, Update
		/// advances both by Time.deltaTime every frame, and OnHide calls Infinity on them.
		/// </summary>
		Unique.Counter passiveRefreshServerList = new Unique.Counter(-1);
		Unique.Counter activeRefresh = new Unique.Counter(-1);

		public class Cmd : CmdBase
		{
			/// <summary>
			/// Command type bound to CmdID.CmdEnter.
			/// </summary>
			public Cmd() : base(CmdID.CmdEnter) {}
		}

		/// <summary>
		/// Set when DoLogin starts ServerMan.UserLogin, so repeated clicks start no second login.
		/// OnShow, user login failure, logout, role login failure and a login success without a
		/// user clear it.
		/// </summary>
		private bool connectting = false;

		/// <summary>
		/// Shared by the full-list and single-server downloads, so at most one of the two is in
		/// flight.
		/// </summary>
		private bool isRefreshingServerList = false;

		private bool isRefreshingAnnouncement = false;

		public void RefreshServerList()
		{
			RefreshServerlist();
		}

        private UIWaitingLock uilock;

		/// <summary>
		/// Closes an open login announcement window first, then takes the same path as a click on
		/// the login button.
		/// </summary>
		public void DoAutoLogin(){
			if(Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdLoginAnnouncement)){
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdLoginAnnouncement);
			}

			OnClickLogin();
		}

		// No animation on this window
		protected override CALTAVIA.Unity.AnimationBase PlayAnimation(CALTAVIA.Unity.UIViewAnimation anim,Vector3 startPos){
			return null;
		}

		protected override void OnInit()
		{
			InitView();
			InitEventHandler();
			// Feeds the locally saved list of logged-in servers into EnterMan.
			InitLocalLastServetList();
			IdentityMan.GetDeviceCode();
		}

		private void InitView()
		{
			fadeInGameobject.SetActive(false);
			versionName.SetTextEx(Locale.L("ui.enter.version", PlatformInfo.clientVersion));
			btnLuHanAR.SetActiveEx(false);
			// Shown only when at least two languages are configured.
			btnSelectLanguage.SetActiveEx(1 < Config.languages.Count);
            btnBugReport.SetActiveEx(AppConfig.functionswitchconst.enable_bugreport);
			btnAnnouncement.SetActiveEx(AppConfig.functionswitchconst.enable_announcement);
		}

		private void InitEventHandler()
		{
			btnLogin.OnClick(OnClickLogin);
			selectServerBtn.OnClick (OnClickSelectServer);
			btnAnnouncement.OnClick(OnBtnAnnouncementClick);
			btnSelectLanguage.OnClick(OnBtnSelectLanguageClick);
			btnChangeAccount.OnClick(OnClickBtnChangeAccount);
            btnContactCustomerServices.OnClick(OnClickBtnContactCustomerServices);
		}

		private void InitLocalLastServetList()
		{
            // An empty saved list is swapped for a new empty list; a non-empty one is passed as
            // SettingsMan's own instance.
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> serverList =
                Bean<SettingsMan>.Instance.LoginedServersId.Count == 0
                ? new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>()
                : Bean<SettingsMan>.Instance.LoginedServersId;

			Bean<EnterMan>.Instance.InitLastServerListData(serverList);
		}

		protected override void OnShow()
		{
            // A new lock on every show. StartDownloadUpdateVersionFile locks it, and OnSuccess or
            // OnFail unlock it when the update file result arrives.
            uilock = new UIWaitingLock(UIWaitingLock.Reason.CommitImmediate);

			connectting = false;

			// Prefers the server already chosen in ServerMan and falls back to EnterMan's default;
			// RefreshSelectedServer both displays the server and stores it as the selection.
			ConfServerMultipleLanguage server = Bean<ServerMan>.Instance.GetSelectedServer() ?? Bean<EnterMan>.Instance.GetDefaultServer();
			RefreshSelectedServer(server);

            btnBugReport.OnClick(OnClickBugReport);

			// Handlers stay attached only while the window is visible; OnHide and OnBeforeDestroy
			// detach them with the same method.
			MessengerOperator(true);

			// Restarts both timers at 180 and 60 seconds each time the window is shown.
			passiveRefreshServerList.Redefine(passiveRefreshCount);
			activeRefresh.Redefine(activeRefreshCount);

            // Without video support a static background and the login BGM are used instead; with
            // support, the login and story videos alternate.
            if (!MediaPlayer.CanPlay())
            {
                simulatorBackGround.SetActiveEx(true);

                Unique.Audio.AudioEngine.PlayBGM("Play_Music_denglu");
            }
            else if (movie != null) PlayMovieAndSound();

			if(Bean<SDKMan>.Instance.IsKorea()){
				FFAdjustHelper.TrackEvent("show_ui_enter");
			}

            if (PlatformInfo.IsMobile)
            {
                // On Android with IsRalviLor, the SDK login check is delayed 2 seconds through
                // TimeMan; on other mobile setups it runs at once.
                if (Bean<SDKMan>.Instance.IsRalviLor() && PlatformInfo.Platform == CALTAVIA.Platform.Android)
                {
                    Bean<TimeMan>.Instance.AddWaitTimeAction(2.0f, () => {
                        if (Bean<SDKMan>.Instance.CheckNeedLogin())
                        {
                            Bean<SDKMan>.Instance.Login();
                        }
                    });
                }
                else
                {
                    if (Bean<SDKMan>.Instance.CheckNeedLogin())
                    {
                        Bean<SDKMan>.Instance.Login();
                    }
                }
            }

            //if sdk asks announcement first, then show it , else do the login
            if (Bean<EnterMan>.Instance.ShowAnnouncement && ( !AppConfig.functionswitchconst.show_announcement_only_logined || Bean<SDKMan>.Instance.LoginSuccessed))
            {
				// The announcement goes first when EnterMan's flag is set and either announcements
				// are not limited to logged-in users or the SDK login has already succeeded. The
				// login controls stay hidden until ShowAnnouncements reveals them.
				HideLoginButton();
                ShowAnnouncements();
            }
            else
            {
				ShowLoginButton();
            }

			// Restored to true after every show. OnRoleLoginFailed sets it to false, so the next
			// show after a failed role login skips the announcement.
			Bean<EnterMan>.Instance.ShowAnnouncement = true;

			StartDownloadServerListData();

			// The change-account button is visible only when the SDK allows logout and no SDK
			// login is pending; OnSDKLoginSuccess and OnSDKLogoutSuccess toggle it later.
			if (!Bean<SDKMan>.Instance.AllowLogout())
			{
				btnChangeAccount.SetActiveEx(false);
			}
			else
			{
				if (Bean<SDKMan>.Instance.CheckNeedLogin() )
					btnChangeAccount.SetActiveEx(false);
				else
					btnChangeAccount.SetActiveEx(true);
			}

			btnContactCustomerServices.SetActiveEx(AppConfig.functionswitchconst.download_and_login_feecback);
		}

		protected override void OnHide()
		{
			// Stops both refresh timers while the window is hidden.
			passiveRefreshServerList.Infinity();
            activeRefresh.Infinity();

			MessengerOperator(false);

            if (movie != null) movie.Stop();
		}

		private void MessengerOperator(bool addOrRemove)
		{
			if(addOrRemove)
			{
				Bean<SyncLayer>.Instance.OnUserLoginSuccess += OnUserLoginSuccess;
				Bean<SyncLayer>.Instance.OnUserLoginFailed += OnUserLoginFail;
				Bean<SyncLayer>.Instance.OnUserLogout += OnUserLogout;

				Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLoginSuccess;
				Bean<UserMan>.Instance.OnRoleLoginFailed += OnRoleLoginFailed;

				Bean<EnterMan>.Instance.UIRelateOnSuccess += OnSuccess;
				Bean<EnterMan>.Instance.UIRelateOnFail += OnFail;


				Bean<SDKMan>.Instance.onLogoutSuccess += OnSDKLogoutSuccess;
				Bean<SDKMan>.Instance.onLoginSuccess += OnSDKLoginSuccess;
			}
			else
			{
				Bean<SyncLayer>.Instance.OnUserLoginSuccess -= OnUserLoginSuccess;
				Bean<SyncLayer>.Instance.OnUserLoginFailed -= OnUserLoginFail;
				Bean<SyncLayer>.Instance.OnUserLogout -= OnUserLogout;

				Bean<UserMan>.Instance.OnRoleLoginSuccess -= OnRoleLoginSuccess;
				Bean<UserMan>.Instance.OnRoleLoginFailed -= OnRoleLoginFailed;

				Bean<EnterMan>.Instance.UIRelateOnSuccess -= OnSuccess;
				Bean<EnterMan>.Instance.UIRelateOnFail -= OnFail;

				Bean<SDKMan>.Instance.onLogoutSuccess -= OnSDKLogoutSuccess;
				Bean<SDKMan>.Instance.onLoginSuccess -= OnSDKLoginSuccess;
			}
		}

		void OnSDKLoginSuccess()
		{
			// Once SDK login succeeds, the change-account button becomes usable wherever logout is
			// allowed.
			if (Bean<SDKMan>.Instance.AllowLogout())
			{
				btnChangeAccount.SetActiveEx(true);
			}

			// When announcements are limited to logged-in users, OnShow may have skipped them, so
			// they are offered here after login.
			if(AppConfig.functionswitchconst.show_announcement_only_logined) ShowAnnouncements();
		}

		void OnSDKLogoutSuccess()
		{
			if (Bean<SDKMan>.Instance.AllowLogout())
			{
				// Only the IsRalviLor SDK re-runs login right after logout; the button is hidden
				// in every case where logout is allowed.
				if (Bean<SDKMan>.Instance.CheckNeedLogin() && Bean<SDKMan>.Instance.IsRalviLor())
				{
					Bean<SDKMan>.Instance.Login();
				}

				btnChangeAccount.SetActiveEx(false);
			}
		}

		protected override void OnBeforeDestroy()
		{
			MessengerOperator(false);
		}

		private void Update()
		{
			// Example: shown at t=0, the passive counter exceeds at about 180s. If the server list
			// was opened at t=100, the stamp is 100 and 180-100=80 is not above 180, so no
			// download runs and the counter is only reset.
			passiveRefreshServerList.Increase(Time.deltaTime);
			activeRefresh.Increase(Time.deltaTime);

			if (passiveRefreshServerList.IsExceed())
			{
				if(float.IsNegativeInfinity(lastServerListRefreshStamp) || (passiveRefreshCount < Time.time - lastServerListRefreshStamp)){
					// The passive refresh of the selected server is skipped while the server list
					// or login announcement window is open.
					if (!Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdEnterServerList)
					    && !Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdLoginAnnouncement)
					    ) {
						lastServerListRefreshStamp = Time.time;
						
						StartDownloadSingleServerData();
					}
				}

				// The counter resets whether or not a download was started, so the next check
				// comes a full period later.
				passiveRefreshServerList.Reset();
			}

			if (activeRefresh.IsExceed())
			{
				if(float.IsNegativeInfinity(lastServerListRefreshStamp) || (activeRefreshCount < Time.time - lastServerListRefreshStamp)){
					// The full list is reloaded only while the server list window is open and at
					// least 60 seconds have passed since the last stamped refresh.
					if(Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdEnterServerList)){ //custom time to refresh
						lastServerListRefreshStamp = Time.time;

						StartDownloadServerListData();
					}
				}
				
				// The announcement is re-fetched on every active tick while its window is open;
				// the server-list stamp does not gate it.
				if(Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdLoginAnnouncement))
					RefreshAnnouncement();
				
				activeRefresh.Reset();
			}
		}

		private void RefreshSelectedServer(ConfServerMultipleLanguage server)
		{
			SetServerStatus(server);
			// The display is updated first, then the choice is stored in ServerMan, which later
			// reads of GetSelectedServer return.
			Bean<ServerMan>.Instance.SelectServer(server);
		}

		private void OnClickLogin()
		{
			// On mobile, with auto resource update on and extra downloads allowed, login waits for
			// the update version file check. Clearing upTxtFolder drops any redirect folder that
			// OnVersionFileSuccess stored on an earlier check.
			if (PlatformInfo.IsMobile && InternalConfig.update_setting.auto_update_res && Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload)
			{
                Singleton<AutoUpdateMan>.Instance.upTxtFolder = string.Empty;

                StartDownloadUpdateVersionFile();
			}
			else
			{
				DoLogin();
			}
		}

		private void DoLogin()
		{
			// An active close sprite means the selected server is in maintenance: its Info text is
			// shown, and confirming re-downloads the server list so the status can update.
			if (close.gameObject.activeSelf)
			{
				string message = Bean<ServerMan>.Instance.GetSelectedServer().Info;
				string confirm = Locale.L("enter.mantenance.confirm");
				UINodeEventListener onDialogFinish = new UINodeEventListener();
				onDialogFinish.onNodeFinish = OnMaintenanceDialogFinish;

				DialogCreator.ShowYesMessageOverLockUI(message, confirm, onDialogFinish);
				return;
			}

			SDKInfo sdkInfo = Bean<SDKMan>.Instance.SdkInfo;
			// On mobile with a pending SDK login, only the SDK login is started and no server
			// connection is made on this click.
			if(PlatformInfo.IsMobile && Bean<SDKMan>.Instance.CheckNeedLogin()){
				Bean<SDKMan>.Instance.Login();
				return;
			}

			if (!connectting)
			{
				connectting = true;
				
				// Logs out of SyncLayer before starting a new user login with the client identity
				// and SDK info; results arrive in OnUserLoginSuccess or OnUserLoginFail.
				Bean<SyncLayer>.Instance.UserLogout();

				Bean<ServerMan>.Instance.UserLogin(IdentityMan.ClientIdentity, sdkInfo);
			}
		}

		void ShowAnnouncements()
		{
            // With announcements disabled the login controls appear at once.
            if (!AppConfig.functionswitchconst.enable_announcement)
            {
                ShowLoginButton();
            }
            else
            {
                // 优先使用proxy转博提供的公告, 没有时才使用代码里面用的
                ConfAnnouncementData announcementData = null;
                if (AppConfig.announcementData != null && AppConfig.announcementData.IsAnnouncementLoad())
                {
                    announcementData = AppConfig.announcementData;
                }
                else
                {
                    announcementData = Bean<AnnouncementMan>.Instance.AnncouncementRun.announcementData;
                }

                // The popup opens only for loaded data with loginPop set; its onHide callback
                // reveals the login controls, and in every other case they are revealed directly.
                if (announcementData != null && announcementData.IsAnnouncementLoad() && announcementData.loginPop)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUILoginAnnouncement.Cmd
                    {
                        onHide = ShowLoginButton,
                    });
                }
                else
                {
					ShowLoginButton();
                }
            }
		}

		void ShowLoginButton(){
			LogMan.StackDebugLog("ShowLoginButton");
			// Fades the login controls in by queuing a FadeAnimation on UIMan's animation manager.
			FadeAnimation enetrAnim = FadeAnimation.FadeIn(fadeInGameobject, 1.0f, 0.0f);
			Bean<UIMan>.Instance.animationMan.AddAnim(enetrAnim);
		}
		
		void HideLoginButton(){
			fadeInGameobject.SetActiveEx(false);
		}

		void OnClickSelectServer()
		{
            // Login stays disabled while the server list window is open and is re-enabled only
            // after that window finishes and its selection has been applied.
            btnLogin.SetButtonEnabledEx(false);
			Bean<UIMan>.Instance.NavigateShow(new GUIServerList.Cmd(), new UINodeEventListener()
			{
				onNodeFinish = (UINodeEvent e) =>
				{
					OnServerSeleceted();

					btnLogin.SetButtonEnabledEx(true);
				}
			});

			// Stamping here postpones both timer refreshes, since this click starts a full list
			// download itself.
			lastServerListRefreshStamp = Time.time;

			StartDownloadServerListData();
		}

		void OnUserLoginSuccess(DataServer server, DataUserVersion version)
		{
			// Proceeds only when UserMan holds a user; otherwise connectting is cleared so another
			// login can be attempted.
			if (Bean<UserMan>.Instance.HasUser()){ // 如果拉取数据前退出
				UserLoginSucceed();
			}
			else connectting = false;
		}

		void OnUserLoginFail(RejectReason reason)
		{
			connectting = false;

			// After a failed login the server list is downloaded again so server states can be
			// updated.
			StartDownloadServerListData();
		}

		void OnUserLogout(RejectReason reason)
		{
			connectting = false;
		}

		void UserLoginSucceed()
		{
			Singleton<Game>.Instance.UserLoginSucceed();
			
			Unique.Audio.AudioEngine.StopBGM();
			Unique.Audio.AudioEngine.StopBGV();
			Unique.Audio.AudioEngine.Stop2DSound();

			// Finish is called here only for a user without a role; with a role, the window stays
			// until OnRoleLoginSuccess.
			if(!Bean<UserMan>.Instance.HasRole()) Finish();
		}

		void OnRoleLoginSuccess(NetRoleData data)
		{
			CrystalTransportDialog.AddEnterFailedEvent();

			// An empty error from CrystalTransportMan finishes the window. Otherwise the error is
			// shown and logged and the screen is darkened, with the window left open and
			// connectting still set.
			string error = Bean<CrystalTransportMan>.Instance.CheckData();
			if (string.IsNullOrEmpty(error))
			{
				Finish();
			}
			else
			{
				UIUtils.ShowSystemNormalMessage(error);
				LogMan.Error(error);

				UIUtils.DarkScreen(true);
			}
			
		}
		
		void OnRoleLoginFailed(RejectReason reason)
		{
			connectting = false;
			Bean<EnterMan>.Instance.ShowAnnouncement = false;

			// The SyncLayer session is logged out unless it is already closed, then the formatted
			// reject reason is shown.
			if(Bean<SyncLayer>.Instance.GetState() != SyncLayer.State.Type.Closed)
			{
				Bean<SyncLayer>.Instance.UserLogout();
			}

			Singleton<NetworkMessageBoxMan>.Instance.Show(
				NetworkMessageBoxMan.Level.ShowInfo, 
				ErrorMan.FormatLoginRejectReasion(reason),
				Locale.L("boot.confirm"));
		}

		private void OnServerSeleceted()
		{
			ConfServerMultipleLanguage server = Bean<ServerMan>.Instance.GetSelectedServer();
			// The server list window may finish without a selection; a null server leaves the
			// display unchanged.
			if (server != null)
            {
                SetServerStatus(server);
			}
		}

		void PlayMovieAndSound()
        {
            effect.SetActiveEx(true);
			// The login video and the story video alternate: when one reports PlayFinishedAll, the
			// other starts. At StartPlay the volume is 1 when music is enabled and 0 otherwise.
			movie.LoadAndPlay(AppConfig.path.GetVideoFile("Login"), result =>
			                  {
                                  if (result == MediaPlayerResult.PlayFinishedAll) {
									  PlayStory();
								  }
                                  if (MediaPlayerResult.StartPlay == result)
                                  {
                                      movie.SetVolume(Bean<SettingsMan>.Instance.MusicEnabled ? 1.0f : 0.0f);
                                  }
			                  });
			// Looping is turned off after each load so that the finish result, which drives the
			// alternation, is reported.
			movie.SetLoop(false); 
		}

		void PlayStory()
		{
            // The effect object is hidden during the story video and shown again when the login
            // video restarts.
            effect.SetActiveEx(false);
            movie.LoadAndPlay(AppConfig.path.GetVideoFile("short_role_create/Invasion"), result => {
                if (result == MediaPlayerResult.PlayFinishedAll) {
                    PlayMovieAndSound();
                }
                if (MediaPlayerResult.StartPlay == result)
                {
                    movie.SetVolume(Bean<SettingsMan>.Instance.MusicEnabled ? 1.0f : 0.0f);
                }
            });
            movie.SetLoop(false);
        }

		void OnBtnAnnouncementClick()
        {
            if (false == AppConfig.functionswitchconst.enable_announcement)
                return;
            
            // Loaded announcement data from AppConfig takes priority; otherwise the data held by
            // AnnouncementMan's run is used.
            ConfAnnouncementData announcementData = null;
            if (AppConfig.announcementData != null && AppConfig.announcementData.IsAnnouncementLoad())
            {
                announcementData = AppConfig.announcementData;
            }
            else
            {
                announcementData = Bean<AnnouncementMan>.Instance.AnncouncementRun.announcementData;
            }

            if (announcementData != null && announcementData.IsAnnouncementLoad())
            {
                Bean<UIMan>.Instance.NavigateShow(new GUILoginAnnouncement.Cmd());
            }

			// A fresh download is requested whether or not the window opened; when it lands,
			// OnSuccess refreshes an open announcement window.
			RefreshAnnouncement();
		}

		void OnBtnSelectLanguageClick()
        {
			Bean<UIMan>.Instance.NavigateShow(new GUILanguageSelector.CmdLanguageSelector(CmdID.CmdLanguageSelect));
		}

		void OnClickBtnChangeAccount()
		{
			//base switch between oasis and other account system
			if (Bean<SDKMan>.Instance.IsOasis())
				Bean<SDKMan>.Instance.ShowPersonalCenter();
			else
				Bean<SDKMan>.Instance.Logout();
		}

        void OnClickBtnContactCustomerServices()
        {
            // Nothing happens when no URL is configured.
            if (!String.IsNullOrEmpty(AppConfig.functionswitchconst.contact_customer_services_url))
                Singleton<VirtualUIMan>.Instance.OpenUrl(AppConfig.functionswitchconst.contact_customer_services_url);
        }

		private void StartDownloadServerListData()
        {
            // Both guards return silently: extra downloads not allowed, or a list or single-server
            // download already in flight.
            if (!Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload)
                return;
            
			if (isRefreshingServerList)
				return;

			isRefreshingServerList = true;

			StartDownload(kServerList, "", AppConfig.update_url.GetServerListUrls(Bean<SDKMan>.Instance.ChannelName));
		}

		private void StartDownloadSingleServerData()
        {
            if (!Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload)
                return;
            
			if (isRefreshingServerList)
				return;

			isRefreshingServerList = true;

			// Asks only for the currently selected server's entry, by its serverid, on the SDK
			// channel's hosts.
			StartDownload(kSingleServer, "", AppConfig.update_url.GetSingleServerUrls(Bean<SDKMan>.Instance.ChannelName, Bean<ServerMan>.Instance.GetSelectedServer().serverid));
		}

		private void RefreshAnnouncement()
        {
            // Requires announcements to be enabled, extra downloads allowed and no announcement
            // download already running.
            if (false == AppConfig.functionswitchconst.enable_announcement)
                return;
            
            if (!Bean<SettingsMan>.Instance.dataSaveGlobal.guienter_allowextradownload)
                return;
            
			if (isRefreshingAnnouncement)
				return;

			isRefreshingAnnouncement = true;

			StartDownload(kAnnouncement, "", AppConfig.update_url.GetAnnouncementHosts(Bean<SDKMan>.Instance.SdkInfo.channel, Bean<SDKMan>.Instance.SdkInfo.os, Singleton<AutoUpdateMan>.Instance.UpdateMode));
		}

		void OnRefreshServerListSuccess(string filename, byte[] filecontent)
		{
			// When EnterMan rejects the content, the flag is cleared here; when it accepts,
			// RefreshServerlist clears it and then any serverListRefreshFinish callback is
			// invoked.
			if (!Bean<EnterMan>.Instance.OnSuccess(filename, filecontent)){
				isRefreshingServerList = false;
			}
			else
			{
				RefreshServerlist();

				if(Bean<EnterMan>.Instance.serverListRefreshFinish != null) Bean<EnterMan>.Instance.serverListRefreshFinish.Invoke();
			}
		}

		void OnRefreshSingleServerSuccess(string filename, byte[] filecontent)
		{
			// Same flow as the full list, but EnterMan parses the content as data for one server.
			if(!Bean<EnterMan>.Instance.OnSuccessSingleServerData(filename, filecontent)){
				isRefreshingServerList = false;
			}
			else
			{
				RefreshServerlist();
				
				if(Bean<EnterMan>.Instance.serverListRefreshFinish != null) Bean<EnterMan>.Instance.serverListRefreshFinish.Invoke();
			}
		}

		private void RefreshServerlist(){
			// Reloads the saved logged-in servers, then looks up the current selection's serverid
			// in each group of EnterMan's server list and adopts the fresh entry so its name and
			// status are current. Example: selected id 12 found in the second group means that
			// group's object becomes the selection; if no group holds id 12, EnterMan's default
			// server is used.
			InitLocalLastServetList();
			
			ConfServerMultipleLanguage server = Bean<ServerMan>.Instance.GetSelectedServer();
			bool isFound = false;
			for(int i = 0; i < Bean<EnterMan>.Instance.serverListData.Count; i++){
				System.Collections.Generic.List<ConfServerMultipleLanguage> serverListData = Bean<EnterMan>.Instance.serverListData[i];
				ConfServerMultipleLanguage currentServer = serverListData.Find(s => s.serverid == server.serverid);
				if(currentServer != null){
					server = currentServer;
					isFound = true;
					break;
				}
			}
			
			if(!isFound) server = Bean<EnterMan>.Instance.GetDefaultServer();
			
			SetServerStatus(server);
			Bean<ServerMan>.Instance.SelectServer(server);
			
			LogMan.Log("Refresh serverlist success!");
			// The flag is cleared only after the new selection is stored, so a timer cannot start
			// another list download partway through.
			isRefreshingServerList = false;
		}

		void OnRefreshServerListFailed(string filename, string errorinfo)
		{
			isRefreshingServerList = false;
		}

		void OnRefreshAnnouncementFailed(string filename, string errorinfo)
		{
			isRefreshingAnnouncement = false;
		}

		void OnRefreshSingleServerFailed(string filename, string errorinfo)
		{
			isRefreshingServerList = false;

			// A 404 for the single-server file is treated as the selected server no longer
			// existing: it is deleted from EnterMan, and RefreshServerList then falls back to the
			// default server.
			if(errorinfo.Contains("404")){
				Bean<EnterMan>.Instance.DeleteServer(Bean<ServerMan>.Instance.GetSelectedServer());
				RefreshServerList();
			}
		}

		void OnMaintenanceDialogFinish(UINodeEvent evt)
		{
			// Confirming the maintenance dialog re-downloads the server list so a server back from
			// maintenance can change its status.
			StartDownloadServerListData();
		}

        void StartDownloadUpdateVersionFile()
		{
            // The UI stays locked until OnSuccess or OnFail handles the update file.
            if (uilock != null) uilock.Lock();

            // path要确保不是中文路径
            string path = StringExtension.ToRandStr(Singleton<AutoUpdateMan>.Instance.GetUpdateAppFile());
            // The update app file name is the download key, and unlike other downloads the second
            // argument carries a randomized path string.
            StartDownload(Singleton<AutoUpdateMan>.Instance.GetUpdateAppFile(), path, AppConfig.update_url.GetTextDownloadHosts(Singleton<AutoUpdateMan>.Instance.UpdateMode));
        }

		void OnSuccess(FileMeta file, byte[] content)
		{
			string filename = file.filename;
			// The file name checks are separate ifs, so each result is tested against every kind
			// independently.
			if(kServerList == filename)
            {
				OnRefreshServerListSuccess(filename, content);
			}

            if (Singleton<AutoUpdateMan>.Instance.IsUpdateAppFile(filename))
            {
                if (uilock != null) uilock.Unlock();

                OnVersionFileSuccess(filename, content);
            }

			if(kAnnouncement == filename)
            {
                var hosts = AppConfig.update_url.GetAnnouncementHosts(Bean<SDKMan>.Instance.SdkInfo.channel, Bean<SDKMan>.Instance.SdkInfo.os, Singleton<AutoUpdateMan>.Instance.UpdateMode);
                // The content is handed to AnnouncementMan with the first announcement host; only
                // when it is accepted is an open announcement window refreshed.
                if (Bean<AnnouncementMan>.Instance.OnRecvAnnouncement(content, hosts[0]))
                {
                    LogMan.Log("refresh the login announcement correct");

                    if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdLoginAnnouncement))
                    {
                        GUILoginAnnouncement loginAnnouncement = Bean<UIMan>.Instance.GetWindow<GUILoginAnnouncement>(WindowID.WinLoginAnnouncement);
                        if (null != loginAnnouncement) loginAnnouncement.RefreshAnnouncement();
                    }
                }

				// The flag is cleared whether or not the announcement was accepted.
				isRefreshingAnnouncement = false;
			}

			if(kSingleServer == filename)
            {
				OnRefreshSingleServerSuccess(filename, content);
			}
		}

		void OnFail(FileMeta file, string errorinfo)
		{
			string filename = file.filename;

			if (kServerList == filename)
            {
				OnRefreshServerListFailed(filename, errorinfo);
			}

			if(kSingleServer == filename)
            {
				OnRefreshSingleServerFailed(filename, errorinfo);
			}

			if(kAnnouncement == filename)
            {
				OnRefreshAnnouncementFailed(filename, errorinfo);
			}

			// Failures unlock the UI just as successes do, so a failed version check does not
			// leave the screen locked.
			if(Singleton<AutoUpdateMan>.Instance.IsUpdateAppFile(filename))
            {
                if (uilock != null) uilock.Unlock();

				OnVersionFileFail(filename, errorinfo);
			}
		}

        void OnVersionFileSuccess(string filename, byte[] content)
        {
			AutoUpdateMan.UpAppFileParseResult result;
            // Malformed content ends in a dialog that quits the game.
            if (!AutoUpdateMan.CheckAutoUpadte(content, out result))
            {
                QuitGame(Locale.L("boot.update.malformed.app.txt"));
                return;
            }

            // The remote version is recorded before any branch, so it is set even when an update
            // follows.
            PlatformInfo.remoteClientVersion = result.remoteVersion;

            if (result.NeedUpdateApp())
            {
				// App update takes priority over resource update; the callback quits with a
				// message used when no download URL is available.
				AutoUpdateMan.DownloadApp(result.appDownloadUrl, result.remoteVersion, () => QuitGame(Locale.L("boot.update.app.nourl")));
            }
            else if (result.NeedUpdateRes())
            {
                ShowAutoUpdateDialog();
            }
            else if (result.Redirected() && !Unique.ExtendedString.IsNullOrEmpty(result.redirectFolder))
            {
                // A redirect stores the folder and downloads the version file again, repeating
                // until a result without a redirect reaches the login.
                Singleton<AutoUpdateMan>.Instance.upTxtFolder = result.redirectFolder;
                StartDownloadUpdateVersionFile();
            }
            else DoLogin();
        }

		void OnVersionFileFail(string filename, string errorinfo)
		{
			LogMan.Warning("GUIEnter: Download versionfile failed {0}", errorinfo);
            // The login is not attempted after a failed version download; the dialog only informs,
            // and the user must press login again.
            VersionFileDownloadFailed();
		}

        void ShowAutoUpdateDialog()
        {
			string message = Locale.L("ui.enter.autoupdate");
			string confirm = Locale.L("ui.enter.confirm");

			UINodeEventListener onDialogFinish = new UINodeEventListener();
			onDialogFinish.onNodeFinish = (UINodeEvent evt) => {
				// Confirming restarts the auto update process through AutoUpdateMan.
				Singleton<AutoUpdateMan>.Instance.StartReAutoUpdate();
			};

            DialogCreator.ShowYesMessageOverLockUI(message, confirm, onDialogFinish);
        }

        void VersionFileDownloadFailed()
        {
			string message = Locale.L("ui.enter.fail.versionfile");
			string confirm = Locale.L("ui.enter.confirm");

			DialogCreator.ShowYesMessageOverLockUI(message, confirm);
        }

		private void StartDownload(string filename, string url, string[] hosts = null)
		{
			// Every download is routed through EnterMan's shared downloader, and its results
			// return only while this window is subscribed to EnterMan's events.
			Bean<EnterMan>.Instance.downloader.Download(filename, url, hosts);
		}

		void OnClickBugReport()
		{
			// With IsOasis the SDK's customer service opens; otherwise the in-game bug report
			// window is shown.
			if (Bean<SDKMan>.Instance.IsOasis())
			{
				Bean<SDKMan>.Instance.ShowCustomerService();
			}
			else
			{
				CmdUniversal cmd = new CmdUniversal(CmdID.CmdBugReport);
				Bean<UIMan>.Instance.NavigateShow(cmd);
			}
		}

		void QuitGame(string reason)
		{
			string message =  reason;
			UINodeEventListener onDialogFinish = new UINodeEventListener();
			// Confirming the dialog quits the application, so these errors end the session.
			onDialogFinish.onNodeFinish = (UINodeEvent evt) => {
				Application.Quit();
			};
            
            DialogCreator.ShowYesMessage(message, null, onDialogFinish);
		}

		void SetServerStatus(ConfServerMultipleLanguage server)
		{
			// The server number is shown through a localized format built from server.index, not
			// from serverid.
			serverID.SetTextEx(Locale.L("ui.serverlist.server",server.index));
			serverName.SetTextEx(server.Name);
			hot.SetActiveEx(server.status == EnterMan.ServerHotState);
			open.SetActiveEx(server.status == EnterMan.ServerOpenState);
			close.SetActiveEx(server.status == EnterMan.ServerCloseState);
			fresh.SetActiveEx(server.status == EnterMan.ServerFreshState);
		}
	}
}
