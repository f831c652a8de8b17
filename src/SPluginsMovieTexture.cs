// Stand-in for the movie-texture plugin (its Java proxy for Android, and the editor's movie
// texture wrapper). It sits in src/ because it implements the game's IJavaObject. There is no
// decoder: a movie texture has no frames, so a movie ends as soon as it is played.
using System;
using CALTAVIA.Unity;
using UnityEngine;

public class SPluginsMovieTextureJavaProxy
{
	static SPluginsMovieTextureJavaProxy instance;

	public static SPluginsMovieTextureJavaProxy Instance()
	{
		return instance ?? (instance = new SPluginsMovieTextureJavaProxy());
	}

	public IJavaObject javaObject { get; private set; }

	bool logEnabled;
	Action<LogType, string> log;

	public void EnableLog(bool enable)
	{
		logEnabled = enable;
	}

	public void RegisterDelegateLog(Action<LogType, string> logger)
	{
		log = logger;
	}

	// Makes the Java facade object of the given class; its replies come back through onResponse.
	public void Initialize(IJavaObject javaObject, string className, Action<string> onResponse)
	{
		javaObject.Initialize(className);
		this.javaObject = javaObject;
		if (logEnabled && log != null)
			log(LogType.Log, "Initialize " + className);
	}
}

// An IJavaObject over the engine's AndroidJavaObject.
public class SPluginsAndroidJavaObjectImpl : IJavaObject
{
	AndroidJavaObject javaObject;

	public void Initialize(string className_, params object[] args_)
	{
		javaObject = new AndroidJavaObject(className_, args_);
	}

	public ReturnType Call<ReturnType>(string methodName_, params object[] args_)
	{
		return javaObject.Call<ReturnType>(methodName_, args_);
	}

	public void Call(string methodName_, params object[] args_)
	{
		javaObject.Call(methodName_, args_);
	}

	public void CallStatic(string methodName_, params object[] args_)
	{
		javaObject.CallStatic(methodName_, args_);
	}

	public ReturnType CallStatic<ReturnType>(string methodName_, params object[] args_)
	{
		return javaObject.CallStatic<ReturnType>(methodName_, args_);
	}

	public void Dispose()
	{
		javaObject.Dispose();
	}
}

public class MovieTextureProxy
{
	Texture texture;

	public MovieTextureProxy(Renderer renderer, Texture texture)
	{
		this.texture = texture;
	}

	public bool IsReadyToPlay { get { return texture != null; } }
	public bool IsPlaying { get { return false; } }

	public void Play(AudioSource audioSource) {}
	public void Stop() {}
	public void Pause() {}
	public void Resume() {}
	public void SetLoop(bool loop) {}
	public int GetCurrentPosition() { return 0; }

	public void Destroy()
	{
		UnityEngine.Object.Destroy(texture);
		texture = null;
	}
}
