using System.IO;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The voice message of the chat: SpeechMan's callback object sends a recorded file through the
	// first commit's SpeechEngine (AndroidCaller, the engine's Java bridge) and fetches it back.
	[Collection("Engine")]
	public class SpeechTests
	{
		[Fact]
		public void VoiceFile_IsUploaded_AndDownloadedBackByItsUrl()
		{
			EngineLoop.Reset();
			string dir = Path.Combine(Path.GetTempPath(), "speech-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			try
			{
				Bean<UserMan>.CreateInstance();
				Bean<SpeechMan>.CreateInstance().OnInit();   // as BeanMan.InitAllBeans runs it
				SpeechEngine.InitArc("1", dir);                // as SpeechMan does at the role's login
				var caller = GameObject.Find("SpeechEngineCallback").GetComponent<SpeechMonoCaller>();
				string recorded = Path.Combine(dir, "recorded.dat");
				File.WriteAllBytes(recorded, new byte[] { 1, 2, 3 });

				caller.UploadVoiceFile(recorded);
				Assert.True(caller.IsUploadComplete);
				Assert.NotNull(caller.UploadUrlRes);

				string saved = Path.Combine(dir, "in", "saved.dat");
				caller.DownloadVoiceFile(caller.UploadUrlRes, saved);
				Assert.True(caller.IsDownloadComplete);
				Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(saved));

				caller.DownloadVoiceFile(caller.UploadUrlRes + "-gone", saved);
				Assert.True(caller.IsDownloadFailed);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
