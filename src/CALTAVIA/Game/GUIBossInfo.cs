/*
 * Shows HP for an enemy NPC target as a stack of equal-sized bars, each coloured from a configured
 * sprite list. When HP changes, the main bar jumps to the new value. A white back bar shows the
 * old value and fades, a gray back bar holds the old value for a wait time and then slides to the
 * new one, and a recover effect plays on healing. Init reads timings from config and subscribes to
 * buff status events, Destroy unsubscribes, SetTarget binds a target, and Tick drives every
 * update. The animation works from three HP values: the slide start, the animated gray value and
 * the last real HP.
 */
using Unique;
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIBossInfo : MonoBehaviour
    {
        public UISlider                  targetHP;
        public UISprite                  targetBossSprite;

        public UISprite                  hpSprite;
        public UISprite                  hpGBSprite;
        public UISlider                  targetHP_Gray_Back;
        public UISprite                  hpSprite_Gray_Back;
        public UISlider                  targetHP_White_Back;
        public UISprite                  hpSprite_White_Back;

        public UISlider                  targetHP_Gray_Front;
        public UISprite                  hpSprite_Gray_Front;
        public UISprite                  hpGBSprite_Gray_Front;
        public UISlider                  targetHP_White_Front;

        public UILabel                   hpBarCount;
        public GameObject                targetInfo;
        public UILabel                   targetName;
        public UISlider                  targetShield;
        
        public UIUnifiedIcon             targetIcon;
        public UILabel                   targetDesp;

        public GameObject                hpRecoverFx;

        public GUIFightBuffIconList      buffList;

        public UITransformStatus         nameStatus;
        public UITransformStatus         descStatus;

        private Character               _target;

        /// <summary>
        /// Durations come from config in Init, and SetTarget puts all four counters in the exceeded
        /// state so nothing animates until HP changes.
        /// </summary>
        private Counter                 _grayHPWaitTimer = new Counter(0);
        private Counter                 _grayHPTimer = new Counter(0);
        private Counter                 _whiteHPFadeTimer = new Counter(0);
        private Counter                 _recoverHPTimer = new Counter(0);
        private float                   _whiteBloodBarMinAlpha = 0;

        /// <summary>
        /// HP held by one bar, equal to max HP divided by the bar count.
        /// </summary>
        private double                  _bloodPerBar = 0;
        private int                     _bloodBarCount = 1;

        /// <summary>
        /// Bar index of the animated gray HP, and this index picks the bar sprites and the counter
        /// label.
        /// </summary>
        private int                     _currentIndex = -1;
        /// <summary>
        /// Bar index of the real HP, taken at the last change.
        /// </summary>
        private int                     _bloodIndex = -1;

        /// <summary>
        /// HP value the white bar shows and the gray slide starts from.
        /// </summary>
        private double                  _srcHp;
        /// <summary>
        /// Gray value animated from _srcHp toward _bloodHp, which the death check and the colour
        /// choice read.
        /// </summary>
        private double                  _currentHp;
        /// <summary>
        /// Last real HP seen, compared each tick to detect a change.
        /// </summary>
        private double                  _bloodHp;

        public void Init()
        {
            _grayHPWaitTimer.Redefine(Config.fight.ui.enemyGrayHPWaitTime);
            _grayHPTimer.Redefine(Config.fight.ui.enemyGrayHPDecreaseTime);
            // The white fade runs for the gray wait time, so the white bar fades while the gray
            // bar holds.
            _whiteHPFadeTimer.Redefine(Config.fight.ui.enemyGrayHPWaitTime);
            _recoverHPTimer.Redefine(Config.fight.ui.enemyRecoverHPEffectTime);
            _whiteBloodBarMinAlpha = Config.fight.ui.enemyWhiteBarMinAlpha;

            Singleton<Client.StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.OnBuffStatusShow, _OnBuffStatusShow);
            Singleton<Client.StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.OnBuffStatusHide, _OnBuffStatusHide);
        }

        public void Tick(float deltaTime)
        {
            _UpdateTargetState(deltaTime);
        }
        public void Destroy()
        {
            _target = null;
            Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.OnBuffStatusShow, _OnBuffStatusShow);
            Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.OnBuffStatusHide, _OnBuffStatusHide);
        }

        public void SetTarget(NPC target)
        {
            _target = target;
            // A null target, or one that is not an enemy of the Good camp, hides the whole panel.
            if (target == null || !EffectData.IsTarget(EffectTargetType.Enemy, EffectCampType.Good, _target.Camp))
            {
                gameObject.SetActive(false);
                return;
            }
            
            if (targetBossSprite != null)
            {
                targetBossSprite.SetActiveEx(target.IsBoss());
            }
            if (targetShield != null)
            {
                targetShield.gameObject.transform.parent.SetActiveEx(target.GetCharacterData().ShowShieldBar);
            }

            if (targetIcon != null)
            {
                targetIcon.Show(target.TemplateData);
            }
            
            _bloodBarCount = target.MonsterTemplateData.hpBarCount;
            // For example, 30000 max HP over 3 bars gives 10000 per bar.
            _bloodPerBar = target.GetHPMax() / _bloodBarCount;

            int barCount;
            float progress;
            _GetTargetHP(target.GetCurrentHP(), target.GetHPMax(), out barCount, out progress);

            // All three HP values start equal, so the first tick sees no change and starts no
            // animation.
            _srcHp = _currentHp = _bloodHp = target.GetCurrentHP();
            _bloodIndex = _currentIndex = barCount;

            _UpdateBloodColor();

            _grayHPWaitTimer.Exceed();
            _grayHPTimer.Exceed();
            _whiteHPFadeTimer.Exceed();
            _recoverHPTimer.Exceed();

            if (StageManager.Instance.IsWorldBossBattle())
            {
                // In world boss battles the name also carries the monster level after "Lv".
                targetName.text = string.Format("{0}Lv{1}", target.GetCharacterData().Name, Bean<CoopBattleMan>.Instance.monsterInfo.monsterLevel);
            }
            else
            {
                targetName.text = target.GetCharacterData().Name;
            }
            targetDesp.text = target.Description;

            targetHP_Gray_Back.value = progress;
            targetHP_White_Back.value = progress;
            // The gray front bar is hidden, and the back gray and white bars both start at the
            // current progress.
            targetHP_Gray_Front.SetActiveEx(false);

            if (buffList != null)
            {
                buffList.Init(_target);
            }

            // A newly set target starts in the non-buff label status until a buff show event
            // arrives.
            SetBuffStatusEnable(false);
        }

        public void SetBuffStatusEnable(bool enable)
        {
            if (enable)
            {
                nameStatus.SetStatus("buffStatus", true);
                descStatus.SetStatus("buffStatus", true);
            }
            else
            {
                nameStatus.SetStatus("noneBuffStatus", true);
                descStatus.SetStatus("noneBuffStatus", true);
            }
        }

        void _GetTargetHP(double currentHP, double maxHP, out int barCount, out float progress)
        {
            // Subtracting 1 puts an exact bar boundary on the lower bar: with 10000 per bar, 20000
            // HP gives floor(1.9999) = 1 and progress 1.0, so the second bar shows full.
            double hp = currentHP - 1;
            int calBarCount = Mathf.FloorToInt((float)(hp / _bloodPerBar));
            // A result equal to the bar count, such as 30001 HP over 3 bars of 10000, is moved
            // down to the top bar.
            if (calBarCount == _bloodBarCount)
            {
                barCount = calBarCount - 1;
            }
            else
            {
                barCount = calBarCount;
            }

            // At 0 HP the value is floor(-0.0001) = -1, which is clamped to bar 0 with progress 0.
            if (barCount < 0)
                barCount = 0;

            double curUnitBlood = currentHP - barCount * _bloodPerBar;
            // For example, 25000 HP gives bar 2 and (25000 - 20000) / 10000 = 0.5.
            progress = (float)(curUnitBlood / _bloodPerBar);
        }

        void _UpdateTargetState(float deltaTime)
        {
            if (_target == null)
                return;

            // A dead target is dropped only after the animated gray HP has drained to about zero,
            // so the slide finishes before the panel hides.
            if ((_target.IsDead() && _currentHp <= 0.000001) || !EffectData.IsTarget(EffectTargetType.Enemy, EffectCampType.Good, _target.Camp))
            {
                SetTarget(null);
                return;
            }

            float progress;
            int barCount;

            double hpmax = _target.GetHPMax();

            _GetTargetHP(_target.GetCurrentHP(), hpmax, out barCount, out progress);

            // A new HP value restarts the white fade and the gray slide from where the gray value
            // currently is.
            if (!ExtendedDouble.IsZero(_bloodHp - _target.GetCurrentHP()))
            {
                _whiteHPFadeTimer.Reset();
                // The wait phase restarts only if the previous slide had finished, so a hit during
                // a slide slides on at once with no new wait.
                if (_grayHPTimer.IsExceed())
                {
                    _grayHPWaitTimer.Reset();
                }
                _grayHPTimer.Reset();
                if (_bloodHp < _target.GetCurrentHP())
                {
                    // Only a rise in HP starts the recover effect.
                    _recoverHPTimer.Reset();
                }
                _bloodIndex = barCount;
                _bloodHp = _target.GetCurrentHP();
                _srcHp = _currentHp;
            }

            _UpdateCurBloodBar(hpmax);
            _UpdateWhiteBloodBar(deltaTime, hpmax);
            _UpdateGrayBloodBar(deltaTime, hpmax);
            _UpdateRecoverFx(deltaTime);

            if (buffList != null)
            {
                buffList.Tick(deltaTime);
            }
        }

        void _UpdateRecoverFx(float deltaTime)
        {
            if (_recoverHPTimer.IsExceed())
            {
                hpRecoverFx.SetActiveEx(false);
                return;
            }

            // The counter advances only while it has not yet run out, and the effect is shown for
            // that span.
            _recoverHPTimer.Increase(deltaTime);

            float progress = targetHP.value;

            if (hpRecoverFx != null)
            {
                hpRecoverFx.SetActiveEx(true);

                float width = hpSprite.width * hpSprite.transform.localScale.x;
                // For example, a bar 200 wide at progress 0.25 puts the effect at -100 + 150 = 50.
                float localX = -width / 2.0f + width * (1.0f - progress);

                Vector3 localPosition = hpRecoverFx.transform.localPosition;
                localPosition.x = localX;
                hpRecoverFx.transform.localPosition = localPosition;
            }
        }

        void _UpdateCurBloodBar(double hpmax)
        {
            float progress = 0;
            int barCount = 0;
            _GetTargetHP(_currentHp, hpmax, out barCount, out progress);

            // Sprites change only when the animated value crosses into another bar.
            if (barCount != _currentIndex)
            {
                _currentIndex = barCount;
                _UpdateBloodColor();
            }

            _GetTargetHP(_bloodHp, hpmax, out barCount, out progress);

            // While the gray value is still in a higher bar than the real HP, the main bar shows
            // 0. Once the gray value reaches the real HP's bar, the main bar shows the real
            // progress.
            if (_currentIndex == _bloodIndex)
            {
                targetHP.value = progress;
            }
            else
            {
                targetHP.value = 0f;
            }
        }
        void _UpdateBloodColor()
        {
            // Both indices wrap on the sprite list, so with 4 sprites index 5 uses sprite 1 for
            // the background and sprite 2 for the fill and gray bar.
            int curIndex = _currentIndex % Config.fight.ui.bloodBarSpriteName.Length;
            int nextIndex = (_currentIndex + 1) % Config.fight.ui.bloodBarSpriteName.Length;

            hpSprite.SetSpriteEx(Config.fight.ui.bloodBarSpriteName[nextIndex]);

            hpSprite_Gray_Back.SetSpriteEx(Config.fight.ui.bloodBarSpriteName[nextIndex]);

            hpGBSprite.SetSpriteEx(Config.fight.ui.bloodBarSpriteName[curIndex]);

            // The remaining-bars count is hidden on the bottom bar and shows index + 1 otherwise,
            // so index 2 shows "3".
            hpBarCount.transform.parent.SetActiveEx((_currentIndex > 0));
            hpBarCount.text = (_currentIndex + 1).ToString();
        }
        void _UpdateWhiteBloodBar(float deltaTime, double maxHP)
        {
            if (_whiteHPFadeTimer.IsNotExceed())
            {
                _whiteHPFadeTimer.Increase(deltaTime);

                int index;
                float progress;

                _GetTargetHP(_srcHp, maxHP, out index, out progress);
                targetHP_White_Back.value = progress;

                float alpha = 0f;
                // On the tick where the counter runs out, the alpha is 0, so the white bar
                // vanishes at the end of the fade.
                if (_whiteHPFadeTimer.IsNotExceed())
                    alpha = Mathf.Lerp(1f, _whiteBloodBarMinAlpha, _whiteHPFadeTimer.CurrentNormalized);

                if (hpSprite_White_Back != null)
                {
                    hpSprite_White_Back.alpha = alpha;
                }
            }
        }

        void _UpdateGrayBloodBar(float deltaTime, double maxHP)
        {
            float progress = 0f;
            int barCount = 0;
            if (_grayHPWaitTimer.IsNotExceed())
            {
                _grayHPWaitTimer.Increase(deltaTime);
                _GetTargetHP(_srcHp, maxHP, out barCount, out progress);
                targetHP_Gray_Back.value = progress;
            }
            else if (_grayHPTimer.IsNotExceed())
            {
                _grayHPTimer.Increase(deltaTime);
                // Slide phase: a linear blend, so going from 25000 to 15000 at 0.4 of the time
                // gives 21000.
                _currentHp = _srcHp + (_bloodHp - _srcHp) * _grayHPTimer.CurrentNormalized;
                _GetTargetHP(_currentHp, maxHP, out barCount, out progress);
                targetHP_Gray_Back.value = progress;
            }
        }

        private void _OnBuffStatusShow(Client.StageEvent e)
        {
            var showEvent = e as BuffStatusShowEvent;
            // Only buff types up to 3 that target the current boss switch the name and description
            // status.
            if (showEvent != null)
                if (showEvent.buffType <= 3 && showEvent.Target == _target)
                    SetBuffStatusEnable(true);
        }

        private void _OnBuffStatusHide(Client.StageEvent e)
        {
            var hideEvent = e as BuffStatusHideEvent;
            if (hideEvent != null)
                if (hideEvent.buffType <= 3 && hideEvent.Target == _target)
                    SetBuffStatusEnable(false);
        }
    }
}
