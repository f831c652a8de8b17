/*
 * Base for platform movie players bound to a MediaPlayer component. It caches the component's
 * Renderer and material, hides the renderer until playback starts, and holds the state, loop and
 * autoplay flags that subclasses drive. Playback methods here are empty virtuals that a subclass
 * fills in. OnApplicationPause is the shared control flow: it pauses when the app goes to the
 * background and, on return, resumes only a player it paused itself.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
public abstract class AbstractPlayer
{
	public delegate void OnPlayerResult(MediaPlayerResult result);

	protected MediaPlayer mediaPlayer;

	protected OnPlayerResult onResult;

	protected Renderer renderer;

	private MediaPlayerState _state;

	/// <summary>
	/// The setter logs and stores only when the state actually changes, so writing the same state
	/// again is silent.
	/// </summary>
	protected MediaPlayerState currentState
	{
		get
		{
			return _state;
		}
		set
		{
			if (_state != value)
			{
				LogMan.DebugLog("MoviePlayer state {0} > {1}", _state, value);
				_state = value;
			}
		}
	}

	public virtual bool IsPlaying
	{
		get
		{
			return false;
		}
	}

	protected bool loop = false;

	protected bool autoPlay = true;

	protected bool pausedByBackground = false;

	protected Material mediaMaterial = null;

	protected AbstractPlayer(MediaPlayer mediaPlayer)
	{
		this.mediaPlayer = mediaPlayer;
		renderer = mediaPlayer.GetComponent<Renderer>();
		if (renderer != null)
		{
			mediaMaterial = renderer.material;
			SetRendererEnabled(false);
		}
	}

	protected void SetRendererEnabled(bool enabled)
	{
		if (renderer != null)
			renderer.enabled = enabled;
	}

	protected string ConvertPath(string path, out bool relativeToStreamingAssets)
	{
		relativeToStreamingAssets = false;
		if (string.IsNullOrEmpty(path))
		{
			return path;
		}
		else if (path.StartsWith("file:", System.StringComparison.Ordinal))
		{
			return path;
		}
		else if (path.StartsWith("/", System.StringComparison.Ordinal) || path.StartsWith("\\", System.StringComparison.Ordinal))
		{
			return "file://" + path;
		}
		else
		{
			relativeToStreamingAssets = true;
			return path;
		}
	}

	public virtual void LoadAndPlay(string path, OnPlayerResult onResult)
	{
	}

	public virtual void Load(string path, OnPlayerResult onResult)
	{
	}

	public virtual void Play(OnPlayerResult onResult)
	{
	}

	public virtual void SetLoop(bool loop)
	{
		this.loop = loop;
	}


	public virtual void Stop()
	{
	}

	public virtual void Pause()
	{
	}

	public virtual void Resume()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnRenderObject()
	{
	}

	public virtual void SeekTo(int timeMS)
	{
	}

	public virtual int GetCurrentPosition()
	{
		return 0;
	}

	public virtual void SetVolume(float volume)
	{
	}

	public virtual void OnApplicationPause(bool bPause)
	{
		if (bPause)
		{
			// Records whether playback was running when the app went to the background, so the
			// resume branch restarts only a player that this method paused.
			pausedByBackground = currentState == MediaPlayerState.PLAYING || IsPlaying;
			if (pausedByBackground)
			{
				Pause();
			}
		}
		else
		{
			if (pausedByBackground)
			{
				pausedByBackground = false;
				Resume();
			}
		}
	}

	public virtual void OnDestroy()
	{
	}

	public virtual void HandleResponse(string response)
	{
	}

	protected void Log(string logMsg)
	{
		LogMan.DebugLog("MediaPlayer " + logMsg);
	}
}
}
