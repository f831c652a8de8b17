/*
 * Drives one skill button for the hero in a given slot of a player's lineup. It shows the skill
 * icon, a cooldown fill and countdown, gray and can-cast frames, a locked state and a long-press
 * tip. Init binds the player and slot, then SetSkill or SetLockedSkill chooses what the button
 * shows. Tick must run every frame: it notices a changed hero in the slot, refreshes the cooldown
 * visuals and opens or closes the tip. SetSkill and SetLockedSkill store their data even while the
 * button is hidden, so SetVisible can replay the last one when it shows again.
 */
using UnityEngine;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 竞技场和世界boss专用（UIAtlas）
    /// </summary>
    public class GUIArenaSkillButton : MonoBehaviour
    {
        public UIButton btn;
        public UISprite icon;
        public UILabel lblCountDown;
        public UISprite sprCountDown;
        public GameObject gray;
        public GameObject casting;
        public GameObject canCast;
        public GameObject locked;
        public UILabel lblLock;

        /// <summary>
        /// Set by PressSkill; Tick opens the tip once the press has lasted longer than
        /// GUIFightMain.ShowTipTime and closes it on release.
        /// </summary>
        bool _isPressed = false;
        bool _showTips = false;
        /// <summary>
        /// Passed to the tip manager; when it is null at Init the press handler is never
        /// registered, so no tip can open.
        /// </summary>
        GameObject _tipArea;
        Hero _hero;
        Skill _skill;
        Player _player;
        /// <summary>
        /// Last requested skill id, kept even while hidden so SetVisible can replay it.
        /// </summary>
        int _skillID;
        bool _visible = true;
        float _pressStartTime;
        int _index;
        int _skillIndex;
        /// <summary>
        /// Set by SetLockedSkill; SetVisible then replays SetLockedSkill instead of SetSkill, and
        /// the tip is given _unlockGrade in place of the hero's grade.
        /// </summary>
        bool _futureSkill = false;
        int _unlockGrade = 0;

        /// <summary>
        /// index selects the hero through Player.GetHero, and skillIndex is used only when Tick
        /// finds a new hero and asks it for its active skill at that index. Visibility follows
        /// whether the slot holds a hero.
        /// </summary>
        public void Init(GameObject tipArea, Player player, int index, int skillIndex)
        {
            _player = player;
            _index = index;
            _skillIndex = skillIndex;
            _tipArea = tipArea;
            if (tipArea != null)
            {
                UIEventListener.Get(btn.gameObject).onPress = PressSkill;
            }

            _hero = _player.GetHero(index);

            SetVisible(_hero != null);
        }

        /// <summary>
        /// Shows a skill that is not yet unlocked: its icon with no cooldown fill, no gray frame or
        /// cast effect, and the lock label formatted with the unlock grade. The fields are stored
        /// before the visibility check so SetVisible can apply them later.
        /// </summary>
        public void SetLockedSkill(int skillID, int unlockGrade)
        {
            _skillID = skillID;
            _unlockGrade = unlockGrade;

            _futureSkill = true;
            if (!_visible) return;

            _SetSkillIconVisible(true);
            _UpdateIcon(_skillID);
            sprCountDown.fillAmount = 0;
            lblCountDown.SetActiveEx(false);
            _ShowGrayFrame(false);
            _ShowCanCastGfx(false);
            locked.SetActiveEx(true);
            lblLock.SetTextEx(string.Format(Locale.L("ui.battle.skill.unlock"), _unlockGrade));
        }

        /// <summary>
        /// Resolves the skill through the hero's skill processor, and a null result hides the icon.
        /// The final Tick cannot loop back here through Tick's hero check, because _hero already
        /// matches the slot at this point.
        /// </summary>
        public void SetSkill(int skillID)
        {
            if (_hero == null) return;

            _skillID = skillID;
            _skill = _hero.GetSkillProcessor().GetSkill(_skillID);

            // _skill is stored before this return, so Tick's cooldown logic has the right skill
            // even while the button is hidden.
            if (!_visible) return;

            locked.SetActiveEx(false);

            if (_skill == null)
            {
                _SetSkillIconVisible(false);
            }
            else
            {
                _SetSkillIconVisible(true);
                _UpdateIcon(_skillID);
            }
            Tick();
        }

        public bool IsShowingTip()
        {
            return _showTips;
        }

        /// <summary>
        /// Shows or hides the whole GameObject; showing it again replays whichever of
        /// SetLockedSkill or SetSkill was last chosen.
        /// </summary>
        public void SetVisible(bool visible)
        {
            _visible = visible;
            gameObject.SetActive(_visible);
            if (_visible)
            {
                // 当_visible=false的时候会导致Tick停止，此时外面设的SetSkill、UpdateIcon无法生效，因此需要调用类似SetActive之类的刷新，此类函数需要在_visible=true时起效
                if (_futureSkill) SetLockedSkill(_skillID, _unlockGrade);
                else SetSkill(_skillID);
            }
        }

        public void SetEnable(bool enable)
        {
            _ShowGrayFrame(!enable);
        }

        /// <summary>
        /// Compares the slot's current hero with the cached one, so a swapped hero rebinds the
        /// button to its active skill at _skillIndex. Example: if ShowTipTime were 0.5 and a press
        /// began at time 10.0, the tip would open on the first Tick after 10.5 and close on the
        /// first Tick after release.
        /// </summary>
        public void Tick()
        {
            if (_player.GetHero(_index) != _hero) //可能上场英雄变了
            {
                _hero = _player.GetHero(_index);
                SetVisible(_hero != null);
                if (_hero != null) SetSkill(_hero.GetActiveSkill(_skillIndex));
            }
            // 可能没有上场英雄
            if (_hero == null) return;

            _UpdateButtonState();

            if (_isPressed && !_showTips &&
                Time.time - _pressStartTime > GUIFightMain.ShowTipTime)
            {
                _ShowSkillTips();
            }
            else if (!_isPressed && _showTips)
            {
                _HideSkillTips();
            }
        }

        /// <summary>
        /// Destiny state and skill level come from the hero. For a locked skill the unlock grade is
        /// passed in the first grade slot, and the hero's real grade in the second.
        /// </summary>
        void _ShowSkillTips()
        {
            _showTips = true;

            bool isDestinyActive = Bean<HeroMan>.Instance.IsHeroDestinyActive(_hero.Data.uuid);
            Bean<UITipMan>.Instance.ShowSkillTip(_skillID, _hero.Data, _hero.GetSkillLevelBySkillId(_skillID), _futureSkill ? _unlockGrade : _hero.Data.grade, _hero.Data.grade, _tipArea, isDestinyActive,true,true);
        }

        void _HideSkillTips()
        {
            _showTips = false;
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTip);
        }

        /// <summary>
        /// Clears the press so the button cannot reopen the tip when it is enabled again, and
        /// closes any tip that is open.
        /// </summary>
        void OnDisable()
        {
            _isPressed = false;
            if (_showTips)
            {
                _HideSkillTips();
            }
        }

        /// <summary>
        /// While cooling, the fill and number show the time left and the frame is gray. Example:
        /// CoolTime 8 and CurrentCoolTime 3 give 5 left, fill 5/8 = 0.625 and label 5. When ready,
        /// the frame is gray only if the hero cannot act.
        /// </summary>
        void _UpdateButtonState()
        {
            if (_skill == null) return;
            if (_skill.IsCooling)
            {
                _SetCountDown(_skill.CoolTime - _skill.CurrentCoolTime, _skill.CoolTime);
                _ShowGrayFrame(true);
                _ShowCanCastGfx(false);
            }
            else
            {
                _SetCountDown(0, 1f);
                _ShowGrayFrame(_CanNotCastSkill());
                _ShowCanCastGfx(true);
            }
        }

        /// <summary>
        /// True while the hero is controlled, flying, getting up or rooted; it grays a skill that
        /// is otherwise ready.
        /// </summary>
        bool _CanNotCastSkill()
        {
            return _hero.IsControlled() || _hero.IsFlying() || _hero.IsGettingUp() || _hero.IsRooted();
        }

        /// <summary>
        /// A skill id with no ConfSkill entry passes a null icon path.
        /// </summary>
        void _UpdateIcon(int skillID)
        {
            var conf = Config.Get<ConfSkill>(skillID);
            if (conf != null)
            {
                _SetSkillIcon(skillID, conf.icon_path);
            }

            else
            {
                _SetSkillIcon(skillID, null);
            }
        }
        void _SetSkillIconVisible(bool value)
        {
            gameObject.SetActive(value);
        }
        /// <summary>
        /// Also overwrites _skillID with the id it is given.
        /// </summary>
        void _SetSkillIcon(int skillID, string iconPath)
        {
            _skillID = skillID;
            if (icon != null)
            {
                icon.SetSpriteEx(iconPath);
            }
            else
            {
                LogMan.Warning("no SkillDisplayConfig, id=" + skillID);
            }
        }

        /// <summary>
        /// Changes nothing if either widget is missing. The fill is remain / total and the label
        /// rounds up, so 0.2 seconds left still shows 1; zero or less hides the label.
        /// </summary>
        void _SetCountDown(float remain, float total)
        {
            if (sprCountDown == null || lblCountDown == null) return;
            if (remain > 0)
            {
                sprCountDown.fillAmount = remain / total;
                lblCountDown.SetActiveEx(true);
                lblCountDown.text = Mathf.CeilToInt(remain).ToString();
            }
            else
            {
                sprCountDown.fillAmount = 0;
                lblCountDown.SetActiveEx(false);
            }
        }

        void _ShowGrayFrame(bool show)
        {
            gray.SetActiveEx(show);
        }

        void _ShowCanCastGfx(bool show)
        {
            // The can-cast effect appears only when it is requested and the button is enabled.
            if (canCast != null) canCast.SetActive(show && btn.GetEnabledEx());
        }

        /// <summary>
        /// Registered as the press handler in Init; it only records the state and the time, and
        /// Tick acts on them.
        /// </summary>
        public void PressSkill(GameObject go, bool pressed)
        {
            _isPressed = pressed;
            if (_isPressed) _pressStartTime = Time.time;
        }
    }
}
