/*
 * Plays a video in a full-screen window with optional SRT subtitles, timed 2D sound tracks, its
 * own background music and a skip button. OnShow starts playback and parses the subtitle file into
 * a list. Update then reads the play time each frame to fire sounds and switch subtitle text, and
 * OnPlayResult finishes the window when playback ends or fails. Later commands change playback
 * through eventType, which OnRefresh applies. OnHide stops the movie and sounds, restores the
 * earlier music and raises the stop event; skipping raises its own event first.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;
using System.Text.RegularExpressions;
using Unique;

namespace CALTAVIA.Game
{
  public class GUIMoviePlayer : GUIWindow
  {
    public enum MovieEventType
    {
      NONE,
      PLAY,
      PAUSE,
      RESUME,
      SEEKTO,
      CLOSE
    }

    /// <summary>
    /// Because this is a struct, Update and ClearSounds set played through the command's array
    /// index, which changes the stored element itself.
    /// </summary>
    public struct SoundTrack
    {
      public SoundTrack(string name, float delay = 0)
      {
        this.name = name;
        this.delay = delay;
        this.played = false;
      }

      public string name;                    // 音频文件名
      public float delay;                    // 延迟播放时间（单位为秒）
      public bool played;                    // 已经播放过了
    }

    /// <summary>
    /// eventType starts as NONE; each control method overwrites it with one request, and SEEKTO
    /// also stores the target time in milliseconds.
    /// </summary>
    public class Cmd : CmdBase
    {
      public readonly string file;                   // 播放文件路径
      public readonly string subtitleFile;           // 字幕文件路径
      public readonly SoundTrack[] sounds;           // 伴音轨道文件名
      public readonly string bgmName;                // 背景音乐音频文件名
      public readonly bool canSkip;                  // 是否可以跳过
      public MovieEventType eventType;               // 控制事件类型
      public int seekToMs = 0;                       // 跳转播放时间轴

      public Cmd(string file, string subtitleFile = null, string bgmName = null, bool canSkip = true, params SoundTrack[] sounds)
        : base(CmdID.CmdMoviePlayer)
      {
        this.file = file;
        this.subtitleFile = subtitleFile;
        this.sounds = sounds;
        this.bgmName = bgmName;
        this.canSkip = canSkip;
      }

      public void Close()
      {
        this.eventType = MovieEventType.CLOSE;
      }

      public void Pause()
      {
        this.eventType = MovieEventType.PAUSE;
      }

      public void Resume()
      {
        this.eventType = MovieEventType.RESUME;
      }

      public void Play()
      {
        this.eventType = MovieEventType.PLAY;
      }

      public void SeekTo(int ms)
      {
        this.eventType = MovieEventType.SEEKTO;
        this.seekToMs = ms;
      }
    }

    public UILabel subtitle;
    public Collider btnSkip;
    public CALTAVIA.Unity.MediaPlayer movie;
    public UILabel info;

    readonly Regex numberReg = new Regex(@"\d+");
    /// <summary>
    /// Matches an SRT timing line starting with hh:mm:ss,mmm; numberReg matches any line with a
    /// digit and so marks the start of a block.
    /// </summary>
    readonly Regex timeReg = new Regex(@"\d{2}:\d{2}:\d{2},\d{3}.*");
    readonly Regex spaceReg = new Regex(@"^\s*$");

    class SubtitleLine
    {
      public int startMS;
      public int endMS;
      public string content;
    }

    readonly List<SubtitleLine> subtitles = new List<SubtitleLine>();
    string subtitleText = "";

    public static FFAction<object, GUIMoviePlayerEventArgs> StartPlaying;
    public static FFAction<object, GUIMoviePlayerEventArgs> SkipPlaying;
    public static FFAction<object, GUIMoviePlayerEventArgs> StopPlaying;

    Cmd Command { get { return GetCmd<Cmd>(); } }


    protected override void OnInit()
    {
      btnSkip.OnClick(OnSkip);
    }

    protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
    {
      return null;
    }

    protected override void OnRefresh()
    {
      var command = Command;

      // The event type stays set after it is handled, so a later refresh repeats the last request;
      // PLAY loads again only when the movie is not already playing.
      switch (command.eventType)
      {
        case MovieEventType.NONE:
          break;
        case MovieEventType.PLAY:
          {
            if (movie != null && !movie.IsPlaying)
              movie.LoadAndPlay(Command.file, OnPlayResult);
          }
          break;
        case MovieEventType.CLOSE:
          {
            if (movie != null)
              movie.Stop();

            Finish();
          }
          break;
        case MovieEventType.PAUSE:
          {
            if (movie != null)
              movie.Pause();
          }
          break;
        case MovieEventType.RESUME:
          {
            if (movie != null)
              movie.Resume();
          }
          break;
        case MovieEventType.SEEKTO:
          {
            if (movie != null)
              movie.SeekTo(command.seekToMs);
          }
          break;
      }

    }

    protected override void OnShow()
    {
      subtitles.Clear();

      btnSkip.SetActiveEx(false);
      info.SetActiveEx(false);

      subtitle.SetTextEx("");

      // When the platform cannot play media, the window closes at once before any music, sound or
      // subtitle setup, so there is no cached music to restore.
      if (!MediaPlayer.CanPlay())
      {
        Finish();
      }
      else
      {
        btnSkip.SetActiveEx(Command.canSkip);

        // 背景音乐
        if (!Command.bgmName.IsNullOrEmpty())
        {
          // The earlier music is remembered so OnHide can play it again after stopping the movie's
          // track.
          cachedBGM = Unique.Audio.AudioEngine.LastBGM;
          Unique.Audio.AudioEngine.PlayBGM(Command.bgmName);
        }

        if (PlatformInfo.IsMobile && Command.file.IsNullOrEmpty())
          info.SetActiveEx(true);

        // Stops 2D sounds already playing; the movie's own tracks are started later from Update.
        Unique.Audio.AudioEngine.Stop2DSound();

        if (movie != null)
        {
          movie.LoadAndPlay(Command.file, OnPlayResult);
          movie.SetLoop(false);
        }

        LoadSubtitle(Command.subtitleFile);

        OnStartPlaying(new GUIMoviePlayerEventArgs { FilePath = Command.file });
      }
    }

    protected override void OnHide()
    {
      if (movie != null) movie.Stop();

      if (Command.sounds != null)
        Unique.Audio.AudioEngine.Stop2DSound();

      if (!Command.bgmName.IsNullOrEmpty())
      {
        Unique.Audio.AudioEngine.StopBGM();
      }

      // 恢复背景音乐
      if (!cachedBGM.IsNullOrEmpty())
      {
        Unique.Audio.AudioEngine.PlayBGM(cachedBGM);
      }
      cachedBGM = null;

      OnStopPlaying(new GUIMoviePlayerEventArgs { FilePath = Command.file });
    }

    public override void OnClickLockBack()
    {
      if (Command.canSkip) OnSkip();
    }

    protected virtual void OnStartPlaying(GUIMoviePlayerEventArgs e)
    {
      if (StartPlaying != null)
      {
        StartPlaying(this, e);
      }
    }

    protected virtual void OnSkipPlaying(GUIMoviePlayerEventArgs e)
    {
      if (SkipPlaying != null)
      {
        SkipPlaying(this, e);
      }
        
    }

    protected virtual void OnStopPlaying(GUIMoviePlayerEventArgs e)
    {
      if (StopPlaying != null)
      {
        StopPlaying(this, e);
      }
    }

    void Update()
    {
      if (movie != null && movie.IsPlaying)
      {
        int playTime = movie.GetCurrentPosition();
        // Editor and standalone builds time events from Time.time since StartPlay was reported, in
        // milliseconds; other platforms use the player's reported position directly.
        float ct = (PlatformInfo.IsEditor || PlatformInfo.IsStandalone) ? (UnityEngine.Time.time - startPlayTime) * 1000 : playTime;

        // sound
        if (Command.sounds != null)
        {
          for (var i = 0; i < Command.sounds.Length; ++i)
          {
            // Each track fires once, when elapsed time reaches its delay: a delay of 1.5 fires at
            // 1500.
            if (!Command.sounds[i].played && Command.sounds[i].delay * 1000 <= ct)
            {
              Unique.Audio.AudioEngine.Play2DSound(Command.sounds[i].name);
              Command.sounds[i].played = true;
            }
          }
        }

        // subtitle
        for (var i = 0; i < subtitles.Count; ++i)
        {
          var line = subtitles[i];
          // Lines whose timing failed to parse carry -1 and are skipped.
          if (line.startMS < 0 || line.endMS < 0) continue;

          // The first line whose range covers the time wins and the method returns; the label is
          // rewritten only when the text changes.
          if (ct >= line.startMS && ct <= line.endMS)
          {
            if (subtitleText != line.content)
            {
              subtitleText = line.content;
              subtitle.SetTextEx(subtitleText);
            }

            return;
          }
        }

        // When no line covers the time, the label is cleared once.
        if (subtitleText != "")
        {
          subtitleText = "";
          subtitle.SetTextEx("");
        }
      }
    }

    float startPlayTime;
    string cachedBGM = null;

    void OnPlayResult(MediaPlayerResult result)
    {
      // A start resets the clock and the played flags, so sounds replay if playback starts again;
      // the end of all playback, or an error, closes the window.
      if (result == MediaPlayerResult.StartPlay)
      {
        startPlayTime = Time.time;
        ClearSounds();
      }
      else if (result == MediaPlayerResult.PlayFinishedAll || result == MediaPlayerResult.Error)
        Finish();
    }

    void ClearSounds()
    {
      var sounds = Command.sounds;
      if (sounds == null) return;

      for (var i = 0; i < sounds.Length; ++i)
      {
        sounds[i].played = false;
      }
    }

    void OnSkip()
    {
      if (movie != null) movie.Stop();

      OnSkipPlaying(new GUIMoviePlayerEventArgs { FilePath = Command.file });
      Finish();
    }

    void LoadSubtitle(string subtitleFile)
    {
      // A missing path or file leaves the subtitle list empty.
      if (string.IsNullOrEmpty(subtitleFile) || !FileUtils.FileExists(subtitleFile))
        return;

      var lines = FileUtils.ReadAllLines(subtitleFile);

      const int STATE_START = 0;
      const int STATE_NUMBER = 1;
      const int STATE_TIME = 2;

      int state = STATE_START;
      int index = 0;

      subtitles.Clear();

      string contentPrefix = null;

      // A line with a digit starts a block, and the next timing line opens a new entry. Text lines
      // are appended to it, joined by newlines, and a blank line ends the block; other lines are
      // ignored.
      for (int i = 0; i < lines.Length; ++i)
      {
        var line = lines[i];

        if (state == STATE_START && numberReg.IsMatch(line))
        {
          state = STATE_NUMBER;
        }
        else if (state == STATE_NUMBER && timeReg.IsMatch(line))
        {
          state = STATE_TIME;

          var sub = new SubtitleLine();
          ReadSrtTimeSpan(line, out sub.startMS, out sub.endMS);
          subtitles.Add(sub);

          contentPrefix = null;
        }
        else if (state == STATE_TIME && spaceReg.IsMatch(line))
        {
          state = STATE_START;

          index++;
        }
        else if (state == STATE_TIME && subtitles.Count > 0)
        {
          var sub = subtitles[subtitles.Count - 1];
          // A literal backslash-n in the text becomes a real newline; for the first text line,
          // content and prefix are both null, so the result is just the line.
          sub.content += contentPrefix + line.Replace(@"\n", "\n");

          contentPrefix = "\n";
        }
      }
    }

    void ReadSrtTimeSpan(string line, out int start, out int end)
    {
      // Splits at the five-character " --> " separator; a missing separator, or one at the very
      // start, gives -1 for both times.
      var seg = line.IndexOf(" --> ", System.StringComparison.OrdinalIgnoreCase);
      if (seg > 0)
      {
        start = ReadTime(line.Substring(0, seg));
        end = ReadTime(line.Substring(seg + 5));
      }
      else
      {
        start = -1;
        end = -1;
      }
    }

    int ReadTime(string timeStr)
    {
      var mileSeconds = 0;
      var numbers = numberReg.Matches(timeStr);
      // Expects exactly four numbers, so "00:01:02,500" gives ((0*60+1)*60+2)*1000+500 = 62500;
      // any other count returns -1.
      if (numbers.Count != 4)
        return -1;

      for (var i = 0; i < numbers.Count; ++i)
      {    
        int milen;
        if (int.TryParse(numbers[i].Value, out milen))
        {
          mileSeconds *= (i == 3) ? 1000 : 60;
          mileSeconds += milen;
        }
      }

      return mileSeconds;
    }
  }
}
