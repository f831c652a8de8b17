/*
 * Drives one hero slot on the fight screen, bound to a player's hero at an index. Each Tick
 * refreshes HP, rage, cooldown, castable and death state, buffs, silence, the main-hero marker and
 * the transform icon. A click queues an ultimate-skill request, which _TickKeyDown turns into an
 * injected virtual joystick key on the next Tick; a long press shows a skill tip. Partner is
 * re-read from the player every Tick, so a hero change at that index rebinds the slot. Init binds
 * the button handlers, and Tick does nothing until SetHeroIndex gives it a player.
 */
using Client;
using CALTAVIA.Unity;
using LuaInterface;
using Unique;
using Unique.Scripts;
using UnityEngine;
using Client.Character;
using Metadata;
using Client.StageUnits;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIFightMainHeroInfo : MonoBehaviour
    {
        public UISlider sldHP;
        public UILabel lblHP;
        public UISlider sldCountDown;
        public UISlider sldRage;

        public UILabel lblCountDown;
        public UIUnifiedIcon icon;
        public UIButton btn;
        
        /// <summary>
        /// Owner of the shown hero; Tick skips all work while it is null.
        /// </summary>
        public Client.Character.Player _player;
        /// <summary>
        /// Index passed to GetHero; below 3 it also picks the joystick key, UIKeyButton1 plus this
        /// index.
        /// </summary>
        public int _heroIndex;
        
        public GameObject gray;
        public GameObject canSwitch;
        public GameObject mainHeroGfx;

        public GUIFightBuffIconList buffIconList;
		public GameObject goSilence;

        public UISprite spFrame;

        public GameObject goDeathFlag = null;

        public GameObject goWorldBossRoot = null;
        public UILabel lbWorldBossDamageRate = null;

        /// <summary>
        /// Hero currently shown; only _SetPartner assigns it, and it rebuilds the icon, rage and
        /// buff list when the hero changes.
        /// </summary>
        public Hero Partner
        {
            get;
            private set;
        }
        
        /// <summary>
        /// While true, CastUltiSkill does nothing and _ShowCanSwitchGfx keeps the can-switch effect
        /// off.
        /// </summary>
        bool needTutorialForbid = false;
        
        bool _isPressed = false;
        /// <summary>
        /// Time.time of the last press; holding the press longer than GUIFightMain.ShowTipTime
        /// shows the tip.
        /// </summary>
        float _pressStartTime;

        bool _showTips = false;

        /// <summary>
        /// Rage bar animation lasting 0.4 seconds of Tick's deltaTime, running from _srcRage to
        /// _dstRage, both fractions of Hero.MaxRage.
        /// </summary>
        Unique.Counter _rageTimer = new Unique.Counter(0.4f);
        float _srcRage;
        float _dstRage;

        bool _visible = true;
        /// <summary>
        /// Starts at -1 so the first cooldown value always writes the label; afterwards the label
        /// is written only when the rounded-up seconds change.
        /// </summary>
        int _lastCountDownTime = -1;

        MBAudioEventPlayer _audio = null;
        /// <summary>
        /// Last state pushed to the audio player; it starts true so that the first
        /// _ShowCanSwitchGfx(false) turns the audio off.
        /// </summary>
        bool _hasPlayedAudio = true;
        GameObject _tipArea;

        /// <summary>
        /// Pending ultimate-skill request, set by CastUltiSkill and consumed by _TickKeyDown.
        /// </summary>
        bool _isKeyDown = false;
        /// <summary>
        /// Transform present last drawn on the icon; it is compared with Partner's each Tick so the
        /// icon is redrawn only on a change.
        /// </summary>
        Metadata.NPCPresentTemplate _transformPresent = null;

        bool _canCastUltiSkill = false;

        /**
         * tipArea : 用于快照技能tips的区域
         * */
        public void Init(GameObject tipArea, bool canCastUltiSkill)
        {
            // 绑定技能触发事件
            _canCastUltiSkill = canCastUltiSkill;
            // The click handler is bound only when casting is allowed, while the press handler is
            // always bound, so the tip works either way.
            if (canCastUltiSkill)
                btn.OnClick(_Click);
            if (btn != null)
                btn.GetComponent<UIButtonScale>().SetEnabledEx(canCastUltiSkill);
            btn.OnPress(_Press);

            _tipArea = tipArea;
            
            // 初始隐藏倒计时
            lblCountDown.SetActiveEx(false);
        }
        
        /// <summary>
        /// The slot shows only when visible is set and a Partner exists; Tick does nothing while
        /// _visible is false.
        /// </summary>
        public void SetVisible(bool visible)
        {
            _visible = visible;
            gameObject.SetActive(Partner != null && _visible);
        }

        /// <summary>
        /// Hides without touching _visible, so passing true restores whatever SetVisible last
        /// chose.
        /// </summary>
        public void TemporarySetVisible(bool visible)
        {
            if (!visible)
                gameObject.SetActive(false);
            else
                gameObject.SetActive(Partner != null && _visible);
        }

        /// <summary>
        /// Clears this slot's UI key on every call; if a request is pending and a Partner exists,
        /// it injects one pressed key and drops the request. Slots at index 3 or higher, or with
        /// casting disabled, never inject.
        /// </summary>
        void _TickKeyDown()
        {
            if (_canCastUltiSkill && _heroIndex < 3)
            {
                VirtualJoystickKey key = VirtualJoystickKey.UIKeyButton1 + _heroIndex;
                VirtualJoystick.ClearUIKeyButton(key);
                if (_isKeyDown && Partner != null)
                {
                    _isKeyDown = false;
                    VirtualJoystick.InjectUIKeyButton(key, true);
                }
            }
        }

        public void Tick(float deltaTime)
        {
			if (!_visible || _player == null)
                return;
            
            _TickKeyDown();

            // Compares by reference, so the slot rebinds when the player's hero at this index
            // changes.
            if (_player.GetHero(_heroIndex) != Partner)
            {
                _SetPartner(_player.GetHero(_heroIndex));
            }

            if (Partner == null)
                return;

            // A dead hero skips the rage, cooldown and status updates; _UpdateHP then greys the
            // slot and empties the rage bar.
            if (!Partner.HPIsZero())
            {
                _UpdateRage(deltaTime);
                _UpdateCoolDownTime(Partner.UltiSkillCoolTime);
                _UpdateStatus();
            }

            _UpdateHP();
            _UpdateAvatarGfx();

            // The tip shows once a press has lasted longer than ShowTipTime and hides on release.
            if (_isPressed && !_showTips && Time.time - _pressStartTime > GUIFightMain.ShowTipTime)
                _ShowSkillTips();
            else if (!_isPressed && _showTips)
                _HideSkillTips();

            if (buffIconList != null)
            {
                buffIconList.Tick(deltaTime);
            }
			goSilence.SetActiveEx(Partner.IsSilence);

            _UpdateTransformIcon();
        }
       
        /// <summary>
        /// Only queues the request; a silenced Partner still queues it after the warning is shown.
        /// </summary>
        public void CastUltiSkill()
        {
            if (needTutorialForbid)
                return;

            if (Partner == null)
                return;

            if (Partner.IsSilence)
            {
                //显示技能禁用
                GUIFightDynamicInfo win = Bean<UIMan>.Instance.GetWindow<GUIFightDynamicInfo>(WindowID.WinFightDynamicInfo);
                win.ShowHeadBuffWarning(Config.damagenumber.silenceText,Partner.ID);
            }

            _isKeyDown = true;
        }

        /**
         * player : 英雄的主人
         * index  : 0 ~ 2,对应主角、搭档1、搭档2
         * 
         * 要求主人已挂载
         * */
        public void SetHeroIndex(Player player, int index)
        {
            // A null player clears the slot through _SetPartner(null).
            _player = player;
            _heroIndex = index;

            if (player == null)
            {
                _SetPartner(null);
            }
            else
            {
                _SetPartner(_player.GetHero(index));
            }
        }

        /// <summary>
        /// Picks the frame sprite by Quality, indexing the configured array at Quality minus 1:
        /// e.g. Quality 3 needs at least 3 entries and uses element 2. The frame is left unchanged
        /// when the array is missing or too short, or, for the normal frame, when Quality is 0 or
        /// less.
        /// </summary>
        public void ActiveDestiny(bool active)
        {
            if (Partner == null)
                 return;

            if (active)
            {
                if (Config.fight.ui.destinyQualityFrame != null && !(Config.fight.ui.destinyQualityFrame.Length < Partner.Data.Quality))
                {
                    spFrame.SetSpriteEx(Config.fight.ui.destinyQualityFrame[(Partner.Data.Quality) - 1]);
                }
            }
            else
            {
                if (Config.fight.ui.normalQualityFrame != null && Partner.Data.Quality > 0 && !(Config.fight.ui.normalQualityFrame.Length < Partner.Data.Quality))
                {
                    spFrame.SetSpriteEx(Config.fight.ui.normalQualityFrame[(Partner.Data.Quality) - 1]);
                }
            }
        }

        /// <summary>
        /// The icon, rage baseline and buff list are rebuilt only when the hero changes, but
        /// visibility, the destiny frame and the world boss panel are refreshed on every call.
        /// </summary>
        void _SetPartner(Hero hero)
        {
            if (hero != Partner)
            {
                Partner = hero;
                _transformPresent = null;

                if (hero != null)
                {
                    if (icon != null)
                    {
                        bool isTripleRoom = StageManager.Instance.IsTripleRoomFight();
                        icon.ShowEx(hero.Skin, hero.Data,isTripleRoom);
                    }

                    if (Partner != null)
                    {
                        // Rage starts at its current fraction with no animation; e.g. a Rage of
                        // half of Hero.MaxRage sets the bar to 0.5.
                        _srcRage = _dstRage = Partner.Rage / Hero.MaxRage;
                        if (sldRage != null)
                            sldRage.value = _srcRage;
                    }
                }

                if (buffIconList != null)
                {
                    // 设置buff列表
                    buffIconList.Init(Partner);
                }
            }

            gameObject.SetActive(Partner != null && _visible);
            //决斗场 如果当前英雄的命运被激活 显示命运轮回的框
            if (StageManager.Instance.IsShowDestiny() && Partner != null && Bean<HeroMan>.Instance.IsHeroDestinyActive(Partner.Data.uuid))
                 ActiveDestiny(true);
            else
                ActiveDestiny(false);

            goWorldBossRoot.SetActiveEx(false);
            if (StageManager.Instance.IsWorldBossBattle())
            {
                //世界Boss，显示down伤害百分比
                if (goWorldBossRoot != null && Partner != null && Partner.Data != null)
                {
                    goWorldBossRoot.SetActiveEx(true);
                    var hsa = Config.Get<ConfHeroStarAttr>(hero.Data.Star, false);
                    if (hsa != null && hsa.star_attrs != null && hsa.star_attrs.Length > 0)
                    {
                        // attrset_count is divided by 100 for display, so 1250 becomes 12.5 and
                        // formats as 12.5 with "#0.#".
                        var v = (int)hsa.star_attrs[0].attrset_count / 100f;
                        lbWorldBossDamageRate.SetTextEx(Locale.L("ui.world.boss.damage.rate", v.ToString("#0.#")));
                    }
                }
            }
        }

        public void SetTutorialForbidShow(bool bShow)
        {
            needTutorialForbid = bShow;
            
            if (needTutorialForbid)
            {
                // 强制设置为显示
                sldRage.SetActiveEx(true);
            }
        }
        
        /// <summary>
        /// The can-switch audio starts disabled, and _ShowCanSwitchGfx enables it when the effect
        /// appears.
        /// </summary>
        void Start()
        {
            if (canSwitch != null)
            {
                _audio = canSwitch.GetComponent<MBAudioEventPlayer>();
                
                _audio.SetEnabledEx(false);
                _hasPlayedAudio = true;
            }
        }
        
        /// <summary>
        /// Resets the press, tip and key state so a hidden slot leaves no stuck press; _TickKeyDown
        /// runs after _isKeyDown is cleared, so it only clears the joystick key.
        /// </summary>
        void OnDisable()
        {
            _isPressed = false;

            _isKeyDown = false;

            _TickKeyDown();
            
            if (_showTips)
            {
                _HideSkillTips();
            }

            if (_audio != null)
            {
                _audio.SetEnabledEx(false);
                _hasPlayedAudio = true;
            }
        }

        void _ShowSkillTips()
        {
            if (_tipArea == null) return;
            
            _showTips = true;
            int skillId = Partner.GetUltiSkill();
            //决斗场在气泡中添加命运
            bool showDestiny = Bean<HeroMan>.Instance.IsHeroDestinyActive(Partner.Data.uuid); ;
            Bean<UITipMan>.Instance.ShowSkillTip(skillId, Partner.Data, Partner.GetSkillLevelBySkillId(skillId),Partner.Data.Star,Partner.Data.Star,_tipArea, showDestiny,true);
        }

        void _HideSkillTips()
        {
            _showTips = false;
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTip, null);
        }

        void _ShowGrayFrame(bool show)
        {
            if (gray != null)
            {
                gray.SetActive(show);
            }
            if (icon != null)
            {
                icon.SetDarkenEx(show);
            }
        }
        
        /// <summary>
        /// A click while the tip is showing after a long press is ignored, so reading the tip does
        /// not cast.
        /// </summary>
        void _Click()
        {
            if (!_showTips)
                CastUltiSkill();
        }

        void _Press(bool isPressed)
        {
            _isPressed = isPressed;
            if (_isPressed) _pressStartTime = Time.time;
        }

        void _UpdateHP()
        {
            if (Partner != null)
            {
                bool death = false;

                sldHP.SetSliderValueEx((float)Partner.GetCurrentHP(false));
                
                if (Partner.HPIsZero())
                {
                    if (sldRage != null)
                    {
                        sldRage.SetActiveEx(true);
                        sldRage.SetSliderValueEx(0);
                        sldRage.thumb.SetActiveEx(false);
                        lblCountDown.SetActiveEx(false);
                    }

                    _ShowCanSwitchGfx(false);
                    _ShowGrayFrame(true);
                    death = true;
                }

                if (lblHP != null)
                {
                    lblHP.text = string.Format("{0}/{1}", Partner.GetCurrentHP(true).ToString("f0"), Partner.GetHPMax().ToString("f0"));
                }

                goDeathFlag.SetActiveEx(death);
            }
        }

        /// <summary>
        /// Toggles the audio only when the shown state changes: false then true enables it once,
        /// and repeated true calls leave it alone.
        /// </summary>
        void _ShowCanSwitchGfx(bool show)
        {
            bool actual = show && !needTutorialForbid;
            
            canSwitch.SetActiveEx(actual);
            if (actual ^ _hasPlayedAudio)
            {
                if (_audio != null)
                {
                    _audio.SetEnabledEx(actual);
                }
            }
            _hasPlayedAudio = actual;
        }

        void _UpdateAvatarGfx()
        {
            mainHeroGfx.SetActiveEx(_player.Avatar == Partner);
        }

        /// <summary>
        /// A drop in target rage snaps the bar and ends the animation; a rise restarts the
        /// animation from the bar's current value, so a rise during an animation continues
        /// smoothly.
        /// </summary>
        void _UpdateRage(float deltaTime)
        {
            if (sldRage == null)
                return;

            // 先判断目标值是否发生改变
            float dstRage = Partner.Rage / Hero.MaxRage;

            if (! _dstRage.EqualsEx(dstRage))
            {
                if (dstRage < _dstRage)
                {
                    // 叠怒重置
                    _srcRage = _dstRage = dstRage;
                    sldRage.SetSliderValueEx(dstRage);
                    _rageTimer.Exceed();
                }
                else
                {
                    _srcRage = sldRage.value;
                    _dstRage = dstRage;

                    // 怒气增加重置动画
                    _rageTimer.Reset();
                }
            }

            // 正在播放动画
            if (_rageTimer.IsNotExceed())
            {
                _rageTimer.Increase(deltaTime);
                // Lerps by the timer's normalized progress, e.g. from 0.2 to 0.6 at half time
                // gives 0.4.
                sldRage.SetSliderValueEx(Mathf.Lerp(_srcRage, _dstRage, _rageTimer.CurrentNormalized));
            }
        }

        void _UpdateStatus()
        {
            // The slot greys whenever the hero cannot cast, and the can-switch effect needs both a
            // ready ultimate and the ability to cast.
            bool canCast = Partner.CanCastSkill();
            
            _ShowCanSwitchGfx(Partner.IsUltiSkillReady() & canCast);

            _ShowGrayFrame(!canCast);
        }

        /// <summary>
        /// The label shows CeilToInt of the remaining time, e.g. 2.1 shows 3, and only when btn
        /// exists; the rage thumb hides while a countdown runs.
        /// </summary>
        void _UpdateCoolDownTime(Unique.Counter timer)
        {
            bool remainingTimeNotZero = btn != null && timer.Remain > 0;

            if (lblCountDown != null)
            {
                lblCountDown.SetActiveEx(remainingTimeNotZero);
                int current = Mathf.CeilToInt(timer.Remain);

                if (current != _lastCountDownTime)
                {
                    lblCountDown.SetTextEx(current);
                    _lastCountDownTime = current;
                }
            }

            if (sldCountDown != null)
            {
                sldCountDown.SetSliderValueEx(timer.RemainNormalized);
                sldRage.thumb.SetActiveEx(!remainingTimeNotZero);
            }
        }

        /// <summary>
        /// Draws the icon from the transform present while one is set, and returns to the skin once
        /// it clears.
        /// </summary>
        void _UpdateTransformIcon()
        {
            if (Partner != null)
            {
                if (Partner.TransformPresent != null)
                {
                    // 需要替换现在的icon
                    if (_transformPresent == null || _transformPresent != Partner.TransformPresent)
                    {
                        _transformPresent = Partner.TransformPresent;
                        icon.Show(Partner.Data, _transformPresent);
                    }
                }
                else if (_transformPresent != null)
                {
                    // 需要结束icon的变换
                    _transformPresent = null;
                    icon.Show(Partner.Skin, Partner.Data);
                }
            }
        }
    }
}
