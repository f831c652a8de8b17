/*
 * Editor-side player that plays through a MovieTextureProxy and sets volume on the MediaPlayer's
 * AudioSource. It tracks progress in a state field. Loading ends in OnCreateTexture, which sets
 * READY or ERROR. Update polls each frame: it autoplays once READY, or reports the end once the
 * proxy stops playing.
 */
using System.Collections;
using UnityEngine;

namespace CALTAVIA.Unity
{
public class EditorPlayer : AbstractPlayer
{
    private MovieTextureProxy movieTexture;
    private readonly AudioSource audioSource;

    /// <summary>
    /// Stays false until a movie texture exists, so Update treats a missing texture as not playing.
    /// </summary>
    public override bool IsPlaying {
        get
        {
            return movieTexture != null && movieTexture.IsPlaying;
        }
    }

    public EditorPlayer(MediaPlayer mediaPlayer) : base(mediaPlayer)
    {
        audioSource = mediaPlayer.GetComponent<AudioSource>();
    }

    public override void LoadAndPlay(string path , OnPlayerResult onResult)
    {
        Load(path, onResult);
        autoPlay = true;
    }

    public override void Load(string path , OnPlayerResult onResult)
    {
        // LoadAndPlay sets this again after this call returns.
        autoPlay = false;

        bool relativeToStreamingAssets;
        path = ConvertPath(path, out relativeToStreamingAssets);

        this.onResult = onResult;

        DestroyMovieTexture();

        Log("Load:" + path);
        OnCreateTexture(null);
    }

    public override void Play(OnPlayerResult onResult)
    {
        SetRendererEnabled(true);
        this.onResult = onResult;
        Log("Play");
        DoPlay();
    }

    /// <summary>
    /// Shared by Play and Update. The state becomes PLAYING even without a texture, and StartPlay
    /// is reported after the proxy starts.
    /// </summary>
    private void DoPlay()
    {
        currentState = MediaPlayerState.PLAYING;
        if (movieTexture != null) movieTexture.Play(audioSource);
        if (onResult != null)
                onResult(MediaPlayerResult.StartPlay);
    }

    public override void Stop()
    {
        SetRendererEnabled(false);
        Log("Stop");
        if (movieTexture != null) movieTexture.Stop();
        currentState = MediaPlayerState.STOPPED;
    }

    public override void Pause()
    {
        Log("Pause");
        if (movieTexture != null) movieTexture.Pause();
        currentState = MediaPlayerState.PAUSED;
    }

    public override void Resume()
    {
        Log("Resume");
        if (movieTexture != null) movieTexture.Resume();
        currentState = MediaPlayerState.PLAYING;
    }

    public override void OnDestroy()
    {
        DestroyMovieTexture();
    }

    public override void SeekTo(int timeMS)
    {
        Log("SeekTo:" + timeMS);
    }

    public override void SetLoop(bool loop)
    {
        base.SetLoop(loop);
        Log("SetLoop:" + loop);
        if (movieTexture != null) movieTexture.SetLoop(loop);
    }

    public override void SetVolume(float volume)
    {
        Log("SetVolume:" + volume);
        if (audioSource != null)
        {
            audioSource.volume = volume;
        }
    }

    public override int GetCurrentPosition()
    {
        if (movieTexture != null) movieTexture.GetCurrentPosition();
        return 0;
    }

    public override void Update()
    {
        // movieTexture is read here without a null test. This only happens when the state is
        // READY, and OnCreateTexture sets READY in the same step that creates the texture.
        if (currentState == MediaPlayerState.READY && autoPlay && movieTexture.IsReadyToPlay)
        {
            DoPlay();
        }
        else if (currentState == MediaPlayerState.PLAYING && !IsPlaying)
        {
            // A PLAYING state while the proxy reports not playing counts as the end. END is set,
            // PlayFinishedAll is reported, and the texture is stopped and hidden.
            currentState = MediaPlayerState.END;
            if (onResult != null)
                onResult(MediaPlayerResult.PlayFinishedAll);

            if (movieTexture != null) movieTexture.Stop();
            SetRendererEnabled(false);
        }
    }

    private IEnumerator LoadMovieTexture(string path)
    {
        yield break;
    }

    /// <summary>
    /// A non-null texture gets a new proxy, becomes the material's main texture, and receives the
    /// stored loop flag before READY is reported. A null texture sets ERROR without calling the
    /// callback.
    /// </summary>
    private void OnCreateTexture(Texture tex)
    {

        if (tex != null)
        {
            movieTexture = new MovieTextureProxy(renderer, tex);
            mediaMaterial.mainTexture = tex;
            SetLoop(loop);
            currentState = MediaPlayerState.READY;
            if (onResult != null)
                onResult(MediaPlayerResult.LoadSuccess);

        }
        else
        {
            currentState = MediaPlayerState.ERROR;
        }
    }

    private void DestroyMovieTexture()
    {
        if (movieTexture != null)
            movieTexture.Destroy();
    }

}
}
