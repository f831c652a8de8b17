/*
 * Shows a weakness marker that follows a battle unit on screen and runs a per-frame state machine:
 * Start, FadeIn, Working, and on to Disable. The Damage, Break and End states are never entered by
 * this class itself; they are reached when the public state field is assigned, and then play a
 * shake, or a fade-out followed by a camera color inversion. Init binds the unit and resets the
 * visuals. Tick must run every frame and returns the state, so the caller can see when it reaches
 * Disable. One Counter times whichever phase is current, a second drives the blink before the
 * weakness runs out, and all timing uses unscaled frame time.
 */
using UnityEngine;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 弱点显示
    /// </summary>
    public class GUIFightMainWeaknessPoint : MonoBehaviour
    {
        public GameObject   goStatus1;
        public GameObject   goStatus2;      // 破防状态
        public UILabel      lbPercent;
        public UISlider     sldPercent;
        public UISprite     spPoint;
        public UISprite     spRedPoint;
        public GUIFightFollow2D follower;
        public Client.StageUnits.BattleStageUnit    unit;
        /// <summary>
        /// Public so other code can move the marker into Damage, Break or End; Tick reads it and
        /// advances it.
        /// </summary>
        public WeaknessPointState   state;
        /// <summary>
        /// Shared by every timed phase: fade-in, shake, fade-out and camera inversion each Redefine
        /// it.
        /// </summary>
        private Counter     mainTimer = new Counter(0f);
        /// <summary>
        /// Zero means not captured yet. It is captured on the first Init only, so later Inits
        /// restore the first scale even if a shake was in progress.
        /// </summary>
        private Vector3     originalScale = Vector3.zero;

        //-------------------------------------
        // live-data
        //-------------------------------------
        private Counter     blinkTimer = new Counter(0f);
        /// <summary>
        /// Unscaled frame time computed in Tick and used by every phase.
        /// </summary>
        private float       deltaTime = 0f;
        /// <summary>
        /// Blink direction: true fades the point out, false fades it in.
        /// </summary>
        private bool        blinkDisappear;

        #region config
        /// <summary>
        /// These static values are read from config once, when the class is first initialized.
        /// </summary>
        private static float    _weaknessDamageEscape = Config.fight.ui.weaknessPointShakeEscape;
        private static float    _weaknessDamagePower = Config.fight.ui.weaknessPointShakePower;
        private static float    _weaknessDamageMaxPower = Config.fight.ui.weaknessPointShakeMaxPower;
        private static float    _weaknessFadeInEscape = Config.fight.ui.weaknessPointFadeInEscape;
        private static float    _weaknessFadeOutEscape = Config.fight.ui.weaknessPointFadeOutEscape;
        private static float    _weaknessCameraNegativeEscape = Config.fight.ui.weaknessPointCameraNegativeEscape;
        private static float    _weaknessCameraNegativeMax = Config.fight.ui.weaknessCameraNegativeMax;
        private static float    _weaknessBlinkStartTime = Config.fight.ui.weaknessBlinkStartTime;
        private static float    _weaknessBlinkInterval = Config.fight.ui.weaknessBlinkInterval;
        #endregion // config

        /// <summary>
        /// The immediate follower.Tick places the marker before the first frame. The point, slider
        /// and percent start hidden, with the slider at 0 and the label at 100, and appear when
        /// FadeIn ends.
        /// </summary>
        public void Init(Client.StageUnits.BattleStageUnit target)
        {
            unit = target;
            follower.Init(unit, true);
            follower.Tick();
            if (originalScale == Vector3.zero)
                originalScale = transform.localScale;
            transform.localScale = originalScale;

            //-------------------------------------
            blinkDisappear = false;
            spPoint.color = new Color(1f, 1f, 1f, 1f);
            spRedPoint.color = new Color(1f, 1f, 1f, 1f);
            // gui
            sldPercent.value = 0f;
            spPoint.SetActiveEx(false);
            sldPercent.SetActiveEx(false);
            lbPercent.text = "100";
            lbPercent.SetActiveEx(false);
            //-------------------------------------
            state = WeaknessPointState.Start;
        }

        /// <summary>
        /// Puts the marker in Disable, so later Ticks stop following and the state machine does
        /// nothing.
        /// </summary>
        public void Destroy()
        {
            mainTimer.Redefine(0f);
            state = WeaknessPointState.Disable;
            follower.Destroy();
        }

        /// <summary>
        /// Returns Disable at once if the unit or its character is gone.
        /// </summary>
        public WeaknessPointState Tick()
        {
            // 关联单位容错
            if (unit == null || unit.Character == null)
            {
                state = WeaknessPointState.Disable;
                return state;
            }

            //------------------------------------
            // 屏幕坐标跟随
            //------------------------------------
            deltaTime = Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : 0f;  // GUI不受时间缩放影响
            // A disabled marker no longer follows its unit.
            if (state != WeaknessPointState.Disable)
            {
                follower.Tick();
            }

            //------------------------------------
            // 状态机
            //------------------------------------
            switch (state)
            {
                case WeaknessPointState.Start:
                    _Start();
                    break;
                case WeaknessPointState.FadeIn:
                    _FadeIn();
                    break;
                case WeaknessPointState.Working:
                    _Working();
                    break;
                case WeaknessPointState.Damage:
                    _Damage();
                    break;
                case WeaknessPointState.DamageShaking:
                    _DamageShaking();
                    break;
                case WeaknessPointState.Break:
                    _Break();
                    break;
                case WeaknessPointState.End:
                    _End();
                    break;
                case WeaknessPointState.FadeOut:
                    _FadeOut();
                    break;
                case WeaknessPointState.CameraNegative:
                    _CameraInvert();
                    break;
            }

            //------------------------------------
            // 即将消失前闪烁
            //------------------------------------
            if (state == WeaknessPointState.Working && unit.Character.WeaknessRemain() < _weaknessBlinkStartTime)
            {
                // Blinks only while Working and while the character's remaining weakness is below
                // _weaknessBlinkStartTime.
                _Blink();
            }
            else
            {
                // Outside the blink window the blink timer is marked exceeded and both sprites go
                // fully opaque, so the next _Blink call restarts the interval and flips direction.
                blinkTimer.Exceed();
                Color c = spPoint.color;
                c.a = 1f;
                spPoint.color = c;
                spRedPoint.color = c;
            }
            return state;
        }

        /// <summary>
        /// Shows all children and the normal status, and arms the fade-in timer. The character's
        /// weakness invoke flag stays off until the fade-in ends.
        /// </summary>
        private void _Start()
        {
            NGUITools.SetActiveChildren(gameObject, true);
            goStatus2.SetActiveEx(false);
            goStatus1.SetActiveEx(true);
            mainTimer.Redefine(_weaknessFadeInEscape);
            unit.Character.SetWeaknessInvoke(false);
            state = WeaknessPointState.FadeIn;
        }

        /// <summary>
        /// Once the fade-in time has passed, turns the invoke flag on, shows the point, slider and
        /// percent, and enters Working.
        /// </summary>
        private void _FadeIn()
        {
            mainTimer.Increase(deltaTime);
            if (mainTimer.IsExceed())
            {
                unit.Character.SetWeaknessInvoke(true);
                spPoint.SetActiveEx(true);
                sldPercent.SetActiveEx(true);
                lbPercent.SetActiveEx(true);
                state = WeaknessPointState.Working;
            }
        }

        /// <summary>
        /// Stays in Working until the character goes inactive or the state is assigned from
        /// outside.
        /// </summary>
        private void _Working()
        {
            if (!unit.Character.IsActive())
            {
                state = WeaknessPointState.Disable;
            }
        }

        /// <summary>
        /// Lasts one frame. It updates the slider and the remaining percent from WeaknessHurtRate:
        /// a rate of 0.3 shows 70, and the cast truncates, so 0.333 shows 66. The scale boost
        /// compounds on the current scale up to a cap. With power 1.5 and cap 2, a hit at 1.0x
        /// gives 1.5x, and a hit while still at 1.2x gives 1.8x.
        /// </summary>
        private void _Damage()
        {
            if (spPoint != null)
            {
                float rate = unit.Character.WeaknessHurtRate();
                sldPercent.value = rate;
                int p = (int)((1f - rate) * 100f);
                lbPercent.text = p.ToString();
            }

            float power = transform.localScale.x / originalScale.x;
            power = Mathf.Min(_weaknessDamageMaxPower, power * _weaknessDamagePower);
            transform.localScale = originalScale * power;
            mainTimer.Redefine(_weaknessDamageEscape);
            state = WeaknessPointState.DamageShaking;
        }

        /// <summary>
        /// Each frame scales the extra size by (1 - elapsed fraction) and applies that to the
        /// current scale, so it shrinks faster than linearly. Example: at 1.5x and half elapsed the
        /// scale becomes 1.25x. When the timer ends it snaps to the original scale and returns to
        /// Working.
        /// </summary>
        private void _DamageShaking()
        {
            if (mainTimer.IsNotExceed())
            {
                mainTimer.Increase(deltaTime);
                float normalized = mainTimer.Current / mainTimer.Total;
                float scale = transform.localScale.x / originalScale.x;
                transform.localScale = originalScale * (1f + (scale - 1f) * (1f - normalized));
            }
            else
            {
                transform.localScale = originalScale;
                state = WeaknessPointState.Working;
            }
        }

        /// <summary>
        /// Hides the children, shows the break status, freezes the unit for weaknessDaytonFrameTime
        /// through TickableMan and starts the fade-out timer.
        /// </summary>
        private void _Break()
        {
            NGUITools.SetActiveChildren(gameObject, false);

            goStatus2.SetActiveEx(true);
            mainTimer.Redefine(_weaknessFadeOutEscape);
            Singleton<CALTAVIA.Fight.TickableMan>.Instance.Freeze(unit, Config.fight.ui.weaknessDaytonFrameTime);
            state = WeaknessPointState.FadeOut;
        }

        /// <summary>
        /// When the fade-out ends, hides the break status, applies full inversion at
        /// _weaknessCameraNegativeMax with the negative color, and starts the inversion timer.
        /// </summary>
        private void _FadeOut()
        {
            mainTimer.Increase(deltaTime);
            if (mainTimer.IsExceed())
            {
                goStatus2.SetActiveEx(false);
                SmartCamera.Instance.InvertColor(_weaknessCameraNegativeMax);
                SmartCamera.Instance.NegativeColor(new Color(0, 0, 0, 255));
                mainTimer.Redefine(_weaknessCameraNegativeEscape);
                state = WeaknessPointState.CameraNegative;
            }
        }

        /// <summary>
        /// The inversion strength is the remaining fraction times the maximum, so with a maximum of
        /// 1 and half the time gone it is 0.5. At the end both camera effects are reset and the
        /// marker goes to Disable.
        /// </summary>
        private void _CameraInvert()
        {
            mainTimer.Increase(deltaTime);
            float percent = mainTimer.RemainNormalized * _weaknessCameraNegativeMax;
            SmartCamera.Instance.InvertColor(percent);
            if (mainTimer.IsExceed())
            {
                SmartCamera.Instance.ResetInvertColor();
                SmartCamera.Instance.ResetNegativeColor();
                state = WeaknessPointState.Disable;
            }
        }

        /// <summary>
        /// Goes straight to Disable without any break effects.
        /// </summary>
        private void _End()
        {
            state = WeaknessPointState.Disable;
        }

        /// <summary>
        /// In each interval the point fades out (alpha follows the remaining fraction) or fades in
        /// (alpha follows the elapsed fraction). On the frame the interval ends, the timer restarts
        /// and the direction flips, and alpha is left as it was for that frame.
        /// </summary>
        private void _Blink()
        {
            blinkTimer.Increase(deltaTime);

            if (blinkTimer.IsExceed())
            {
                blinkTimer.Redefine(_weaknessBlinkInterval);
                blinkDisappear = !blinkDisappear;
            }
            else
            {
                Color c = spPoint.color;
                c.a = blinkDisappear ? blinkTimer.RemainNormalized : blinkTimer.CurrentNormalized;
                spPoint.color = c;
                spRedPoint.color = c;
            }
        }
    }
}
