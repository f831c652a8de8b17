/*
 * Handles sharing to social platforms and captures the screen into a JPG at ShareImagePath for
 * sharing. OnInit creates the share SDK object and subscribes to config loading, share completion
 * and auto-share task completion. On the first config load, the channel's share config decides
 * whether sharing stays valid, and that flag gates Share, GetValidPlatforms and most of the share
 * windows opened through Lua. A successful share records the time in the local save, which
 * IsTodayShared compares with now, and raises OnShareCompleted. The capture coroutines run on
 * App's MonoBehaviour and report through OnScreenShotFinished and OnTakePhotoFinished.
 */
namespace CALTAVIA.Game
{
	using Unique;
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class ShareMan : Bean<ShareMan>
	{
		GameObject shareSDKroot;

		// anti cheat
		bool shareInvalid = false;
		/// <summary>
		/// These flags stop a second capture coroutine from starting while one of the same kind is
		/// running.
		/// </summary>
		bool startTakePhoto = false;

		bool startScreenShot = false;

		/// <summary>
		/// Incremented by ShareContent, so ids start at 1.
		/// </summary>
		int reqID = 0;

		public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

		// callback on authed
		public EventHandler authHandler;
		// callback on finish sharing
		public EventHandler shareHandler;
		public EventHandler showUserHandler;
		public EventHandler getFriendsHandler;
		public EventHandler followFriendHandler;

		public Action<bool> OnScreenShotFinished;
		public Action<bool> OnTakePhotoFinished;
		public Action<PlatformType> OnShareCompleted;

		public override void OnInit()
		{
			LogMan.DebugLog("init shareman");
			shareSDKroot = new GameObject("shareSDKroot");
			shareSDKroot.AddComponent<MBShareSDK>();
			shareHandler += OnShareComplete;
			Config.OnConfigLoadOrReload += OnConfigLoadOrReLoad;

			TaskMan.Instance.OnAutoShareTaskFinished += OnShareTaskFinished;
		}

		public bool IsClientValid(PlatformType platform)
		{
			// Only these three platforms pass; any other type shows the localized invalid-client
			// message and returns false, which makes Share return early.
			if (PlatformType.Facebook == platform
				|| PlatformType.Twitter == platform
				|| PlatformType.Line == platform)
				return true;

			UIUtils.ShowSystemErrorMessage(Locale.L("ui.share.client.invalid"));

			return false;
		}

		string shareImagePath = System.IO.Path.Combine(PlatformInfo.persistentDataPath, "share.jpg");
		public string ShareImagePath
		{
			get { return shareImagePath; }
		}

		public int ShareContent(PlatformType platform, ShareContent content)
		{
			// Returns the next request id, 1 on the first call, 2 on the second.
			reqID++;
			return reqID;
		}

		public bool IsShareValid
		{
			get
			{
				return !shareInvalid;
			}
		}

		public void ScreenShot()
		{
			if (!startScreenShot)
				App.Instance.StartCoroutine(DoScreenShot());
		}

		Texture2D photoTexture = null;
		public Texture2D Photo
		{
			get { return photoTexture; }
		}

		public void TakePhoto(bool save = false, bool rotate = false)
		{
			if (!startTakePhoto)
				App.Instance.StartCoroutine(DoTakePhoto(save, rotate));
		}

		public static CALTAVIA.Unity.CmdUniversal OpenShareWindow(bool ifleft, GameObject[] invisibleObjects = null, bool showClose = false)
		{
			// Returns null when sharing was marked invalid on config load, so callers must check
			// the result.
			if (!Bean<ShareMan>.Instance.IsShareValid)
			return null;

			VirtualLuaMan.Instance.CallStaticLuaFunc(
				"CALTAVIA.ShareMan",
				"ShowShareWindow",
				ShareTrigger.NewHero,
				ifleft,
				showClose,
				invisibleObjects);

			// The window itself is shown by the Lua side; the returned command only carries
			// CmdShareCommon.
			var cmd = new CALTAVIA.Unity.CmdUniversal(CmdID.CmdShareCommon);
			return cmd;
		}

		public static void OpenShareTroop()
		{
			VirtualLuaMan.Instance.CallStaticLuaFunc("CALTAVIA.ShareMan", "ShowShareWindow", ShareTrigger.Troop);
		}
		public static void OpenShareTask(int taskId)
		{
			if(Bean<ShareMan>.Instance.IsShareValid)
				VirtualLuaMan.Instance.CallStaticLuaFunc("CALTAVIA.ShareMan", "ShowShareWindow", ShareTrigger.Task, taskId);
		}

		public void Share(PlatformType type, string text, string imagePath = "", string shareLinkUrl = "")
		{
			LogMan.Log(String.Format("分享{0}", type));
			// Sharing needs a mobile platform, a supported client and a valid share config;
			// failing any of these returns silently, apart from the client error message.
			if (!PlatformInfo.IsMobile
				|| !IsClientValid(type)
				|| !IsShareValid)
				return;

			switch (type)
			{
				case PlatformType.Facebook:
				case PlatformType.Twitter:
				case PlatformType.Line:
					string platform = type.ToString();
					Bean<CALTAVIA.Unity.SDKMan>.Instance.Share(platform, text,
						ExtendedString.IsNullOrEmpty(imagePath) ? ShareImagePath : imagePath, shareLinkUrl);
					break;
				default:
					ShareContent content = new ShareContent();
					content.SetText(text);
					content.SetImagePath(ExtendedString.IsNullOrEmpty(imagePath) ? ShareImagePath : imagePath);
					content.SetShareType(ShareType.Photo);
					ShareContent(type, content);
					break;
			}
		}

		public bool IsTodayShared()
		{
			// Reads dataSaveLocal directly, so the local save must already be loaded.
			return Bean<TimeMan>.Instance.IsInSameDay(
				Bean<TimeMan>.Instance.Now, Bean<SettingsMan>.Instance.dataSaveLocal.lastShareTime);
		}

		public void ExplicitCompleteShare(PlatformType type)
		{
			LogMan.Log("explicitcompleteshare {0}", type);
			// The time is saved only when a local save exists, but OnShareCompleted is raised
			// either way.
			if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
			{
				Bean<SettingsMan>.Instance.dataSaveLocal.lastShareTime = Bean<TimeMan>.Instance.Now;
				Bean<SettingsMan>.Instance.SaveLocal();
			}

			if (OnShareCompleted != null)
				OnShareCompleted(type);
		}

		public List<PlatformType> GetValidPlatforms()
		{
			List<PlatformType> res = new List<PlatformType>();
			if (shareInvalid)
				return res;
			int currentChannel = Bean<CALTAVIA.Unity.SDKMan>.Instance.SdkInfo.channel;
			// The config lookup is not null-checked here. It relies on OnConfigLoadOrReLoad having
			// set shareInvalid when no config exists for the channel. A missing platform section
			// adds no platform.
			ConfSharePlatformKey curConf = Config.Get<ConfSharePlatformKey>(currentChannel, false);

			// The list follows this fixed order. Facebook needs only its flag, while the others
			// also need a non-null section, so a config with facebookValid and a valid twitter
			// section yields {Facebook, Twitter}.
			if (curConf.facebookValid)
				res.Add(PlatformType.Facebook);
			if (curConf.weibo != null && curConf.weibo.isValid)
				res.Add(PlatformType.SinaWeibo);
			if (curConf.wechat != null && curConf.wechat.isValid)
				res.Add(PlatformType.WeChatMoments);
			if (curConf.twitter != null && curConf.twitter.isValid)
				res.Add(PlatformType.Twitter);
			if (curConf.line != null && curConf.line.isValid)
				res.Add(PlatformType.Line);
			return res;
		}

		public void OnShareComplete(int reqID, ResponseState state, PlatformType type, Hashtable data)
		{
			LogMan.Log("ShareComplete {0} state {1}", type, state);
			// Any state other than Success leaves the last share time unchanged and raises no
			// event.
			if (ResponseState.Success != state)
				return;
			if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
			{
				Bean<SettingsMan>.Instance.dataSaveLocal.lastShareTime = Bean<TimeMan>.Instance.Now;
				Bean<SettingsMan>.Instance.SaveLocal();
			}

			if(OnShareCompleted != null)
				OnShareCompleted(type);
		}

#region private
		/// <summary>
		/// Hashtable.Add throws on duplicate keys, so the table must be fresh; values come straight
		/// from the Android fields of the config section.
		/// </summary>
		static void FillInHashTableWithWechat(Hashtable table, Wechat wechat)
		{
			// https://github.com/mob-ios/WeChatSDK/blob/master/WeChatSDK/WeChatAPI%20Doc/cn/SSDK_%E5%BE%AE%E4%BF%A1%E6%8E%A5%E5%85%A5%E6%8C%87%E5%8D%97_For_Android.md
			table.Add("SortId", "5");
			//enable为true时，才会在九宫格和平台列表显示

			table.Add("Enable", "true");

			// bypass的值为"true"时，绕过微信的分享菜单，直接分享到微信好友
			// 会跳到微信好友分享，与 WechatMoments 相对

			table.Add("AppId", wechat.appIdAndroid);
			table.Add("AppSecret", wechat.appSecretAndroid);
			table.Add("BypassApproval", wechat.bypassApproval);
		}

		static void FillInHashTableWithSinaWeibo(Hashtable table, Weibo weibo)
		{
			// http://wiki.open.weibo.com/wiki/Mobile/zh/SDK_%E6%8E%A5%E5%85%A5%E6%8C%87%E5%8D%97
			// 必须设置，新浪平台管理平台应用开发信息中填写的网页授权url https://api.weibo.com/oauth2/default.html
			//enable为true时，才会在九宫格和平台列表显示
			table.Add("SortId", "4");
			table.Add("Enable", "true");
			table.Add("RedirectUrl", weibo.redirectUrl);
			// ShareByAppClient为true，则客户端分享(如果有安装),否则web页面分享
			table.Add("AppKey", weibo.appKeyAndroid);
			table.Add("AppSecret", weibo.appSecretAndroid);
			table.Add("ShareByAppClient", weibo.shareByAppClient);
		}

		IEnumerator DoScreenShot()
		{
			startScreenShot = true;
			// The achievement popup is hidden and cleared before the capture so it is not in the
			// image.
			Bean<CALTAVIA.Unity.UIMan>.Instance.HideWindowTemporarily(CmdID.CmdAchievementGot, true);
			Bean<TaskMan>.Instance.ClearAchievementPart();

			// 等待 渲染进程 走到缓冲区尾
			// unity official, WaitForEndOfFrame must be used with Coroutine MonoBehaviour.StartCoroutine
			yield return new WaitForEndOfFrame();

			bool success = true;
			try
			{
				// 截图 新建一个 Texture2D 对象 来接截到的图
				Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
				// 将图片信息读入这个Texture2D中
				texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
				// 应用
				texture.Apply();
				// Encodes the full-screen RGB24 capture as JPG and overwrites the shared image
				// file each time.
				var data = texture.EncodeToJPG();
				// 创建文件存储图文
				System.IO.File.WriteAllBytes(shareImagePath, data);
				startScreenShot = false;
			}
			catch (Exception e)
			{
				// On failure the error is logged, and OnScreenShotFinished still fires, with
				// false.
				LogMan.Error("DoScreenShot exception occured {0}", e.Message);
				success = false;
			}
			if (OnScreenShotFinished != null)
				OnScreenShotFinished(success);
		}

		IEnumerator DoTakePhoto(bool save, bool rotate = false)
		{
			startTakePhoto = true;
			Bean<CALTAVIA.Unity.UIMan>.Instance.HideWindowTemporarily(CmdID.CmdAchievementGot, true);
			Bean<TaskMan>.Instance.ClearAchievementPart();

			// 等待 渲染进程 走到缓冲区尾
			// unity official, WaitForEndOfFrame must be used with Coroutine MonoBehaviour.StartCoroutine
			yield return new WaitForEndOfFrame();

			bool res = true;
			try
			{
				// The texture is kept in photoTexture for the Photo property whether or not it is
				// saved.
				photoTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
				// 将图片信息读入这个Texture2D中
				photoTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
				// 应用
				photoTexture.Apply();
				if (save)
				{
					byte[] data;
					if (rotate)
					{
						var height = photoTexture.height;
						var width = photoTexture.width;
						// Swaps width and height, so a 1920×1080 capture is written as a 1080×1920
						// image, with each column x becoming row width - x.
						var rotatedTexture = new Texture2D(height, width, TextureFormat.RGB24, false);
						for (int x = 0; x < width; x++)
						{
							for (int y = 0; y < height; y++)
							{
								rotatedTexture.SetPixel(y, width - x, photoTexture.GetPixel(x, y));
							}
						}
						data = rotatedTexture.EncodeToJPG();
					}
					else
					{
						data = photoTexture.EncodeToJPG();
					}
					// 创建文件存储图文
					System.IO.File.WriteAllBytes(shareImagePath, data);
				}
				startTakePhoto = false;
			}
			catch (Exception e)
			{
				// Errors from capture, encoding or the file write all end here and report false.
				res = false;
				LogMan.Error("DoTakePhoto exception occured {0}", e.Message);
			}
			if (OnTakePhotoFinished != null)
				OnTakePhotoFinished(res);
		}
#endregion
		void OnConfigLoadOrReLoad(bool firstload)
		{
			// Only the first load decides validity; later reloads leave shareInvalid as it was.
			if (firstload)
			{
				int currentChannel = Bean<CALTAVIA.Unity.SDKMan>.Instance.SdkInfo.channel;
				ConfSharePlatformKey curConf = Config.Get<ConfSharePlatformKey>(currentChannel, false);
				var platform = PlatformInfo.Platform;
				// Sharing is disabled in three cases: a mobile build whose package name is not
				// legal, a channel with no share config, or a config that turns off the current
				// platform, Android or iPhone. Other platforms skip that last flag check.
				if (!PlatformInfo.IsLegalPackageName
					&& PlatformInfo.IsMobile)
				{
					shareInvalid = true;
					return;
				}
				else if(null == curConf)
				{
					shareInvalid = true;
					return;
				}
				else
				{
					if(Platform.Android == platform && !curConf.androidValid)
					{
						shareInvalid = true;
						return;
					}
					else if(Platform.iPhone == platform && !curConf.iosValid)
					{
						shareInvalid = true;
						return;
					}
				}

				// Keeps sharing off if it was already marked invalid before this call.
				if (shareInvalid)
				{
					return;
				}

				Hashtable shareWeibo = new Hashtable();
				Hashtable shareDevInfo = new Hashtable();
				Hashtable shareWechat = new Hashtable();

				#region wechat
				if (curConf != null && curConf.wechat != null
					&& curConf.wechat.isValid == true)
				{
					// When the original bundle identifier contains this substring, the wechat
					// fields of the loaded config entry itself are overwritten, so later readers
					// of that entry see the replaced values.
					if (PlatformInfo.originalBundleIdentifier.Contains("nhdz"))
					{
						curConf.wechat.appIdAndroid = "WECHAT_APP_ID";
						curConf.wechat.appSecretAndroid = "WECHAT_APP_SECRET";
					}
					FillInHashTableWithWechat(shareWechat, curConf.wechat);
					// Each section's table is keyed by the numeric PlatformType, and a section is
					// added only when present and marked valid.
					shareDevInfo.Add((int)PlatformType.WeChatMoments, shareWechat);
				}
				#endregion

				#region weibo

				if (curConf != null && curConf.weibo != null
					&& curConf.weibo.isValid == true)
				{
					FillInHashTableWithSinaWeibo(shareWeibo, curConf.weibo);
					shareDevInfo.Add((int)PlatformType.SinaWeibo, shareWeibo);
				}
				#endregion
				#region twitter

				if(curConf != null && curConf.twitter != null
					&& curConf.twitter.isValid == true)
				{
					Hashtable shareTwitter = new Hashtable();
					shareTwitter.Add("RedirectUrl", curConf.twitter.redirectUrl);
					shareDevInfo.Add((int)PlatformType.Twitter, shareTwitter);
				}
				#endregion
				#region line
				if(curConf != null && curConf.line != null
					&& curConf.line.isValid == true)
				{
					Hashtable shareLine = new Hashtable();
					shareLine.Add("RedirectUrl", curConf.line.redirectUrl);
					shareDevInfo.Add((int)PlatformType.Line, shareLine);
				}
				#endregion

				if (shareDevInfo.Count == 0)
					return;
			}
		}

		/// <summary>
		/// Opens the share window for the configured task with the highest order. Ids without
		/// config are skipped, ties keep the earlier one, and only orders above 0 count. With
		/// orders 2 and 5 for ids 7 and 9, the taskid of id 9's config is used.
		/// </summary>
		void OnShareTaskFinished(System.Collections.Generic.List<int> taskIdsForShare)
		{
			int order = 0;
			ConfShareTask firstTask = null;
			for (int i = 0; i < taskIdsForShare.Count; i++)
			{
				var task = Config.Get<ConfShareTask>(taskIdsForShare[i], false);
				if (task != null
					&& task.order > order)
				{
					firstTask = task;
					order = task.order;
				}
			}
			if (firstTask != null)
				OpenShareTask(firstTask.taskid);
		}
    }
}
