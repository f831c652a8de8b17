// Stand-in for the UniWebView web view plugin: a web view with no page engine. It draws nothing
// and runs no script; it keeps its address and history, reports each load when it is done (a
// local file loads when it exists, an http(s) page is requested and loads on a success answer;
// the answer is reported in the first frame after it comes), and hands a "uniwebview://" address
// to OnReceivedMessage as a message, the way a page talks to the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event LoadCompleteDelegate OnLoadComplete;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public bool autoShowWhenLoadComplete;
	public bool backButtonEnable = true;

	readonly List<string> history = new List<string>();
	int current = -1;

	static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
	// The http load in flight (its error, null on success); a newer load takes its place.
	Task<string> request;

	public string currentUrl
	{
		get { return current < 0 ? null : history[current]; }
	}

	public Vector2 GetScreenSize()
	{
		return new Vector2(Screen.width, Screen.height);
	}

	public void Load()
	{
		Load(url);
	}

	public void Load(string aUrl)
	{
		if (aUrl != null && aUrl.StartsWith("uniwebview://", StringComparison.Ordinal))
		{
			if (OnReceivedMessage != null)
				OnReceivedMessage(this, new UniWebViewMessage(aUrl));
			return;
		}
		history.RemoveRange(current + 1, history.Count - current - 1);
		history.Add(aUrl);
		current = history.Count - 1;
		Loaded();
	}

	void Loaded()
	{
		string page = currentUrl;
		string error = null;
		request = null;
		if (string.IsNullOrEmpty(page))
			error = "no address";
		else if (page.StartsWith("file://", StringComparison.Ordinal) && !File.Exists(new Uri(page).LocalPath))
			error = "file not found: " + page;
		else if (page.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || page.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
		{
			request = Request(page);
			return;
		}
		Report(error);
	}

	static async Task<string> Request(string page)
	{
		try
		{
			using (HttpResponseMessage answer = await http.GetAsync(page))
				return answer.IsSuccessStatusCode ? null : string.Format("{0} {1}: {2}", (int)answer.StatusCode, answer.ReasonPhrase, page);
		}
		catch (HttpRequestException e)
		{
			return e.Message + ": " + page;
		}
		catch (TaskCanceledException)
		{
			return "timed out: " + page;
		}
	}

	void Update()
	{
		if (request == null || !request.IsCompleted)
			return;
		string error = request.Result;
		request = null;
		Report(error);
	}

	void Report(string error)
	{
		if (error == null && autoShowWhenLoadComplete)
			Show();
		if (OnLoadComplete != null)
			OnLoadComplete(this, error == null, error);
	}

	public void Reload()
	{
		if (current >= 0)
			Loaded();
	}

	public bool CanGoBack()
	{
		return current > 0;
	}

	public bool CanGoForward()
	{
		return current < history.Count - 1;
	}

	public void GoBack()
	{
		if (!CanGoBack())
			return;
		current--;
		Loaded();
	}

	public void GoForward()
	{
		if (!CanGoForward())
			return;
		current++;
		Loaded();
	}

	// Nothing is drawn, so showing and hiding change nothing that can be seen.
	public void Show() {}
	public void Hide() {}

	// There is no page engine to run the script, so no result comes back.
	public void EvaluatingJavaScript(string javaScript) {}

	// Nothing is cached.
	public void CleanCache() {}
}

public struct UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

// A message from a page: "uniwebview://path?key=value&...".
public struct UniWebViewMessage
{
	public string rawMessage;
	public string path;
	public Dictionary<string, string> args;

	public UniWebViewMessage(string rawMessage)
	{
		this.rawMessage = rawMessage;
		args = new Dictionary<string, string>();
		string rest = rawMessage.Substring(rawMessage.IndexOf("://", StringComparison.Ordinal) + 3);
		int query = rest.IndexOf('?');
		path = Uri.UnescapeDataString(query < 0 ? rest : rest.Substring(0, query));
		if (query < 0)
			return;
		foreach (string pair in rest.Substring(query + 1).Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0)
				args[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
		}
	}
}
