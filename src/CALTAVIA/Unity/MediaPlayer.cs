using UnityEngine;

namespace CALTAVIA.Unity
{
/// <summary>
/// The movie component the windows hold. It hands each call to the player of the platform
/// (AndroidPlayer on Android, EditorPlayer elsewhere) and passes the frame, render and pause
/// events on to it.
/// </summary>
public class MediaPlayer : MonoBehaviour
{
	private AbstractPlayer player;

	/// <summary>
	/// Movies play only on an Android device, and not on a model in the media player black list.
	/// </summary>
	public static bool CanPlay()
	{
		if (Application.platform != RuntimePlatform.Android)
			return false;
		return InternalConfig.devicesettings == null || !InternalConfig.devicesettings.IsInMediaPlayerBlackList(PlatformInfo.deviceModel);
	}

	private AbstractPlayer Player
	{
		get
		{
			if (player == null)
				player = Application.platform == RuntimePlatform.Android ? (AbstractPlayer)new AndroidPlayer(this) : new EditorPlayer(this);
			return player;
		}
	}

	public bool IsPlaying { get { return Player.IsPlaying; } }

	public void LoadAndPlay(string path, AbstractPlayer.OnPlayerResult onResult) { Player.LoadAndPlay(path, onResult); }
	public void SetLoop(bool loop) { Player.SetLoop(loop); }
	public void Stop() { Player.Stop(); }
	public void Pause() { Player.Pause(); }
	public void Resume() { Player.Resume(); }
	public void SeekTo(int timeMS) { Player.SeekTo(timeMS); }
	public int GetCurrentPosition() { return Player.GetCurrentPosition(); }
	public void SetVolume(float volume) { Player.SetVolume(volume); }

	void Update()
	{
		if (player != null)
			player.Update();
	}

	void OnRenderObject()
	{
		if (player != null)
			player.OnRenderObject();
	}

	void OnApplicationPause(bool pause)
	{
		if (player != null)
			player.OnApplicationPause(pause);
	}

	void OnDestroy()
	{
		if (player != null)
			player.OnDestroy();
	}
}
}
