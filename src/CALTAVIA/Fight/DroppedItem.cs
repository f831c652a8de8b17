/*
 * Represents one piece of dropped loot. It owns a view created through StageModelViewManager. It
 * times a spawn arc computed from a projectile formula, and can then run a timed flight toward its
 * owner. Callers construct it and may call SetBornAnimation. They then call Tick each frame:
 * CanPick turns true once elapsed time passes the arc duration. FlyToOwner starts a Counter whose
 * expiry makes Arrived true, and Destroy hands the view back to the manager.
 */
using LootViewInfo = Metadata.ConfFight.LootViewInfo;
using System;
using Client.Character;
using Client.StageUnits;
using Unique;
using UnityEngine;

namespace CALTAVIA.Fight
{
    public class DroppedItem
    {
        private readonly long _uuid;
        private readonly int _droppedItemID;
        private readonly int _droppedGroup;
        private readonly long _rageCount;
        private float _time;
        private float _animTime;
        private float _delay;
        private bool _isFlying;
        /// <summary>
        /// Starts true so Tick skips the born-animation branch until SetBornAnimation clears it.
        /// </summary>
        private bool _animationOver = true;
        private Counter _flyTime;
        protected static float rageFlyingTime = Config.fight.loot.rageFlyingTime;
        private IDroppedItemView _view;
        private Hero _owner;
        private LootViewInfo _lootViewInfo;
        
        /// <summary>
        /// False until FlyToOwner creates the counter, then true once the counter passes
        /// rageFlyingTime.
        /// </summary>
        public bool Arrived => _flyTime == null ? false : _flyTime.IsExceed();
        public long UUID => _uuid;
        public int DroppedItemID => _droppedItemID;
        /// <summary>
        /// Both times start at 0, so an item that never got SetBornAnimation becomes pickable after
        /// the first Tick with a positive deltaTime.
        /// </summary>
        public bool CanPick => _time > _animTime;
        public long RageCount => _rageCount;
        public Hero Owner => _owner;
        public int Group => _droppedGroup;
        public LootViewInfo Info => _lootViewInfo;

        public DroppedItem(long uuid, int droppedItemID, int group, LootViewInfo info, long money, Hero owner, float scale)
        {
            _uuid = uuid;
            _droppedItemID = droppedItemID;
            _rageCount = money;
            _owner = owner;
            _lootViewInfo = info;
            _view = StageModelViewManager.Instance.CreateDroppedItemView(info, owner, scale);
            _droppedGroup = group;
        }

        public DroppedItem(long uuid, int droppedItemID, int group, LootViewInfo info, long money, Hero owner, FFVector3 uiPosition, float scale)
        {
            _uuid = uuid;
            _droppedItemID = droppedItemID;
            _rageCount = money;
            _owner = owner;
            _lootViewInfo = info;
            _view = StageModelViewManager.Instance.CreateDroppedItemView(info, uiPosition, scale);
            _droppedGroup = group;
        }

        public void Destroy()
        {
            StageModelViewManager.Instance.DestroyDroppedItemView(_view);
        }

        public void FlyToOwner()
        {
            _isFlying = true;
            _flyTime = new Counter(rageFlyingTime);
        }

        public void Tick(float deltaTime)
        {
            // While flying, _time stops advancing, so born-animation timing freezes.
            if (_isFlying)
            {
                // The counter is only advanced and drawn until it is exceeded; later ticks do
                // nothing.
                if (_flyTime.IsNotExceed())
                {
                    _flyTime.Increase(deltaTime);
                    _view.TickFlyToOwner(_flyTime.CurrentNormalized);
                }
            }
            else
            {
                // _time is negative during the delay, so nothing animates until the delay has
                // elapsed.
                if (!_animationOver && _time > 0)
                {
                    // The frame that reaches _animTime marks the animation over and still draws
                    // once with the final time.
                    if (_time >= _animTime)
                    {
                        _animationOver = true;
                        _OnAnimationOver();
                    }
                    _view.TickBornAnimation(_time,_animTime);
                }
                _time += deltaTime;
            }
        }
        
        public static readonly float v = Config.fight.loot.initSpeed;
        public static readonly float g = -Config.fight.loot.gravity;

        public void SetBornAnimation(float delay, FFVector3 from, int dropIndex, int dropCount, float initHeight)
        {
           _animationOver = false;
           _delay = delay;
           // Starting below zero makes the delay count up to zero before the arc begins.
           _time = -_delay;
           _animTime = _GetAnimTime(initHeight);
           _view.SetBornAnimation(from, dropIndex, dropCount, initHeight);
        }
        
        public void UpdateUIPosition(FFVector3 to)
        {
            // Only UI-backed views can be moved; world views ignore the call.
            if (_view is DroppedItemUIView)
            {
                DroppedItemUIView view = _view as DroppedItemUIView;
                view.UpdateUIPosition(to);
            }
        }

        protected void _OnAnimationOver()
        {
            return;
        }

        private float _GetAnimTime(float height)
        {
            // Solves 0.5·g·t² + v·t + height = 0 for the landing time. g is the negated config
            // gravity, so a is negative and the minus root gives the positive time. Example: v=5,
            // g=-10, height=0 gives a=-5 and (-5 - 5)/(-10) = 1 second.
            float a = 0.5f * g;
            float b = v;
            float c = height;
            return (-b - (float) Math.Sqrt(b * b - 4 * a * c)) / (2 * a);
        }
    }
}
