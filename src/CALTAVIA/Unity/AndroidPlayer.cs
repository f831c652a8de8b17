/*
 * Drives a Java movie-texture plugin on Android through a proxy singleton, using the native ID of
 * a Unity texture as the handle for every call. Load creates and binds a fresh texture, then asks
 * the plugin to load asynchronously. The plugin answers later with JSON through HandleResponse,
 * which sets READY or ERROR and reports to the stored callback. Playback starts from Play once
 * READY, or from Update when autoPlay is set, and completion arrives as another JSON message.
 */
using System;
using LitJson;
using UnityEngine;

namespace CALTAVIA.Unity
{
/// <summary>
/// Holds the method names passed to the plugin and the keys and codes read from its JSON replies;
/// HandleResponse casts the numeric fields straight to these enums.
/// </summary>
public class AndroidDefine
{
    public static class MethodName
    {
        public const string BIND_TEXTURE = "BindTexture";
        public const string LOAD_ASYNC = "LoadAsync";
        public const string LOAD_ASYNC_AT_ABSOLUTE_PATH = "LoadAsyncAtAbsolutePath";
        public const string PLAY = "Play";
        public const string STOP = "Stop";
        public const string PAUSE = "Pause";
        public const string RESUME = "Resume";
        public const string RENDER_OBJECT = "RenderObject";
        public const string UPDATE = "Update";
        public const string SEEK_TO = "SeekTo";
        public const string SET_VOLUME = "SetVolume";
        public const string SET_3DSOUND_VOLUME_MAG = "Set3DSoundVolumeMag";
        public const string SET_ENABLE_3DSOUND = "SetEnable3DSound";

        public const string SET_LOOPING = "SetLooping";

        public const string IS_PLAYING = "IsPlaying";
        public const string IS_PAUSED = "IsPaused";
        public const string IS_LOOPING = "IsLooping";
        public const string GET_DURATION = "GetDuration";
        public const string GET_CURRENT_POSITION = "GetCurrentPosition";

        public const string SET_SUBTITLE = "SetSubtitle";
    }

    public static class JsonKey
    {
        public const string METHOD_ID_TYPE = "MethodIDType";
        public const string NATIVE_TEXURE_ID = "NativeTextureID";

        public static class PlayCompleted
        {
            public const string COMPLETED_TYPE = "CompletedType";
        }

        public static class ResponseLoadAsync
        {
            public const string RESULT = "Result";
            public const string RESULT_DESC = "ResultDescription";
        }
    }

    public enum ResultType
    {
        SUCCESS = 0,
        FAILED_FILE_NOT_EXIST = 1,
        FAILED_UNAVAILABLE_MEDIA_FORMAT = 2,
        FAILED_EXCEPTION = 3,
    }
    public enum MethodIDType
    {
        AU_RESPONSE_LOAD_ASYNC = 0,
        AU_PLAY_COMPLETED = 1,
        NONE = 999
    }
    public const string JAVA_CLASS_NAME = "com.sunityplugins.movietexture.Facade";
}

public class AndroidPlayer : AbstractPlayer
{
    private int nativeTextureId;

    private Texture2D texture;

    /// <summary>
    /// Both helpers forward to the proxy's Java object. The generic one returns the plugin's reply
    /// converted to T and is used by IsPlaying and GetCurrentPosition.
    /// </summary>
    private void Call(string func, params object[] args)
    {
        SPluginsMovieTextureJavaProxy.Instance().javaObject.Call(func, args);
    }

    private T Call<T>(string func, params object[] args)
    {
        return SPluginsMovieTextureJavaProxy.Instance().javaObject.Call<T>(func, args);
    }

    public override bool IsPlaying
    {
        get
        {
            return Call<bool>(AndroidDefine.MethodName.IS_PLAYING, nativeTextureId);
        }
    }

    /// <summary>
    /// Sets up the proxy with the plugin class name and its logging turned off. The proxy's log is
    /// routed through LogWithType, and HandleResponse receives its JSON replies.
    /// </summary>
    private void Initialize()
    {
        IJavaObject javaObject = new SPluginsAndroidJavaObjectImpl();
        SPluginsMovieTextureJavaProxy.Instance().EnableLog(false);
        SPluginsMovieTextureJavaProxy.Instance().RegisterDelegateLog(LogWithType);
        SPluginsMovieTextureJavaProxy.Instance().Initialize(javaObject, AndroidDefine.JAVA_CLASS_NAME, new Action<string>(HandleResponse));
    }
	
	public AndroidPlayer(MediaPlayer mediaPlayer) : base(mediaPlayer)
	{
		Initialize();
	}

    /// <summary>
    /// autoPlay must be set after Load, because Load resets it to false. Since loading is
    /// asynchronous, the flag is in place before READY arrives, and Update then starts playback.
    /// </summary>
    public override void LoadAndPlay(string path, OnPlayerResult onResult)
    {
        Load(path, onResult);
        autoPlay = true;
    }

    public override void Load(string path, OnPlayerResult onResult)
    {
        Log("Load:" + path);
        this.onResult = onResult;
        autoPlay = false;
        // Each load resets the state to NOT_READY and replaces the texture, so playback waits for
        // the reply to this load.
        currentState = MediaPlayerState.NOT_READY;
        CreateTexture();
        bool relativeToStreamingAssets;
        path = ConvertPath(path, out relativeToStreamingAssets);
        if (!relativeToStreamingAssets)
            Call(AndroidDefine.MethodName.LOAD_ASYNC_AT_ABSOLUTE_PATH, nativeTextureId, path);
        else
            Call(AndroidDefine.MethodName.LOAD_ASYNC, nativeTextureId, path);
    }

	public override void Play(OnPlayerResult onResult)
    {
        SetRendererEnabled(true);
		this.onResult = onResult;
        // Before READY, this only shows the renderer and keeps the callback; the plugin is not
        // told to play. Playback then starts through Update only if autoPlay is set.
        if (currentState == MediaPlayerState.READY)
        {
            CallPlay();
        }
    }

    public override void Update()
    {
        // CallPlay sets PLAYING, so this fires once per load rather than on every frame.
        if (autoPlay && currentState == MediaPlayerState.READY)
        {
            SetRendererEnabled(true);
            CallPlay();
        }
    }

    public override void Stop()
    {
        SetRendererEnabled(false);
        Log("Stop");
        Call(AndroidDefine.MethodName.STOP, nativeTextureId);
        currentState = MediaPlayerState.STOPPED;
    }

    public override void Pause()
    {
        Log("Pause");
        Call(AndroidDefine.MethodName.PAUSE, nativeTextureId);
        currentState = MediaPlayerState.PAUSED;
    }

    public override void Resume()
    {
        Log("Resume");
        Call(AndroidDefine.MethodName.RESUME, nativeTextureId);
        currentState = MediaPlayerState.PLAYING;
    }

    public override void SetLoop(bool loop)
    {
        base.SetLoop(loop);
        Log("SetLoop:" + loop);
        Call(AndroidDefine.MethodName.SET_LOOPING, nativeTextureId, loop);
    }

    public override void OnRenderObject()
    {
        Call(AndroidDefine.MethodName.RENDER_OBJECT, nativeTextureId);
    }

    public override void SeekTo(int timeMS)
    {
        Log("SeekTo:" + timeMS);
        Call(AndroidDefine.MethodName.SEEK_TO, nativeTextureId, timeMS);
    }

    public override void SetVolume(float volume)
    {
        Log("SetVolume:" + volume);
        Call(AndroidDefine.MethodName.SET_VOLUME, nativeTextureId, volume);
    }

    public override int GetCurrentPosition()
    {
        return Call<int>(AndroidDefine.MethodName.GET_CURRENT_POSITION, nativeTextureId);
    }

    public override void OnDestroy()
	{
		DestroyTexture();
	}

    private void CreateTexture()
    {
        // Frees any previous texture before a new one replaces it.
        DestroyTexture();
        Log("CreateTexture");
        // A 0x0 ARGB32 texture without mipmaps is the render target. Its native ID becomes the
        // handle for every later plugin call and is bound right away.
        texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
        texture.name = "AndroidPlayer";

        if (mediaMaterial != null)
            mediaMaterial.mainTexture = texture;
        nativeTextureId = texture.GetNativeTextureID();
        BindTexture();
    }

    private void BindTexture()
    {
        Call(AndroidDefine.MethodName.BIND_TEXTURE, nativeTextureId);
    }

    private void DestroyTexture()
    {
        if (texture != null)
        {
            Log("DestroyTexture");
            UnityEngine.Object.Destroy(texture);
            texture = null;
        }
    }

    public override void HandleResponse(string jsonString_)
    {
        Log("HandleResponse:" + jsonString_);

        // Parse or lookup failures, such as a missing key, throw and are caught below, so a bad
        // message is only logged.
        try
        {
            JsonData jsonData = JsonMapper.ToObject(jsonString_);
            if (jsonData == null)
            {
                Log(string.Format("_HandleOnResponse JSON INVALID : {0}", jsonString_));
                return;
            }
            // Uses LitJson's explicit int conversion, then casts to the enum. An ID outside the
            // handled cases, such as NONE, matches no branch and is ignored.
            var methodType = (AndroidDefine.MethodIDType)(int)jsonData[AndroidDefine.JsonKey.METHOD_ID_TYPE];
            Log(string.Format("AndroidPlayer::_HandleOnResponse {0}", methodType));

            switch (methodType)
            {
                case AndroidDefine.MethodIDType.AU_RESPONSE_LOAD_ASYNC:
                    var loadResult = (AndroidDefine.ResultType)(int)jsonData[AndroidDefine.JsonKey.ResponseLoadAsync.RESULT];
                    // Any non-zero code, for example 1 for a missing file, sets ERROR and reports
                    // Error. Only SUCCESS reaches READY, which Play and Update wait for.
                    if (loadResult != AndroidDefine.ResultType.SUCCESS)
                    {
                        Log(string.Format("Load failed : {0}", loadResult));
                        currentState = MediaPlayerState.ERROR;
                        if (onResult != null)
                            onResult(MediaPlayerResult.Error);
                        break;
                    }
                    currentState = MediaPlayerState.READY;
                    if (onResult != null)
                        onResult(MediaPlayerResult.LoadSuccess);
                    break;
                case AndroidDefine.MethodIDType.AU_PLAY_COMPLETED:
                    // The callback runs before the state update. With looping on, the state stays
                    // PLAYING; otherwise it becomes END.
                    if (onResult != null)
                        onResult(MediaPlayerResult.PlayFinishedAll);
                    currentState = loop ? MediaPlayerState.PLAYING : MediaPlayerState.END;
                    break;
            }
        }
        catch (Exception e)
        {
            Log("_HandleOnResponse : " + e);
        }
    }

	private void CallPlay()
    {
        Log("Play");
		
        // StartPlay is reported before the plugin call, and the state becomes PLAYING after it.
        if (onResult != null)
            onResult(MediaPlayerResult.StartPlay);
		
        Call(AndroidDefine.MethodName.PLAY, nativeTextureId);
        currentState = MediaPlayerState.PLAYING;
    }
	
    private void LogWithType(LogType logType, string log)
    {
        Log(log);
    }
	
}
}
