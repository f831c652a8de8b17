/*
 * Wraps a UniWebView component for in-game pages. OnInit finds or adds the component and
 * subscribes to its close, load, JavaScript and message events. Start calls ResetInsets, which
 * turns a UIRect's screen area into insets; these are scaled to native pixels except on Android,
 * where a fixed top inset of 90 is used. ShowAndNavigateTo makes the view visible and loads a URL.
 * A "gotoview" message from the page starts path finding and a "finish" message hides the web
 * navigator UI.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIWebBrowser : GUIView
    {
		/// <summary>
		/// Kept out of Unity serialization, so it is assigned only from code.
		/// </summary>
		[System.NonSerialized]
		public System.Action OnGotoOtherView;
		public FFAction<bool, string> OnPageLoadComplete;
		public FFAction PageCloseAction;
        public UIRect rect;
		private UniWebView webView;
		
		bool started = false;

			public void SetBorder(Vector4 border)
		{
			if (webView)
			{
				LogMan.Log("set the webbrowser border is " +border + "the screen size is"+webView.GetScreenSize());
				// The order is top, left, bottom, right, as ResetInsets builds it; the int casts
				// truncate, so 90.7 becomes 90.
				webView.insets = new UniWebViewEdgeInsets((int)border[0],(int)border[1],(int)border[2],(int)border[3]);
			}
		}

		public void SetBorderInPixel( Vector4 border)
		{
			if (webView == null) return;

			// iOS上默认接口是缩放后的，和ugui绘制的ui可能会有偏差，这里需要进行修正
			if (PlatformInfo.Platform == Platform.Android)
			{
				// android上的缩放经过测试，将吐丝的webview高度设置为剧情通关webview高度时，会出现黑边，实际的缩放值大于预期，原因尚不明确
				border[0] = 90;
				border[1] = 0;
				border[2] = 0;
				border[3] = 0;
			}
			else
			{
				float xNativeOverXUnityScale = 1f;
				float yNativeOverYUnityScale = 1f;
				Vector2 screenSize = webView.GetScreenSize();
				Vector2 unityScreenSize = new Vector2(Screen.width, Screen.height);
				// Each ratio is native size over Unity size. Example: native 1334x750 against
				// Unity 2668x1500 gives 0.5, so a top border of 100 becomes 50. Top and bottom use
				// the y ratio; left and right use the x ratio.
				xNativeOverXUnityScale = screenSize.x / unityScreenSize.x;
				yNativeOverYUnityScale = screenSize.y / unityScreenSize.y;
				border[0] *= yNativeOverYUnityScale;
				border[1] *= xNativeOverXUnityScale;
				border[2] *= yNativeOverYUnityScale;
				border[3] *= xNativeOverXUnityScale;
			}
			
			SetBorder(border);
		}

		public void LoadUrl(string url)
		{
			if (webView)
			{
				webView.url = url;
				webView.Load();
			}
		}
		
        public virtual void OnInit()
        {
            if (webView == null)
			{
                webView = GetComponent<UniWebView>();
				// The component is added when none exists; the outer null check keeps the event
				// handlers from being subscribed twice.
				if (webView == null) webView = CacheGameObject.AddComponent<UniWebView>();
				if (webView != null)
				{
					webView.OnWebViewShouldClose += WebViewOnOnWebViewShouldClose;
					webView.OnLoadComplete += OnPageLoaded;
					webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
					webView.OnReceivedMessage += OnReceivedMessage;
				}
			}
		}



		bool WebViewOnOnWebViewShouldClose(UniWebView webView)
		{
			if (PageCloseAction != null)
			{
				PageCloseAction.Invoke();
			}
			webView.Hide();

			// The view is hidden and false is returned to UniWebView after PageCloseAction runs.
			return false;
		}

        void Start()
        {
			ResetInsets();
        }

		public void ResetInsets()
		{
			if (rect)
			{
				var corners = rect.worldCorners;
				Camera camera = rect.anchorCamera;
				// corners[1] is top-left and corners[3] is bottom-right. Screen y grows upward, so
				// the top border is height minus y; for example, height 1080 with a top-left y of
				// 980 gives 100.
				Vector3 upLeft = camera.WorldToScreenPoint(corners[1]);
				Vector3 bottomRight = camera.WorldToScreenPoint(corners[3]);
				float topBorder = Screen.height - upLeft.y;
				float leftBorder = upLeft.x;
				float bottomBorder = bottomRight.y;
				float rightBorder = Screen.width - bottomRight.x;

				SetBorderInPixel(new Vector4(topBorder, leftBorder, bottomBorder, rightBorder));
			}
			else
			{
				// Without a rect, zero insets let the web view fill the screen.
				SetBorder(new Vector4(0, 0, 0, 0));
			}
		}
		
		public void SetWebViewVisible(bool visible)
		{
			if (webView)
			{
				if (visible)
				{
					webView.Show();
				}
				else
				{
					webView.Hide();
				}
			}
		}

        protected virtual void OnPageLoaded(UniWebView view, bool success, string errorMessage)
        {
			if (OnPageLoadComplete != null) OnPageLoadComplete(success, errorMessage);
            LogMan.Log("WebView Page Loaded " + success+ " "+errorMessage);
        }

		protected virtual void OnEvalJavaScriptFinished(UniWebView webView, string result)
		{
			LogMan.Log("WebView JavaScript Finished " + result);
		}

		protected virtual void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
		{
			// Expects args path_type, key and value. Any missing key or parse failure is caught
			// and logged, and OnGotoOtherView runs only after path finding has been requested.
			if (message.path == "gotoview")
			{
				try
				{
					PathFindType kType = (PathFindType) Enum.Parse(typeof (PathFindType),message.args["path_type"]);
					int key = int.Parse(message.args["key"]);
					int val = int.Parse(message.args["value"]);
					Bean<UIPathFindingMan>.Instance.TryPathFinding(new ConfPathFind()
					{
						path_type = kType,
						key = key,
						value = val
					}, false);
					if (OnGotoOtherView != null)
					{
						OnGotoOtherView();
					}
				}
				catch (Exception e)
				{
					LogMan.Crash("GUIWebBrower.OnReceivedMessage: {0}", e);
				}
				
			}
			else if (message.path == "finish")
			{
				Singleton<VirtualUIMan>.Instance.HideUIIfActived(CmdID.CmdWebNavigator);
			}
			LogMan.Log("WebView Receive Message " + message.rawMessage);
		}
		
		public void ShowAndNavigateTo(String url)
		{
			LogMan.Log("show the web browser url is :"+url);
			// OnInit returns early once a web view exists, so calling it here just makes sure the
			// view exists before the first load.
			OnInit();
			if (webView)
			{
				SetWebViewVisible(true);
				// Auto-show is turned off because visibility is already set by SetWebViewVisible
				// before loading.
				webView.autoShowWhenLoadComplete = false;
				webView.backButtonEnable = true;

				LoadUrl(url);
			}
		}

		public void GoForward()
		{
			if(webView)
			{
				webView.GoForward();
			}
		}

		public void GoBack()
		{
			if (webView)
			{
				webView.GoBack();
			}
		}

		public void Refresh()
		{
			if (webView)
			{
				webView.Reload();
			}
		}

		/// <summary>
		/// This and the other queries return false or an empty string when no web view has been
		/// created.
		/// </summary>
		public bool CanGoForward()
		{
			if (webView)
			{
				return webView.CanGoForward();
			}
			return false;
		}

		public bool CanGoBack()
		{
			if (webView)
			{
				return webView.CanGoBack();
			}
			return false;
		}

		public String GetCurrentUrl()
		{
			if (webView)
			{
				return webView.currentUrl;
			}
			return String.Empty;
		}

		public void ClearCache()
		{
			if (webView)
			{
				webView.CleanCache();
			}
		}
    }
}
