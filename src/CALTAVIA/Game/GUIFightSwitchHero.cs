/*
 * Drives the partner-switch button in a fight. Init binds the player and wires the click once. A
 * click only sets a flag, and the next Tick turns it into an injected S virtual key press. Tick
 * also refreshes the cooldown from the player's switch counter and re-applies visibility when the
 * off-battle hero state changes. The button shows only while both the visible flag and the hero
 * flag are true.
 */
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIFightSwitchHero : GUIView
    {
        public GameObject root;
        public Collider btnSwitchPartner;
        public UIFightCountDown switchCountDown;

        private Player _player;

        private bool _hasOffBattleHero;

        private bool _visible = true;

        private bool inited = false;

        private bool _isKeyDown = false;

        public void Tick()
        {
            if (_player == null || switchCountDown == null)
            {
                // This stores false in _visible, and Init re-applies the stored flag, so the view
                // stays hidden until SetVisible(true) is called.
                SetVisible(false);
                return;
            }

            _TickKeyDown();

            Counter health = _player.SwitchPartnerCounter;
            // The number is rounded up, so 2.3 seconds left shows as 3.
            switchCountDown.SetCountDown(health.RemainNormalized,
                Mathf.CeilToInt(health.Remain));

            var hasOffBattleHero = _player.HasOffBattleHero();
            if (_hasOffBattleHero != hasOffBattleHero)
            {
                _hasOffBattleHero = hasOffBattleHero;
                SetVisible(_visible);
            }
        }

        private void _TickKeyDown()
        {
            // The key is cleared at the start of every tick and injected only on the tick after a
            // click.
            VirtualJoystick.ClearUIKeyButton(VirtualJoystickKey.S);
            if (_isKeyDown)
            {
                _isKeyDown = false;
                VirtualJoystick.InjectUIKeyButton(VirtualJoystickKey.S, true);
            }
        }

        private void OnDisable()
        {
            // Clearing the flag first releases the key without sending a queued press.
            _isKeyDown = false;
            _TickKeyDown();
        }

        public void Init(Player p)
        {
            _player = p;
            _hasOffBattleHero = _player.HasOffBattleHero();

            SetVisible(_visible);

            if (!inited)
            {
                UIEventUtils.OnClick(btnSwitchPartner, SwitchPartner);
                inited = true;
            }
        }

        // 切换伙伴
        public void SwitchPartner()
        {
            _isKeyDown = true;
        }

        public void SetVisible(bool visible, bool forceVisible = false)
        {
            _visible = visible;

            if (_visible && forceVisible)
            {
                // A forced show lasts only until Tick sees the player's real value differ and
                // re-applies it.
                _hasOffBattleHero = true;
            }

            if (root != null)
                root.SetActive(_visible && _hasOffBattleHero);
            else
                gameObject.SetActive(_visible && _hasOffBattleHero);
        }
    }
}
