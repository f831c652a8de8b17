/*
 * Displays the player's fight power and animates its changes. When the value from FightPowerMan
 * moves, the number counts from the old value to the new one while an up or down marker shows the
 * difference. A small state machine in RefreshValue decides whether to snap the value or start an
 * animation, and fightPowerFrom and fightPowerTo hold the range being animated. Update hides the
 * markers once their Unity animations stop playing. Instance points at the enabled indicator, and
 * Pause and Resume hold the shown value while paused and then animate from it to the current
 * power.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
  public class GUIHeroFightPowerIndicator : GUIView
  {
    enum State
    {
      Undefined,
      Animation,
      Still,
    }

    private const int LeastFrameNums = 1;

    public UILabel fightPower; // 当前战力

    public UILabel upLabel;
    public UILabel upVal; // 战力提升
    public UILabel downLabel;
    public UILabel downVal; // 战力下降
    public GameObject upObj;
    public GameObject downObj;

    public UILabel fightPowerBig;
    public GameObject fightPowerBigObj;

    public long FightPowerTempStorage { get; set; }

    public GUIHeroFightPowerIndicator()
    {
      state = State.Undefined;
      lastFrameCount = 0;
    }

    public static GUIHeroFightPowerIndicator Instance { get; private set; }
    public bool PauseAnim { get; set; }

    private AnimationBase fightPowerChangeAnim;
    private Animation upAnim, downAnim;
    private State state;
    private int lastFrameCount;

    private long fightPowerFrom; //起始战力
    private long fightPowerTo; //结束战力

    private bool showUp, showDown;
    /// <summary>
    /// Set only while StopCurAnimation forces the running animation to finish, so the finish
    /// listener can tell a forced stop from a natural end.
    /// </summary>
    private bool forceFinish;

    void Awake()
    {
      if (upObj != null)
      {
        upAnim = upObj.GetComponent<Animation>();
      }
      if (downObj != null)
      {
        downAnim = downObj.GetComponent<Animation>();
      }
    }

    void OnEnable()
    {
      Instance = this;
      PauseAnim = false;
    }
    void OnDisable()
    {
      // Snaps the display to the current power and stops any animation before the instance
      // reference is cleared.
      RefreshInstantValue();
      Instance = null;
    }

    public void Pause()
    {
      PauseAnim = true;
      FightPowerTempStorage = FightPowerMan.Instance.FightPower;
    }

    public void Resume()
    {
      PauseAnim = false;
      // Shows the power stored by Pause at once, then RefreshValue animates from it to the current
      // power; for example, stored 500 and now 650 counts up and shows +150.
      RefreshInstantValue(FightPowerTempStorage);
      RefreshValue();
    }

    void Update()
    {
      if (showUp)
      {
        if (upObj == null)
        {
          showUp = false;
          return;
        }
        if (upAnim != null && !upAnim.isPlaying)
        {
          showUp = false;
          upObj.SetActiveEx(false);
          
          fightPowerBigObj.SetActiveEx(false);
        }
      }
      if (showDown)
      {
        if (downObj == null)
        {
          showDown = false;
          return;
        }
        if (downAnim != null && !downAnim.isPlaying)
        {
          showDown = false;
          downObj.SetActiveEx(false);
        }
      }
    }

    public void RefreshValue()
    {
      if (PauseAnim) return;
      var fp = FightPowerMan.Instance.FightPower;
      var frameCount = Time.frameCount;
      switch (state)
      {
        case State.Undefined:
          state = State.Still;
          RefreshInstantValue(fp);
          break;
        case State.Animation:
          if (fp == fightPowerTo) // 在动画播放过程中在调用该函数一次性显示多次战力变化与战力变化一次是一样的
            return;
          // Example: a change from 100 to 120 in frame 10, then to 130 in the same frame, keeps
          // from at 100 and shows +30; a change to 140 in frame 11 restarts from 130 and shows
          // +10, not from the number mid-count on screen.
          if (frameCount - lastFrameCount >= LeastFrameNums) // 如果1帧内没有变动则不重新计算动画前后战力值
            fightPowerFrom = fightPowerTo;
          lastFrameCount = frameCount;
          fightPowerTo = fp;
          if (fightPowerFrom != fightPowerTo)
            ShowFightPowerChange();
          else
          {
            // Reached when the new power equals the start value, so the changes cancel out and the
            // value is shown without animation.
            StopCurAnimation();
            state = State.Still;
            RefreshInstantValue(fp);
          }
          break;
        case State.Still:
          // In Still, fightPowerFrom equals the displayed value, so any difference starts an
          // animation.
          if (fightPowerFrom != fp)
          {
            state = State.Animation;
            fightPowerTo = fp;
            ShowFightPowerChange();
            lastFrameCount = frameCount;
          }
          break;
      }
    }

    public void RefreshInstantValue()
    {
      RefreshInstantValue(FightPowerMan.Instance.FightPower);
    }

    public void RefreshInstantValue(long value)
    {
      StopCurAnimation();
      fightPowerFrom = value;
      SetFightPowerText(value);
      state = State.Still;
    }

    void AnimFunc(float val)
    {
      // val is the animation progress; from 100 to 120 at val 0.5 shows 110, truncated to long.
      var diff = fightPowerTo - fightPowerFrom;
      SetFightPowerText((long)(fightPowerFrom + val * diff));
      fightPowerBig.SetTextEx((long)(fightPowerFrom + val * diff));
    }

    void ShowFightPowerChange()
    {
      StopCurAnimation();
      var diff = fightPowerTo - fightPowerFrom;
      // diff is never zero here, because both callers animate only when the start and target
      // differ.
      if (diff > 0)
      {
        ShowUp(diff);
      }
      else
      {
        ShowDown(-diff);
      }
      fightPowerChangeAnim = new PropertyAnimation(AnimFunc, 0.3f, 0, Curve.Linear) { originDuration = 1 };
      fightPowerChangeAnim.AddAnimationListener(new AnimationEventListener()
      {
        onFinish = (e) =>
        {
          // After a forced stop this is skipped, so the code that stopped the animation sets the
          // shown value and state itself.
          if (forceFinish) return;
          state = State.Still;
          fightPowerFrom = fightPowerTo;
          fightPowerBig.SetTextEx(fightPowerTo);
          SetFightPowerText(fightPowerTo);
        }
      });
      UIMan.Instance.animationMan.AddAnim(fightPowerChangeAnim);
    }

    void ShowUp(long val)
    {
      if (upObj == null)
        return;
      showUp = true;
      upVal.SetTextEx(val);
      upObj.SetActiveEx(true);
      fightPowerBigObj.SetActiveEx(true);
    }

    void ShowDown(long val)
    {
      if (downObj == null)
        return;
      showDown = true;
      downVal.SetTextEx(val);
      downObj.SetActiveEx(true);
      // A drop hides the big number, which appears only with increases.
      fightPowerBigObj.SetActiveEx(false);
    }

    void StopCurAnimation()
    {
      showDown = false;
      downObj.SetActiveEx(false);
      showUp = false;
      upObj.SetActiveEx(false);
      fightPowerBigObj.SetActiveEx(false);
      if (fightPowerChangeAnim != null)
      {
        forceFinish = true;
        fightPowerChangeAnim.Finish();
        forceFinish = false;
      }
    }

    void SetFightPowerText(long value)
    {
      fightPower.SetTextEx(value);
      fightPower.SetColorEx(FightPowerMan.Instance.Dye(value));
    }
  }
}
