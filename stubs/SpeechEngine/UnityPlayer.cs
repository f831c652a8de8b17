// Stand-in for the phone voice engine of the game's Java activity, the methods the game's
// SpeechEngine calls on com.unity3d.player.UnityPlayer.currentActivity. There is no microphone: a
// listen fails as the engine reports an error; a voice file is uploaded to and downloaded from a
// folder under the directory InitArc names; nothing is played. Results go back as the engine sends
// them, as messages to the GameObject "SpeechEngineCallback".
using System;
using System.IO;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public class UnityPlayerActivity
	{
		string uploadFolder;

		public void InitArc(string userId, string arcDirectory)
		{
			uploadFolder = Path.Combine(arcDirectory, "uploaded");
		}

		public void StartListener(string filePath)
		{
			Send("OnSpeechError", "no microphone");
		}

		public void StopListener()
		{
		}

		public void StartPlay(string filePath)
		{
			// Nothing is played, so the playback ends at once.
			Send("PlatformCalledPlayAudioAutoStop", filePath);
		}

		public void StopPlay()
		{
		}

		public void UploadVoiceFile(string filepath)
		{
			if (uploadFolder == null || !File.Exists(filepath))
			{
				Send("OnAudioFileUploadFailure", filepath + "|" + (uploadFolder == null ? "not initialised" : "file not found"));
				return;
			}
			Directory.CreateDirectory(uploadFolder);
			string stored = Path.Combine(uploadFolder, Path.GetFileName(filepath));
			File.Copy(filepath, stored, true);
			Send("OnAudioFileUploadSuccess", new Uri(stored).AbsoluteUri + "|" + filepath);
		}

		public void DownloadVoiceFile(string url, string filepath)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsFile || !File.Exists(uri.LocalPath))
			{
				Send("OnAudioFileDownloadFailure", url + "|" + filepath + "|not_found|no voice file at this address");
				return;
			}
			string dir = Path.GetDirectoryName(filepath);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.Copy(uri.LocalPath, filepath, true);
			Send("OnAudioFileDownloadSuccess", url + "|" + filepath);
		}

		static void Send(string method, string value)
		{
			GameObject callback = GameObject.Find("SpeechEngineCallback");
			if (callback != null)
				callback.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
