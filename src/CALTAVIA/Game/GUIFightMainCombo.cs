/*
 * Shows the host's combo count and the damage the host leader deals during that combo. Tick reads
 * the combo each frame, shows or fades the panel, and plays a count animation on each change.
 * _OnDamage adds damage from stage events, and Tick moves it into the displayed total every 0.5 s.
 * Init must run before Tick, and Destroy unsubscribes the handler that Init registered.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;
using Client.Character;
using Metadata;
using CALTAVIA.Fight;
using Client;

namespace CALTAVIA.Game
{
    public class GUIFightMainCombo : MonoBehaviour
    {
        public UIPanel panel;

        public UILabel lblCombo;
        public string animNameCommon;
        public string animNamePerTen;

        public UILabel lblDamage;

        HostPlayer _host;

        Animation _panelAnim;
        int _lastCombo;

        /// <summary>
        /// _damage collects the damage since the last label update; _totalDamage is the amount the
        /// label shows for the current combo.
        /// </summary>
        long _damage;
        long _totalDamage;
        Counter _updateDamageTimer = new Counter(0.5f);

        bool _isShowing = false;
        public void Tick(float deltaTime)
        {
            int combo = _host.GetCombo();
            if (combo > 0)
            {
                if (!_isShowing)
                {
                    _ShowPanel(true);
                    // Exceeds the damage timer so that the total is refreshed at once on this
                    // tick.
                    _updateDamageTimer.Exceed();
                }

                if (_lastCombo != combo)
                {
                    lblCombo.text = combo.ToString();
                    lblCombo.GetComponent<UnityEngine.Animation>().Stop();
                    // Integer division by ten: the per-ten animation plays when the count enters a
                    // new ten. Example: 9 → 10 gives 0 → 1 and plays it, while 11 → 12 stays at 1
                    // and plays the common one.
                    if ((combo / 10) > (_lastCombo / 10))
                        lblCombo.GetComponent<UnityEngine.Animation>().Play(animNamePerTen);
                    else
                        lblCombo.GetComponent<UnityEngine.Animation>().Play(animNameCommon);
                    _lastCombo = combo;
                }
            }
            else
            {
                if (_isShowing)
                {
                    // The combo dropped to zero, so the count and the total are cleared and the
                    // next combo starts from nothing.
                    _lastCombo = 0;
                    _totalDamage = 0;
                    lblDamage.text = string.Empty;
                    _ShowPanel(false);
                }
            }

            // Damage is batched: every 0.5 s the collected amount moves into the total, and the
            // label and its animation update only when the text changes.
            if (_isShowing && _updateDamageTimer.Increase(deltaTime))
            {
                _totalDamage += _damage;
                _damage = 0;
                string txt = _totalDamage.ToString();
                if (lblDamage.text != txt)
                {
                    lblDamage.text = txt;
                    lblDamage.GetComponent<Animation>().Play();
                }
                _updateDamageTimer.Reset();
            }
        }

        /// <summary>
        /// Showing stops the fade animation and samples its first frame to restore the panel;
        /// hiding plays that animation.
        /// </summary>
        void _ShowPanel(bool isShow)
        {
            if (isShow)
            {
                _panelAnim.Stop();
                _panelAnim.clip.SampleAnimation(panel.gameObject, 0);
                panel.alpha = 1.0f;
            }
            else
            {
                _panelAnim.Play();
            }

            NGUITools.SetActiveChildren(panel.gameObject, isShow);
            _isShowing = isShow;
        }

        public void Init()
        {
            _panelAnim = panel.GetComponent<Animation>();
            _isShowing = false;
            panel.alpha = 0.0f;
            NGUITools.SetActiveChildren(panel.gameObject, false);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.Damage, _OnDamage);

            _host = PlayerManager.Instance.GetHostPlayer();

            // Finds the title label by its scene object name and, if it exists, sets its locale
            // key and text.
            var lbl = GameObject.Find("label_damage");
            if (lbl != null)
            {
                var locale = lbl.GetComponent<UILocaleLabel>();
                if (locale != null)
                {
                    locale.locale = "ui.battle.damage.title";
                    locale.text = Locale.L("ui.battle.damage.title");
                    locale.keepCrispWhenShrunk = UILabel.Crispness.Never;
                }
            }
        }

        public void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.Damage, _OnDamage);
        }

        /// <summary>
        /// Counts only damage whose caster is the host leader.
        /// </summary>
        private void _OnDamage(StageEvent e)
        {
            DamageEvent evt = e as DamageEvent;
            int id = Singleton<HeroManager>.Instance.GetHostLeader().ID;
            if (id == evt.damage.CasterID)
            {
                _damage += evt.damage.Damage;
            }
        }
    }
}
