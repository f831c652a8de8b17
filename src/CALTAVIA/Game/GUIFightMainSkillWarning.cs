/*
 * Shows a countdown bar for a caster's skill that has a slider. A CastSkill event records the
 * skill's start and end times on the stage clock. Tick shows the bar once the start time passes,
 * fills the slider and the remaining-seconds label, and hides the bar at the end or when the
 * caster switches skill. Hiding before the end time first enters an interrupt phase, which tints
 * the life bar and keeps the bar up for a configured time. Init subscribes to the event and
 * Destroy unsubscribes.
 */
using UnityEngine;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unity = CALTAVIA.Unity;
using Unique;
using Metadata;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public class GUIFightMainSkillWarning : MonoBehaviour
    {
        public UISprite monsterIcon;

        public UISlider sldCountDown;

        public UISprite spLifeFront;

        public UILabel lblCountDown;

        /// <summary>
        /// float.MaxValue marks that no warning is pending, so the time comparisons in Tick never
        /// fire.
        /// </summary>
        private float _endTime = float.MaxValue;
        private float _startTime = float.MaxValue;
        private bool _isIncress;

        private bool _isShowing = false;

        private bool _isInterrupt = false;
        private Unique.Counter _interruptCounter = new Unique.Counter(0);

        private Character _caster;
        private int _skillID;

        private Color _originalColor;

        public void Init()
        {
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.CastSkill, _OnSkillCasted);

            _ShowWarning(false);
        }

        public void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.CastSkill, _OnSkillCasted);
        }

        private void _OnSkillCasted(StageEvent e)
        {
            Fight.CastSkillEvent castEvent = e as Fight.CastSkillEvent;

            // A cast that arrives while a warning is showing is ignored.
            if (!_isShowing && castEvent.Skill.HasSlider && castEvent.Skill.ShowSlider)
            {
                Character caster = Character.GetCharacter(castEvent.CasterID);
                if (caster == null) return;
                _caster = caster;

                _isIncress = !castEvent.Skill.IsSliderRightToLeft;

                _startTime = castEvent.Skill.SliderStartTime + StageManager.Instance.time;
                _endTime = castEvent.Skill.SliderEndTime + StageManager.Instance.time;
                _skillID = castEvent.Skill.ID;
            }
        }

        public void Tick()
        {
            if(_isInterrupt)
            {
                _interruptCounter.Increase(Time.deltaTime);
                if(_interruptCounter.IsExceed())
                {
                    // _isInterrupt is still true during this _ShowWarning call, so the call skips
                    // the interrupt branch and really hides the bar. The flag is cleared only
                    // afterwards.
                    spLifeFront.color = _originalColor;
                    _ShowWarning(false);
                    _isInterrupt = false;
                }
            }
            else
            {
                if (!_isShowing && StageManager.Instance.time > _startTime)
                {
                    monsterIcon.SetSpriteEx(_caster.GetIconSpriteName());

                    _ShowWarning(true);
                }
                else if (_isShowing && StageManager.Instance.time > _endTime)
                {
                    _ShowWarning(false);
                }

                if (_isShowing)
                {
                    if(_caster.GetEffectingSkillID() != _skillID)
                    {
                        _ShowWarning(false);
                    }
                    else
                    {
                        // Example: start 10, end 14 and time 11 give 0.25, so the slider reads
                        // 0.25 or 0.75 by direction and the label reads 3.0.
                        float frac = (StageManager.Instance.time - _startTime) / (_endTime - _startTime);
                        sldCountDown.SetSliderValueEx(_isIncress ? frac : 1 - frac);
                        lblCountDown.SetTextEx((_endTime - StageManager.Instance.time).ToString("F1"));
                    }
                }
            }
        }

        void _ShowWarning(bool show)
        {
            _isShowing = show;

            if (!_isShowing)
            {
                // Only an early hide outside an interrupt becomes an interrupt. The return keeps
                // the object active during that phase.
                if (!_isInterrupt && _endTime != float.MaxValue && StageManager.Instance.time < _endTime)
                {
                    _isInterrupt = true;
                    _interruptCounter.Redefine(Config.fight.ui.bossSkillWarningInterruptFadeEscape);
                    _originalColor = spLifeFront.color;
                    spLifeFront.SetColorEx(Config.fight.ui.bossSkillWarningInterruptColor);
                    return;
                }

                _startTime = float.MaxValue;
                _endTime = float.MaxValue;
            }

            gameObject.SetActive(show);
        }
    }
}
