/*
 * Base window that hosts a UniWebView on Android and iPhone. The first show runs Start, which
 * hides the window's widgets, gets or adds the web view and subscribes its callbacks. Every show
 * pauses the stage for a movie and loads the command's HTML file as a file URL; hide resumes the
 * stage and hides the view. Subclasses override the virtual callbacks and can drive a page element
 * with id 'player' through SetVideoSrc and SetVideoStop.
 */
using CALTAVIA.Fight;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
	public abstract class GUIWebView : CALTAVIA.Unity.GUIWindow 
	{
		public abstract class CmdWebView : CALTAVIA.Unity.CmdBase {
			public readonly string htmlFile;
			public readonly string param;

			public CmdWebView(CmdID id, string htmlFile, string param = null)
				: base(id)
			{
				this.htmlFile = htmlFile;
				this.param = param;
			}
		}

		/// <summary>
		/// Start can be called by Unity and again from OnShow; this flag makes the setup run once.
		/// </summary>
		private bool started = false;
		protected UniWebView webView;

		protected void Start() {
			if (started) {
				return;
			}

			started = true;

			// In the editor and on other platforms, webView stays null, so load and show calls do
			// nothing, though the stage is still paused.
			if (PlatformInfo.IsEditor) {
				return;
			}

			switch (PlatformInfo.Platform) {
			case Platform.Android:
			case Platform.iPhone:
				// iOS & Android
				break;
			default:
				return;
			}

			// close ui widget
			foreach (var widget in CacheGameObject.GetComponentsInChildren<UIWidget>()) {
				widget.SetActiveEx (false);
			}

			// CreateWebViewObject
			webView = GetComponent<UniWebView>();

			// An existing component is reused before a new one is added.
			if (webView == null)
				webView = CacheGameObject.AddComponent<UniWebView> ();

			if (webView != null) {
				webView.OnLoadComplete += OnPageLoaded;
				webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
				webView.OnReceivedMessage += OnReceivedMessage;
			}
		}
		protected override void OnShow(){
            base.OnShow();

			Start ();

            // Paired with the Resume in OnHide.
            Singleton<StagePausePolicy>.Instance.Pause(StagePausePolicy.Type.Stage, StagePausePolicy.Reason.Movie);

			if (webView != null) {
				var cmd = GetCmd<CmdWebView>();
				if (cmd != null) {
					// The param is joined to the URL after an "&" exactly as given.
					string url = ConvertUri(AppConfig.path.GetHtmlFile(cmd.htmlFile));
					if ( cmd.param != null )
						url = url + "&" + cmd.param;
					
					// The page stays hidden after loading until Show is called, for example
					// through SetWebViewVisible.
					webView.autoShowWhenLoadComplete = false;
					webView.backButtonEnable = true;
					webView.Load (url);
				}
			}
		}

		protected override void OnHide()
		{
			base.OnHide();
            Singleton<StagePausePolicy>.Instance.Resume(StagePausePolicy.Type.Stage, StagePausePolicy.Reason.Movie);

			if (webView != null) {
				webView.Hide ();
			}
		}

		protected void SetWebViewVisible(bool visible) {
			if (webView != null) {
				if (visible)
					webView.Show ();
				else
					webView.Hide ();
			}
		}

		protected virtual void OnPageLoaded(UniWebView view, bool success, string errorMessage) {
			LogMan.Log ("WebView Page Loaded " + success + " " + errorMessage);
		}

		protected virtual void OnEvalJavaScriptFinished(UniWebView webView, string result) {
			LogMan.Log ("WebView JavaScript Finished " + result);
		}

		protected virtual void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
			LogMan.Log ("WebView Receive Message " + message.rawMessage);

			// message = "finish" means user press the finish button
			if (message.path == "finish") {
				Finish();
			}
		}

		protected void SetVideoSrc(string file) {
			if (webView == null)
				return;

			// call javascript's function to set video src
			webView.EvaluatingJavaScript(
				"(function(){" +
				"var video = document.getElementById('player');" +
				"video.src=\"" + ConvertUri(AppConfig.path.GetVideoFile(file))+"\";" +
				"video.style.display=\"block\";" +
				"video.play();" +
				"})()");
		}

		protected void SetVideoStop(string file) {
			if (webView == null) {
				return;
			}
			// Sets the source again, shows the element, then pauses instead of playing.
			webView.EvaluatingJavaScript(
				"(function(){" +
				"var video = document.getElementById('player');" +
				"video.src=\"" + ConvertUri(AppConfig.path.GetVideoFile(file))+"\";" +
				"video.style.display=\"block\";" +
				"video.pause();" +
				"})()");
		}

		protected string ConvertUri(string path) {
			if (path.StartsWith("file:")) {
				return path;
			}
			return "file://" + path;
		}
	}
}
