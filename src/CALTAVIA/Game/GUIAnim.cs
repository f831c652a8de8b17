/*
 * Plays scripted cutscene overlays: subtitles, full-screen color fades and letterbox bars, plus an
 * optional skip button. Callers queue requests on the nested Cmd, and each OnRefresh drains that
 * queue in order. A new subtitle or fade replaces the one already running, and the letterbox
 * animates only when its requested visibility changes. Fields hold the running subtitle and fade
 * and a flag for a held solid color, and Update reads them; once nothing holds the screen and no
 * camera animation is playing, the window finishes itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
  public class GUIAnim : GUIWindow 
  {
    public class Subtitle
    {
      public string subtitle;
      public float duration;
    }

    public class ScreenFadeInOut
    {
      public Color color;
      public float duration;
      public bool fadeClear;
      public Action onFadeFinish;
    }

    public class ScreenFadeCurve
    {
      public Color color;
    }


    /// <summary>
    /// Keeps pending effects in arrival order, using the List as a queue, while letterbox and skip
    /// state are plain fields that OnRefresh reads directly.
    /// </summary>
    public class Cmd : CmdBase
    {
      protected List<object> effects =new List<object>();

      ScreenFadeInOut screenFadeEffect = new ScreenFadeInOut();
      /// <summary>
      /// SetScreenFadeColor reuses this one instance, so if several color changes are queued before
      /// a refresh, every queued entry is this object and each applies the color set last.
      /// </summary>
      ScreenFadeCurve screenFadeCurve = new ScreenFadeCurve();

      public bool letterBoxVisible;
      public Action onSkip;

      public Cmd() : base(CmdID.CmdAnim) {}

      public void ShowSubtitle(string subtitle, float duration)
      {
        effects.Add(new Subtitle { subtitle = subtitle, duration = duration });
      }

      public void ShowScreenFadeBlock(Color color, float duration, Action onFinish)
      {
        // An alpha of exactly zero is raised to 1, so the fade still covers the screen, and
        // duration is clamped so 0 becomes 0.1; a new object is made each call so fades already
        // queued keep their own settings.
        if (color.a.CompareTo(0f) == 0) color.a = 1;

        screenFadeEffect = new ScreenFadeInOut();
        screenFadeEffect.color = color;
        screenFadeEffect.duration = Mathf.Max(0.1f, duration);
        screenFadeEffect.fadeClear = false;
        screenFadeEffect.onFadeFinish = onFinish;

        effects.Add(screenFadeEffect);
      }

      /// <summary>
      /// Differs from ShowScreenFadeBlock only in fadeClear being true, which makes OnRefresh play
      /// FadeOut on the background instead of FadeIn.
      /// </summary>
      public void ShowScreenFadeClear(Color color, float duration, Action onFinish)
      {
        if (color.a.CompareTo(0f) == 0) color.a = 1;

        screenFadeEffect = new ScreenFadeInOut();
        screenFadeEffect.color = color;
        screenFadeEffect.duration = Mathf.Max(0.1f, duration);
        screenFadeEffect.fadeClear = true;
        screenFadeEffect.onFadeFinish = onFinish;

        effects.Add(screenFadeEffect);
      }

      public void SetScreenFadeColor(Color color)
      {
        screenFadeCurve.color = color;
        effects.Add(screenFadeCurve);
      }

      public void SetLetterBoxVisible(bool visible)
      {
        letterBoxVisible = visible;
      }

      /// <summary>
      /// Removes and returns the oldest queued effect, or null when none is left; OnRefresh loops
      /// until null, so each effect is handled once.
      /// </summary>
      public object FetchEffect()
      {
        if (effects.Count > 0)
        {
          var effect = effects[0];
          effects.RemoveAt(0);
          return effect;
        }

        return null;
      }

      /// <summary>
      /// A non-null action makes OnRefresh show the skip button, and passing null hides it at the
      /// next refresh.
      /// </summary>
      public void SetSkipEnable(Action onSkip)
      {
        this.onSkip = onSkip;
      }
    }

    public UILabel subtitle;
    public UISprite background;
    public UISprite upperLetterBox;
    public UISprite lowerLetterBox;
    public Collider btnSkip;

    /// <summary>
    /// OnShow clears these, a new request finishes the old animation first, and Update keeps the
    /// window open while either one is unfinished.
    /// </summary>
    AnimationBase currentSubtitle;
    AnimationBase currentScreenFade;

    Cmd Command { get { return GetCmd<Cmd>(); } }

    protected override void OnInit()
    {
      base.OnInit();
      btnSkip.OnClick(OnClickSkip);
    }

    public override void OnClickLockBack()
    {
      OnClickSkip();
    }

    protected override void OnShow()
    {
      base.OnShow();

      // Resetting this to false means a command with letterBoxVisible already true animates the
      // bars in on the first refresh.
      currentSubtitle = null;
      currentScreenFade = null;
      currentLetterBoxVisible = false;


      subtitle.SetTextEx("");
      background.SetActiveEx(false);
      upperLetterBox.SetActiveEx(false);
      lowerLetterBox.SetActiveEx(false);
      btnSkip.SetActiveEx(false);

      var rootSize = Bean<UIMan>.Instance.GetRoot().Root.RootSize();
      // The subtitle's top anchor is set from half the root width divided by AnimUtil.ScreenRatio,
      // plus a further 20, as a negative offset.
      var pos = Mathf.RoundToInt((rootSize.x * 0.5f) / Anim.AnimUtil.ScreenRatio);
      subtitle.topAnchor.absolute = -(pos + 20);
    }


    protected override void OnRefresh()
    {
      // Cleared on every refresh, so only a solid color applied in this batch keeps Update from
      // finishing the window.
      screenFadeCurveUpdated = false;
      if (Command == null) return;

      object effect = null;
      while ((effect = Command.FetchEffect()) != null)
      {
        if (effect is Subtitle)
        {
          Subtitle srt = effect as Subtitle;
          // Only one subtitle plays at a time: the previous animation is finished before the new
          // one is built.
          if (currentSubtitle != null)
          {
            currentSubtitle.Finish();
            currentSubtitle = null;
          }

          if (!string.IsNullOrEmpty(srt.subtitle))
          {
            // Fade in over 0.1, then fade out over 0.1 with the subtitle's duration as the
            // fade-out's third argument; an empty or null text only clears the label and leaves no
            // animation running.
            currentSubtitle = new SequenceAnimation(
              FadeAnimation.FadeIn(subtitle.gameObject, 0.1f, 0, Curve.Linear),
              FadeAnimation.FadeOut(subtitle.gameObject, 0.1f, srt.duration, Curve.Linear));

            subtitle.SetTextEx(srt.subtitle);
            subtitle.SetAlphaEx(1);
            subtitle.gameObject.SetActiveEx(false);

            Bean<UIMan>.Instance.animationMan.AddAnim(currentSubtitle);
          }
          else
          {
            subtitle.SetTextEx("");
          }
        }
        else if (effect is ScreenFadeInOut)
        {
          ScreenFadeInOut fade = effect as ScreenFadeInOut;
          if (currentScreenFade != null)
          {
            currentScreenFade.Finish();
            currentScreenFade = null;
          }

          // fadeClear picks FadeOut to remove the cover and FadeIn to raise it.
          currentScreenFade = fade.fadeClear
            ? FadeAnimation.FadeOut(background.gameObject, fade.duration, 0, Curve.Linear)
            : FadeAnimation.FadeIn(background.gameObject, fade.duration, 0, Curve.Linear);
          currentScreenFade.SetDisableAfterAnim(fade.fadeClear, true);

          // The background is made active at full alpha and then given the requested color, alpha
          // included.
          background.SetActiveEx(true);
          background.SetAlphaEx(1);

          // The callback is taken off the effect object, so a later fade request cannot run
          // it a second time.
          Action onFinish = fade.onFadeFinish;
          fade.onFadeFinish = null;

          // The listener runs the caller's callback and clears currentScreenFade, so a later
          // request does not call Finish on a fade that has already ended.
          currentScreenFade.AddAnimationListener(new AnimationEventListener
          {
            onFinish = (CALTAVIA.Unity.AnimationEvent evt) =>
            {
              if (onFinish != null)
                onFinish();
              currentScreenFade = null;
            }
          });

          background.SetColorIncludeAplhaEx(fade.color);

          Bean<UIMan>.Instance.animationMan.AddAnim(currentScreenFade);
        }
        else if (effect is ScreenFadeCurve)
        {
          var curve = effect as ScreenFadeCurve;
          // The background is shown only when the color's alpha is above float.Epsilon, and the
          // same test sets the flag that keeps the window open; alpha 0 hides it and lets the
          // window finish.
          background.SetActiveEx(curve.color.a > float.Epsilon);
          background.SetColorIncludeAplhaEx((effect as ScreenFadeCurve).color);
          this.screenFadeCurveUpdated = curve.color.a > float.Epsilon;
        }
      }

      // Repeated refreshes with an unchanged value skip this block, so the bars animate only on a
      // real change.
      if (currentLetterBoxVisible != Command.letterBoxVisible)
      {
        currentLetterBoxVisible = Command.letterBoxVisible;
        // Showing scales the bars from zero height up to full height, and hiding runs the reverse.
        var fromScale = currentLetterBoxVisible ? new Vector3(1, 0, 1) : Vector3.one;
        var toScale = currentLetterBoxVisible ? Vector3.one : new Vector3(1, 0, 1);

        ParallelAnimation anim = new ParallelAnimation(
          new ScaleAnimation(new UIWidgetAnimationTarget(upperLetterBox.gameObject), fromScale, toScale, 0, 0, Curve.Linear),
          new ScaleAnimation(new UIWidgetAnimationTarget(lowerLetterBox.gameObject), fromScale, toScale, 0, 0, Curve.Linear)
          );

        upperLetterBox.SetActiveEx(true);
        lowerLetterBox.SetActiveEx(true);

        var rootSize = Bean<UIMan>.Instance.GetRoot().Root.RootSize();
        // Each bar's inner edge is offset by half the spare height left after fitting a frame of
        // width/ScreenRatio: a 1000 by 800 root with ratio 2 gives (800 - 500) / 2 = 150, and a
        // root shorter than that frame gives 0.
        int pos = Mathf.FloorToInt(Mathf.Max(0, rootSize.y - rootSize.x / (Anim.AnimUtil.ScreenRatio)) / 2);
        upperLetterBox.bottomAnchor.absolute = -pos;
        lowerLetterBox.topAnchor.absolute = pos;


        // The disable flag is true only when the bars are being hidden.
        anim.SetResetToOriginalAfterAnim(true, true).SetDisableAfterAnim(!currentLetterBoxVisible, true);

        Bean<UIMan>.Instance.animationMan.AddAnim(anim);
      }

      btnSkip.SetActiveEx(Command.onSkip != null);
    }

    protected override void OnHide()
    {
      base.OnHide();
      // Finishes any subtitle or fade from this showing that is still running.
      if (currentSubtitle != null)
        currentSubtitle.Finish();

      if (currentScreenFade != null)
        currentScreenFade.Finish();
    }

    protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
    {
      return null;
    }

    void OnClickSkip()
    {
      // Runs the skip action if one is set and hides the button; the back key takes this same
      // path.
      if (Command.onSkip != null)
      {
        Command.onSkip();
      }
      btnSkip.SetActiveEx(false);
    }

    bool currentLetterBoxVisible;
    bool screenFadeCurveUpdated;

    /// <summary>
    /// Finishes the window only after the subtitle and fade are done, no solid color is holding the
    /// screen, and AnimManager reports no camera animation playing.
    /// </summary>
    void Update()
    {
      if (currentSubtitle != null && currentSubtitle.State != UIAnimationState.Finished)
        return;

      if (currentScreenFade != null && currentScreenFade.State != UIAnimationState.Finished)
        return;

      if (screenFadeCurveUpdated)
        return;

      if (!Anim.AnimManager.Instance.HasAnimPlayingWithCamera())
        Finish();
    }
  }


}
