/*
 * Drives one fight skill button bound to a virtual joystick key. Presses arrive through PressSkill
 * and only set flags; Tick, called each frame, turns those flags into injected key events on
 * VirtualJoystick, then refreshes the icon, cooldown, gray frame and ready effect from the host
 * player's current avatar, and after a long hold shows a skill tip and a cast-range effect. The
 * key picks the skill shown: X is normal attack or an interactable gadget, A and B are active
 * skills, C is roll, D is eidolon and E is passive. CopyBtnForTutorial adds a temporary overlay
 * collider that forwards presses to PressSkill and removes itself after one release.
 */
using System;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Metadata;
using Unique;
using Unique.StageUnits;
using UnityEngine;
using Time = UnityEngine.Time;
using Object = UnityEngine.Object;
using Unique.Scripts;

namespace CALTAVIA.Game
{
    public class GUIFightMainSkillButton : MonoBehaviour
    {
        public UIButton btn;
        public UISprite icon;
        public UILabel lblCountDown;
        public UISlider sldCountDown;
        public GameObject gray;
        public GameObject casting;
        public GameObject canCast;
        public GameObject locked;
        public UILabel lblLock;
        public GameObject goSilence;
        /// <summary>
        /// Held state for keys other than X; Tick uses it with _pressStartTime to time the tip and
        /// the range effect.
        /// </summary>
        private bool _isPressed = false;
        private VirtualJoystickKey _key;
        private GameObject _tipArea;
        /// <summary>
        /// Id currently displayed, also used as a cache so the icon is only reloaded when it
        /// changes; -9 marks the interact gadget icon.
        /// </summary>
        private int _skillID;
        private SkillCastType _skillCastType;
        private Client.Character.HostPlayer _host;
        private float _pressStartTime;
        private static string _InteractGadgetIcon;
        private static float _ShowSkillRangeGfxTime;
        private bool _showTips = false;
        private bool _showSkillCastRange = false;
        /// <summary>
        /// _isKeyDown and _isKeyUp are one-shot requests that the next Tick injects and clears.
        /// </summary>
        private bool _isKeyDown = false;
        private bool _isKeyUp = false;
        private bool _visible = true;
        /// <summary>
        /// Set when the button shows a locked skill, so the tip passes _unlockStar in place of the
        /// hero's current star.
        /// </summary>
        private bool _futureSkill = false;
        private int _unlockStar = 0;
        private GFX _skillCastRangeGfx = null;

        /// <summary>
        /// Configured values are cached in statics; audio starts disabled with _lastCanCast true,
        /// so the ready sound is turned on only after a change from not ready to ready.
        /// </summary>
        private void Start()
        {
            _InteractGadgetIcon = Config.fight.ui.interactGadgetIcon;
            _ShowSkillRangeGfxTime = Config.fight.ui.showSkillCastRangeTime;
            if (canCast)
            {
                _audio = canCast.GetComponent<MBAudioEventPlayer>();
                _audio.SetEnabledEx(false);
                _lastCanCast = true;
            }
        }

        /// <summary>
        /// Must run before Tick, since Tick and the update methods dereference _host; the D key
        /// starts with an empty countdown.
        /// </summary>
        public void Init(VirtualJoystickKey key, GameObject tipArea)
        {
            _key = key;
            _tipArea = tipArea;
            UIEventListener.Get(btn.gameObject).onPress = PressSkill;
            _host = PlayerManager.Instance.GetHostPlayer();
            if (_key == VirtualJoystickKey.D)
                _SetCountDown(0, 1);
        }

        //当没有英雄拥有该类型技能时，设置为不显示
        public void SetVisible(bool visible)
        {
            _visible = visible;
            gameObject.SetActive(_visible);
        }

        public void Tick()
        {
            // A button hidden through SetVisible skips everything, including key injection.
            if (!_visible) return;
            // Each Tick first resets (X) or clears (other keys) this key's UI state, then injects
            // whatever was queued since the last Tick.
            if (_key == VirtualJoystickKey.X)
            {
                VirtualJoystick.ResetUIKeyButton(_key);
            }
            else
            {
                VirtualJoystick.ClearUIKeyButton(_key);
            }
            if (_isKeyDown)
            {
                VirtualJoystick.InjectUIKeyButton(_key, true);
                _isKeyDown = false;
            }

            // Down is injected before up, so a press and release caught between two Ticks still
            // reach the joystick in order.
            if (_isKeyUp)
            {
                VirtualJoystick.InjectUIKeyButton(_key, false);
                _isKeyUp = false;
            }
            TickTutorialCopyBtn();
            _UpdateButtonState();

            // The tip appears after GUIFightMain.ShowTipTime seconds of holding and the range
            // effect after _ShowSkillRangeGfxTime; the flags make each happen once per hold, and
            // releasing removes both.
            if (_isPressed)
            {
                if (!_showTips && Time.time - _pressStartTime > GUIFightMain.ShowTipTime)
                    _ShowSkillTips();
                if (!_showSkillCastRange && Time.time - _pressStartTime > _ShowSkillRangeGfxTime)
                    _ShowSkillCastRangeGfx(true);
            }
            else if (!_isPressed)
            {
                if (_showTips)
                    _HideSkillTips();
                if (_showSkillCastRange)
                    _ShowSkillCastRangeGfx(false);
            }

            // The range effect follows the avatar's position and rotation every frame while it
            // exists.
            if (_skillCastRangeGfx != null)
            {
                _skillCastRangeGfx.SetPosition((Vector3)_host.Avatar.Position);
                _skillCastRangeGfx.SetRotation(_host.Avatar.Rotation.ToQuaternion());
            }
        }

        private void _ShowSkillTips()
        {
            _showTips = true;
            var hero = _host.Avatar;
            var isHeroDestinyActive = Bean<HeroMan>.Instance.IsHeroDestinyActive(hero.Data.uuid);
            if (!_futureSkill)
                Bean<UITipMan>.Instance.ShowSkillTip(_skillID, hero.Data, hero.GetSkillLevelBySkillId(_skillID), hero.Data.Star, hero.Data.Star, _tipArea, isHeroDestinyActive);
            else
                Bean<UITipMan>.Instance.ShowSkillTip(_skillID, hero.Data, hero.GetSkillLevelBySkillId(_skillID), _unlockStar, hero.Data.Star, _tipArea, isHeroDestinyActive);
        }

        private void _HideSkillTips()
        {
            _showTips = false;
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTip, null);
        }

        /// <summary>
        /// A button disabled while held or with a tip open would otherwise leave the key set and
        /// the tip or range effect showing; the audio reset matches the state set in Start.
        /// </summary>
        private void OnDisable()
        {
            VirtualJoystick.ClearUIKeyButton(_key);
            _isKeyDown = false;
            _isKeyUp = false;
            _isPressed = false;
            if (_showTips)
                _HideSkillTips();
            if (_showSkillCastRange)
                _ShowSkillCastRangeGfx(false);

            if (_audio != null)
            {
                _audio.SetEnabledEx(false);
                _lastCanCast = true;
            }
        }

        /// <summary>
        /// With the avatar's HP at zero, C shows the current leader's roll skill, D keeps showing
        /// the eidolon, and any other key shows an empty countdown, a gray frame and no ready
        /// effect.
        /// </summary>
        void _UpdateButtonStateWhenDead()
        {
            switch (_key)
            {
                case VirtualJoystickKey.C:
                    _UpdateRollSkill(_host.CurrentLeader);
                    break;
                case VirtualJoystickKey.D:
                    _UpdateEdiolonSkill();
                    break;
                default:
                    _SetCountDown(0, 1);
                    _ShowGrayFrame(true);
                    _ShowCanCastGfx(false);
                    break;
            }
        }

        private void _UpdateNormalAttack()
        {
            //交互物特有显示
            if (!StageUnitManager.Instance.GadgetToInteract.IsInvaild())
            {
                if (_skillID != -9)
                {
                    _SetSkillIcon(-9, _InteractGadgetIcon);
                }
                return;
            }
            var skillId = _host.Avatar.GetNormalAttackSkill(0);
            _UpdateIcon(skillId);
        }

        private void _UpdateActiveSkill()
        {
            // The active skill slot is the key's enum value minus one.
            var index = (int)_key - 1;
            var skillId = _host.Avatar.GetActiveSkill(index);
            // Id 0 means no active skill in this slot; the button then shows the hero's next
            // locked skill, or hides if there is none.
            if (skillId == 0)
            {
                _SetFutureSkill(index);
                return;
            }
            var skill = _host.Avatar.GetSkillProcessor().GetSkill(skillId);
            if (skill == null)
            {
                _SetSkillIconVisible(false);
                return;
            }

            _UpdateIcon(skillId);
            // Only active skills pass isSkill, so silence grays the button and shows the silence
            // marker only for A and B.
            _UpdateSkillCoolTime(skill.IsCooling, skill.CoolTime, skill.CurrentCoolTime, true);
        }

        /// <summary>
        /// Takes the hero as a parameter so the dead case can show the current leader's roll skill
        /// in place of the avatar's.
        /// </summary>
        void _UpdateRollSkill(Hero hero)
        {
            if (hero == null)
                return;
            var skillId = hero.GetRollSkill();
            var skill = hero.GetSkillProcessor().GetSkill(skillId);
            if (skill == null)
            {
                _SetSkillIconVisible(false);
                return;
            }

            _UpdateIcon(skillId);
            _UpdateSkillCoolTime(skill.IsCooling, skill.CoolTime, skill.CurrentCoolTime);
        }

        void _UpdateEdiolonSkill()
        {
            var skillId = _host.Avatar.GetEidolonSkill();
            var skill = _host.Avatar.GetSkillProcessor().GetSkill(skillId);
            if (skill == null)
            {
                _SetSkillIconVisible(false);
                return;
            }
            _UpdateIcon(skillId);
            locked.SetActiveEx(false);
            _SetSkillIconVisible(true);
            bool canCast = _host.CanCastEidolonSkill();
            // _lastCanCast holds last frame's effective ready state, so the tutorial trigger fires
            // only on the frame the eidolon turns castable.
            if (!_lastCanCast && canCast)
            {
                Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_BATTLE_EIDOLON_READY);
            }
            _ShowCanCastGfx(canCast);
            _ShowGrayFrame(!canCast);
        }

        void _UpdatePassiveSkill()
        {
            var skillId = _host.Avatar.GetPassiveSkillInSkillList(0);
            var skill = _host.Avatar.GetHaloProcessor().GetHalo(skillId);
            if (skill == null)
            {
                _SetSkillIconVisible(false);
                return;
            }

            _UpdateIcon(skillId);
            // A halo counts as cooling only when it also asks to show its cool time; otherwise it
            // is drawn as ready.
            _UpdateSkillCoolTime(skill.IsCooling && skill.IsShowCoolTime, skill.CoolTime, skill.CurrentCoolTime);
        }

        void _UpdateButtonState()
        {
            var host = _host.Avatar;
            if (host.HPIsZero())
            {
                _UpdateButtonStateWhenDead();
                return;
            }

            switch (_key)
            {
                case VirtualJoystickKey.X:
                    _UpdateNormalAttack();
                    break;
                case VirtualJoystickKey.A:
                case VirtualJoystickKey.B:
                    _UpdateActiveSkill();
                    break;
                case VirtualJoystickKey.C:
                    _UpdateRollSkill(_host.Avatar);
                    break;
                case VirtualJoystickKey.D:
                    _UpdateEdiolonSkill();
                    break;
                case VirtualJoystickKey.E:
                    _UpdatePassiveSkill();
                    break;
            }
        }

        /// <summary>
        /// Shared by active, roll and passive skills: it clears the lock, makes the button visible,
        /// and sets countdown, gray frame, ready effect and silence marker.
        /// </summary>
        private void _UpdateSkillCoolTime(bool isCooling, float coolTime, float currentCoolTime, bool isSkill = false)
        {
            locked.SetActiveEx(false);
            _SetSkillIconVisible(true);
            if (isCooling)
            {
                _SetCountDown(coolTime - currentCoolTime, coolTime);
                _ShowGrayFrame(true);
                _ShowCanCastGfx(false);
            }
            else
            {
                _SetCountDown(0, 1);
                // When off cooldown the ready effect is still shown, but the gray frame covers it
                // while the avatar can't act.
                _ShowGrayFrame(_CanNotCastSkill(isSkill));
                _ShowCanCastGfx(true);
            }

            var host = _host.Avatar;
            var show = isSkill && host.IsSilence;
            goSilence.SetActiveEx(show);
        }

        private bool _CanNotCastSkill(bool isSkill = false)
        {
            var host = _host.Avatar;
            // && binds tighter than ||, so silence blocks only when isSkill is true; control,
            // flying, getting up and rooting block every key.
            return host.IsControlled() || host.IsFlying() || host.IsGettingUp() || host.IsRooted() || isSkill && host.IsSilence;
        }

        private void _UpdateIcon(int skillID)
        {
            // Going from the gadget back to the attack reloads the icon, because -9 never equals a
            // real skill id.
            if (_skillID == skillID)
                return;

            var confSkill = Config.Get<ConfSkill>(skillID);
            if (confSkill != null)
            {
                _SetSkillIcon(skillID, confSkill.icon_path);
                return;
            }
            // An unknown skill id passes a null path, which hides the icon sprite in
            // _SetSkillIcon.
            _SetSkillIcon(skillID, null);
        }

        private int _GetActiveSkillCount()
        {
            int[] activeSkills = _host.Avatar.GetActiveSkills();
            if (activeSkills == null)
                return 0;

            return activeSkills.Length;
        }

        /// <summary>
        /// Returns the first of the hero data's active skills that is not yet unlocked, or 0 when
        /// all are unlocked or there is no data.
        /// </summary>
        private int _GetFutureActiveSkill(int index)
        {
            var hero = _host.Avatar.Data;
            var skills = hero?.ActiveSkills;
            var num = skills?.Length ?? 0;
            for (int i = 0; i < num; i++)
            {
                var skill = skills[i];
                if (!hero.IsSkillUnlocked(skill))
                {
                    return skill;
                }
            }
            return 0;
        }

        private void _SetFutureSkill(int index)
        {
            var id = _GetFutureActiveSkill(index);
            if (id > 0)
            {
                // Leaving early when the same locked skill is already shown keeps the lock label
                // and star from being rebuilt every frame.
                if (id == _skillID)
                    return;
                _UpdateIcon(id);
                _SetSkillIconVisible(true);
                sldCountDown.SetSliderValueEx(0);
                lblCountDown.SetActiveEx(false);
                _ShowGrayFrame(false);
                _ShowCanCastGfx(false);
                locked.SetActiveEx(true);
                _unlockStar = _host.Avatar.Data.GetSkillUnlockStar(id);
                // The localized unlock text is formatted with the star level needed to unlock the
                // skill.
                lblLock.SetTextEx(string.Format(Locale.L("ui.battle.skill.unlock"), _unlockStar));
                _futureSkill = true;
            }
            else
            {
                _SetSkillIconVisible(false);
            }
        }

        private void _SetSkillIconVisible(bool value)
        {
            // Deactivating the object also runs OnDisable; _visible stays true, so the owner's
            // Tick keeps running and can show the button again when the skill returns.
            gameObject.SetActive(value); //直接设置GO不可见，因为还有子节点
        }

        void _SetSkillIcon(int skillID, string iconPath)
        {
            // The id is stored even when icon is missing, so _UpdateIcon's cache still holds.
            _skillID = skillID;
            if (icon != null)
            {
                icon.SetSpriteEx(iconPath);
                icon.SetActiveEx(!iconPath.IsNullOrEmpty());
            }
            else
            {
                LogMan.Warning($"no SkillDisplayConfig, id={skillID}");
            }
        }

        /// <summary>
        /// Last whole number written to the label, so the text is rewritten only when the displayed
        /// second changes; -1 means no countdown is shown.
        /// </summary>
        private int _lastCountDown = -1;
        void _SetCountDown(float remain, float total)
        {
            // If either countdown widget is missing, the countdown isn't drawn at all.
            if (sldCountDown == null || lblCountDown == null)
                return;

            if (remain > 0)
            {
                // For example, coolTime 8 and currentCoolTime 5.3 give remain 2.7, label "3" and
                // slider 2.7 / 8 ≈ 0.34.
                var countDown = Mathf.CeilToInt(remain); //向上取整
                if (_lastCountDown != countDown)
                {
                    _lastCountDown = countDown;
                    lblCountDown.SetTextEx(countDown.ToString());
                }
                sldCountDown.SetSliderValueEx(remain / total);
                lblCountDown.SetActiveEx(true);
            }
            else
            {
                _lastCountDown = -1;
                sldCountDown.SetSliderValueEx(0);
                lblCountDown.SetActiveEx(false);
            }
        }

        void _ShowGrayFrame(bool show)
        {
            gray.SetActiveEx(show);
        }

        private MBAudioEventPlayer _audio = null;
        private bool _lastCanCast = true;
        void _ShowCanCastGfx(bool show)
        {
            if (canCast != null)
            {
                // The ready effect also needs the button itself enabled.
                var value = show && btn.GetEnabledEx();
                canCast.SetActive(value);
                // XOR is true only when the effective state changes, so the audio component is
                // switched only on transitions.
                if (_lastCanCast ^ value)
                {
                    _audio.SetEnabledEx(value);
                }
                _lastCanCast = value;
            }
        }

        private void PressSkill(GameObject go, bool pressed)
        {
            // X has no long press: press and release map straight to key down and key up.
            if (_key == VirtualJoystickKey.X)
            {
                _isKeyDown = pressed;
                _isKeyUp = !pressed;
                return;
            }

            _isPressed = pressed;
            if (_isPressed)
                _pressStartTime = Time.time;
            // Releasing off the button cancels the cast. A release while a range effect exists
            // sends a key up (long press), otherwise a key down (tap); PressSkill runs before Tick
            // removes the effect, so a hold that reached the range time counts as long only for
            // direction skills with skill effects on.
            if (!_isPressed && UICamera.hoveredObject == go)
            {
                CastSkill(_skillCastRangeGfx == null);
            }
        }

        private void _ShowSkillCastRangeGfx(bool show)
        {
            // The flag is set even when no effect is made (effects off, dead avatar, or a skill
            // that isn't direction-cast), so Tick doesn't retry every frame.
            _showSkillCastRange = show;

            // Any existing effect is always destroyed first, so showing again builds a fresh one.
            if (_skillCastRangeGfx != null)
            {
                _skillCastRangeGfx.Destroy();
                _skillCastRangeGfx = null;
            }

            if(!Bean<SettingsMan>.Instance.SkillGfxOn)
                return;

            if (show && !_host.Avatar.HPIsZero())
            {
                var skill = _host.Avatar.GetSkillProcessor().GetSkill(_skillID);
                if (skill != null && skill.SkillCastType == SkillCastType.Direction)
                {
                    ResourceGameObjectTag tag = (_host != null && _host.Avatar != null) ? _host.Avatar.ResourceTag : ResourceGameObjectTag.INVALID;
                    _skillCastRangeGfx = GFXManager.Instance.CreateGFX(null, tag);
                    _skillCastRangeGfx.Load(skill.SkillCastRangeGFXPath, PrefabQuality.High);
                    _skillCastRangeGfx.SetPosition((Vector3)_host.Avatar.Position);
                    _skillCastRangeGfx.SetRotation(_host.Avatar.Rotation.ToQuaternion());
                    // A zero configured scale falls back to unit scale.
                    Vector3 scale = skill.SkillCastRangeScale.IsZero() ? Vector3.one : (Vector3)skill.SkillCastRangeScale;
                    _skillCastRangeGfx.SetScale(scale);
                    _skillCastRangeGfx.Play();
                }
            }
        }

        public void CastSkill(bool shortClick = true)
        {
            var host = _host.Avatar;
            // Matching the dead display, only C casts from the current leader when the avatar's HP
            // is zero.
            if (host.HPIsZero() && _key == VirtualJoystickKey.C)
            {
                host = _host.CurrentLeader;
            }
            if (host == null)
                return;

            var skill = host.GetSkillProcessor().GetSkill(_skillID);

            // A missing or cooling skill does nothing; while silenced, only roll skills cast, and
            // any other skill shows a silence warning above the hero.
            if (skill != null && !skill.IsCooling)
            {
                if (host.IsSilence && !skill.Data.IsRollSkill)
                {
                    var guiDynamicInfo = Bean<UIMan>.Instance.GetWindow<GUIFightDynamicInfo>(WindowID.WinFightDynamicInfo);
                    guiDynamicInfo.ShowHeadBuffWarning(Config.damagenumber.silenceText, host.ID);
                }
                else
                {
                    if (shortClick)
                        _isKeyDown = true;
                    else
                        _isKeyUp = true;
                }
            }
        }

        GameObject btnColliderCopy;
        bool isTutorialBegin;

        /// <summary>
        /// Builds a new UIPanel under the UI root with a child box collider that matches the
        /// button's world position, rotation, scale and collider, so presses can reach it above the
        /// tutorial mask once TickTutorialCopyBtn raises its sorting order.
        /// </summary>
        public void CopyBtnForTutorial()
        {
            //创建副本Go，也是一种屏蔽操作？不是，但至少有一个显示输入层级，并且设置box collider
            var window = new GameObject("skill_button_copy");
            window.transform.parent = Bean<UIMan>.Instance.GetRoot().transform;
            window.layer = LayerConstants.UILayer;
            window.transform.localPosition = Vector3.zero;
            window.transform.rotation = Quaternion.identity;
            window.transform.localScale = Vector3.one;
            window.AddComponent<UIPanel>();
            btnColliderCopy = window;

            //最初放在按钮下方，但会影响到屏蔽按钮的demo list，因此改为放在副本窗口下，然后调整大小
            var goBoxCollider = new GameObject("btn_collider");
            goBoxCollider.layer = LayerConstants.UILayer;
            goBoxCollider.transform.parent = window.transform;
            goBoxCollider.transform.position = btn.transform.position;
            goBoxCollider.transform.rotation = btn.transform.rotation;
            goBoxCollider.transform.localScale = Vector3.one;

            //scale值可能不为1，需要修正
            Vector3 localScale = goBoxCollider.transform.lossyScale;
            Vector3 btnScale = btn.transform.lossyScale;
            // Makes the copy's world scale match the button's: if the copy's lossyScale is 0.5 and
            // the button's is 1, the local scale becomes 2.
            goBoxCollider.transform.localScale = new Vector3(btnScale.x / localScale.x, btnScale.y / localScale.y, btnScale.z / localScale.z);

            //设置collider
            var btnCollider = btn.GetComponent<BoxCollider>();
            var colliderCopy = goBoxCollider.AddComponent<BoxCollider>();
            colliderCopy.isTrigger = true;
            // Assumes the button has a BoxCollider; the copy reuses its center and size.
            colliderCopy.center = btnCollider.center;
            colliderCopy.size = btnCollider.size;

            //添加碰撞窗口
            goBoxCollider.AddComponent<UIWidget>();
            UIEventListener.Get(goBoxCollider).onPress = OnTutorialBtnPress;
        }

        void TickTutorialCopyBtn()
        {
            //开启教程事件共需要三次updatepoint，第一次开启屏蔽窗口，第二次开启遮罩和提示（mask special的Tick），第三次检测是否开启事件
            if (btnColliderCopy != null && !isTutorialBegin)
            {
                GUITutorialMaskSpecial window = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
                if(window != null && window.IsTracking())
                {
                    btnColliderCopy.GetComponent<UIPanel>().sortingOrder = Bean<UIMan>.Instance.depthMan.GetMaxDepth() + 200;
                    isTutorialBegin = true;
                }
            }  
        }

        void OnTutorialBtnPress(GameObject go, bool pressed)
        {
            // Presses go through the same logic as the real button, with go being the copy's
            // collider, so the hover check in PressSkill compares against the copy.
            PressSkill(go, pressed);
            if (pressed)
            {
                //按下按钮，通知教程彻底开启
                GUITutorialMaskSpecial window = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
                if (window != null)
                {
                    window.StopTutorialStep();
                }
            }
            else
            {
                //松开按钮，销毁按钮屏蔽窗口，并且只允许使用一次
                btnColliderCopy.DestroyEx();
                btnColliderCopy = null;
                isTutorialBegin = false;
            }
        }
    }
}
