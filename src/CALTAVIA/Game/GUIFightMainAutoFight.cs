/*
 * Drives the manual/auto fight toggle on the fight screen and the scale animation of the
 * auto-skill panel. Two click handlers change the host player's FightStatus, apply it through
 * _SetFightStauts and save it to the settings. _SetFightStauts starts a grow or shrink animation
 * that Tick advances each frame with the shared _animTimer. When the animation ends,
 * _UpdateFightStatus swaps the manual/auto objects and, in auto mode, starts a delay after which
 * the panel shrinks again. Init must run before Tick, because it captures the panel's full scale,
 * which every animation uses.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Metadata;
using Unique;
using Client.Character;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIFightMainAutoFight : MonoBehaviour
    {
        /// <summary>
        /// After a status change settles, exactly one of goManual and goAuto is active;
        /// _SetFightStauts reads goAuto to tell whether auto visuals are showing.
        /// </summary>
        public UnityEngine.GameObject goManual;
        public UnityEngine.GameObject goAuto;
        public UnityEngine.GameObject goAutoSkill;
        public UnityEngine.GameObject goAutoSkillPanel;
        public UnityEngine.Collider btnSwitchManualAuto;
        public UnityEngine.Collider btnAutoSkill;
        public UnityEngine.GameObject goLock;

        public void Init()
        {
            UIEventUtils.OnClick(btnSwitchManualAuto, Click_SwitchManualAuto);
            UIEventUtils.OnClick(btnAutoSkill, _OnClick_AutoSkill);

            // Full-size scale of the panel: show animations grow back to it, and both animation
            // durations are scaled by the current width relative to it.
            _originalScale = goAutoSkillPanel.transform.localScale;
            _state = PanelAnimState.Anim_None;

            // Applies the dungeon's attack type and the stage's starting status.
            _InitAutoAttack();
            // The lock overlay covers the buttons in the same case, PvP but not tower, in which
            // both click handlers refuse to toggle.
            goLock.SetActiveEx(LockBtn());
        }

        public void UpdateAutoFightStatus()
        {
            _SetFightStauts(PlayerManager.Instance.GetHostPlayer().GetFightStatus());
        }

        private void _InitAutoAttack()
        {
            ConfDungeon dungeon = Config.Get<ConfDungeon>(StageManager.Instance.CurrentDungeonID, true);
            if (dungeon != null)
                _autoAttackType = dungeon.auto_attack_type;
            else
                _autoAttackType = AutoAttackType.AUTO_ATTACK_MANUAL_ONLY; //if nothing to display, use manual as default

            // Manual-only dungeons hide the whole widget; every other type keeps it visible,
            // although forced-auto still ignores clicks.
            gameObject.SetActiveEx(_autoAttackType != AutoAttackType.AUTO_ATTACK_MANUAL_ONLY);

            // With immediate set to true the status is applied with no scale animation, so the
            // panel starts the stage in its final state.
            _SetFightStauts(StageManager.Instance.GetStageInitialFightStatus(), true);
        }

        /// <summary>
        /// Toggles between AutoAttack and AutoSkill; in Manual the status stays as it is but is
        /// still set, applied and saved.
        /// </summary>
        private void _OnClick_AutoSkill()
        {
            // Manual-only and forced-auto dungeons have a fixed status, so clicks do nothing.
            if (_autoAttackType == AutoAttackType.AUTO_ATTACK_MANUAL_ONLY ||
                _autoAttackType == AutoAttackType.AUTO_ATTACK_FORCE_AUTO)
                return;

            //! Can't toggle auto-fight status in pvp (except in guild tower)
            if (StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower())
                return;

            var leader = PlayerManager.Instance.GetHostPlayer();

            //! Player can't toggle auto-fight status when a pare is in leader position
            if (leader.Avatar != leader.CurrentLeader)
                return;
            
            FightStatus status = leader.GetFightStatus();
            if (status == FightStatus.AutoAttack)
            {
                status = FightStatus.AutoSkill;
                // _isAutoSkill remembers the last auto variant so that Click_SwitchManualAuto
                // restores it when leaving Manual.
                _isAutoSkill = true;
            }
            else if (status == FightStatus.AutoSkill)
            {
                status = FightStatus.AutoAttack;
                _isAutoSkill = false;
            }

            leader.SetFightStatus(status);
            _SetFightStauts(status);

            _SaveAutoFightSetting(status);

            // For an auto status, _SetFightStauts has already started the show animation. If the
            // panel was already full size, that animation finished at once and left state None
            // with a 3 s hide delay, which is cut to 1 s here. Example: the panel is fully shown
            // and the player toggles to AutoSkill; the duration is 0, the state is None and the
            // delay becomes 1.0 s.
            if (_state == PanelAnimState.Anim_None)
            {
                _animTimer.Redefine(1.0f);
            }
        }

        public void Click_SwitchManualAuto()
        {
            if (_autoAttackType == AutoAttackType.AUTO_ATTACK_MANUAL_ONLY ||
                _autoAttackType == AutoAttackType.AUTO_ATTACK_FORCE_AUTO)
                return;

            //! Can't toggle auto-fight status in pvp (except in guild tower)
            if (StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower())
                return;

            var leader = PlayerManager.Instance.GetHostPlayer();

            //! Player can't toggle auto-fight status when a pare is in leader position
            if (leader.Avatar != leader.CurrentLeader)
                return;

            FightStatus status = leader.GetFightStatus();

            // Leaving Manual goes to AutoSkill or AutoAttack according to _isAutoSkill; any auto
            // status goes to Manual.
            if (status == FightStatus.Manual)
            {
                if (_isAutoSkill)
                    status = FightStatus.AutoSkill;
                else
                    status = FightStatus.AutoAttack;
            }
            else
                status = FightStatus.Manual;

            leader.SetFightStatus(status);

            _SetFightStauts(status);

            _SaveAutoFightSetting(status);
        }

        /// <summary>
        /// Advances the running animation or the hide delay. Once the timer has run out, Tick does
        /// nothing until something redefines it.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (!_animTimer.IsNotExceed())
                return;

            _animTimer.Increase(deltaTime);

            float factor = _animTimer.CurrentNormalized;

            if (_state == PanelAnimState.Anim_Show)
            {
                // Linear interpolation from the scale at animation start to the full scale.
                // Example: start x 0.4, original 1 and factor 0.5 give 0.4 + 0.6 × 0.5 = 0.7.
                goAutoSkillPanel.transform.localScale = _startScale + (_originalScale - _startScale) * factor;
            }
            else if (_state == PanelAnimState.Anim_Hide)
            {
                // Shrinks linearly from the start scale to zero as factor reaches 1.
                goAutoSkillPanel.transform.localScale = _startScale - _startScale * factor;
            }

            // A finished show or hide is settled through _UpdateFightStatus before the idle check
            // below runs.
            if (_state != PanelAnimState.Anim_None && _animTimer.IsExceed())
            {
                _UpdateFightStatus();
            }

            // In state None the timer holds the delay set by _UpdateFightStatus or the 1 s click
            // delay; when it runs out, the panel shrinks away.
            if (_state == PanelAnimState.Anim_None && _animTimer.IsExceed())
            {
                _StartHideAnimation();
            }
        }

        /// <summary>
        /// Settles an animation: shows the object for the current status, sets state None and, in
        /// auto mode, starts a 3 s delay after which Tick hides the panel.
        /// </summary>
        private void _UpdateFightStatus()
        {
            goAuto.SetActiveEx(_status != FightStatus.Manual);
            goManual.SetActiveEx(_status == FightStatus.Manual);

            //! if player is using auto-fight mode, inactive the panel later
            if (_status != FightStatus.Manual)
            {
                _animTimer.Redefine(3.0f);
            }

            _state = PanelAnimState.Anim_None;
        }
      
        /// <summary>
        /// Records the status and picks how the panel reacts: immediate applies it directly, Manual
        /// shrinks the panel only if auto visuals are showing, and any auto status grows it.
        /// </summary>
        private void _SetFightStauts(FightStatus status, bool immediate = false)
        {
            bool pvpDungeon = StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower();
            _status = status;
            // In PvP stages outside the tower, the auto-skill marker stays on whatever the status.
            goAutoSkill.SetActiveEx(_status == FightStatus.AutoSkill || pvpDungeon);

            if (immediate)
            {
                _UpdateFightStatus();
            }
            else if (_status == FightStatus.Manual)
            {
                // An inactive goAuto means the manual visuals are already up, so there is nothing
                // to hide.
                if (!goAuto.activeSelf)
                    return;

                _StartHideAnimation();
            }
            else
            {
                _StartShowAnimation();
            }
        }

        /// <summary>
        /// Grows the panel from its current scale and swaps to the auto object at the start rather
        /// than at the end.
        /// </summary>
        private void _StartShowAnimation()
        {
            _startScale = goAutoSkillPanel.transform.localScale;
            _state = PanelAnimState.Anim_Show;

            goManual.SetActiveEx(false);
            goAuto.SetActiveEx(true);

            // The duration is the configured full length times the fraction still to grow.
            // Example: with 0.4 s configured and the panel at half width, 0.4 × (1 − 0.5) = 0.2 s.
            // A full-size panel gives 0 and settles at once below.
            float leftFactor = goAutoSkillPanel.transform.localScale.x / _originalScale.x;
            _animTimer.Redefine(Config.fight.ui.battleAuotFightAnimEscape * (1.0f - leftFactor));

            if (_animTimer.Total.IsZero())
            {
                _UpdateFightStatus();
            }
        }

        /// <summary>
        /// Shrinks the panel from its current scale; the manual/auto objects swap only when the
        /// animation ends.
        /// </summary>
        private void _StartHideAnimation()
        {
            _startScale = goAutoSkillPanel.transform.localScale;
            _state = PanelAnimState.Anim_Hide;
            float leftFactor = goAutoSkillPanel.transform.localScale.x / _originalScale.x;
            // The duration scales with the width still shown, so a half-shrunk panel takes half
            // the configured time and a panel already at zero settles at once.
            _animTimer.Redefine(Config.fight.ui.battleAuotFightAnimEscape * leftFactor);

            if (_animTimer.Total.IsZero())
            {
                _UpdateFightStatus();
            }
        }

        private void _SaveAutoFightSetting(FightStatus status)
        {
            Bean<SettingsMan>.Instance.SetFightStatus(status);
        }

        bool LockBtn()
        {
            bool pvpDungeon = StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower();
            return pvpDungeon;
        }

        public enum PanelAnimState
        {
            Anim_None,
            Anim_Show,
            Anim_Hide
        }

        /// <summary>
        /// Shared by the show/hide animations and the idle delay before hiding; _state tells which
        /// one it is timing.
        /// </summary>
        private Counter _animTimer = new Counter(0.0f);

        private PanelAnimState _state = PanelAnimState.Anim_None;

        private AutoAttackType _autoAttackType;
        private FightStatus _status;

        /// <summary>
        /// Starts true, so the first switch out of Manual picks AutoSkill.
        /// </summary>
        private bool _isAutoSkill = true;

        private Vector3 _originalScale;
        private Vector3 _startScale;
    }
}
