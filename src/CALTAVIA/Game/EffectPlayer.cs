/*
 * Plays a configured sequence of visual effects at a world position, showing and hiding each item
 * as the elapsed time enters and leaves its start/stop window. Play loads the sequence from
 * config, clears the per-item state and hooks _Play onto the TimeMan update event, which then runs
 * every frame. Each frame rebuilds a bit mask of active items: bit i stands for item i, and an
 * item is shown or hidden only when its bit changes. Items that were hidden, or whose effect
 * reports IsDead, are marked in a second mask and stay off for the rest of the run. When the
 * sequence time is reached, Reset unhooks the update and hides everything, and then StopCallback
 * fires.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 特效播放器
    /// </summary>
    public sealed class EffectPlayer
    {
        /// <summary>
        /// 是否在播放
        /// </summary>
        public bool IsPlaying { get { return IsPlaying_; } }

        /// <summary>
        /// 播放这个特效
        /// </summary>
        /// <param name="id">特效组合</param>
        /// <param name="world_position">世界坐标</param>
        public void Play(int id, Vector3 world_position)
        {
            ConfEffectSequence conf = Config.Get<ConfEffectSequence>(id, true);
            if (conf == null || conf.items == null) return;

            // Hide works on the previous run's list, so any effect still shown is cut short before
            // the list is rebuilt for the new sequence.
            for (int i = 0; i < LoadedEffects_.Count; ++i) Hide(i);

            Items_ = conf.items;
            ItemCount_ = Items_.Length;
            ElaspedTime_ = 0;
            SequenceTime_ = conf.time;
            WorldPosition_ = world_position;
            // The dead mask is cleared after the loop above, because Hide sets dead bits and would
            // otherwise block the new items.
            DeadItemFlag_ = 0;

            ActiveItemFlag_ = 0;

            LoadedEffects_.Clear();
            // One null slot is added per item so that Show and Hide can index by item number; a
            // null slot means nothing is loaded for that item.
            LoadedEffects_.Capacity = ItemCount_;
            for (int i = 0; i < ItemCount_; ++i) LoadedEffects_.Add(null);

            // Calling Play again while playing restarts the sequence without subscribing a second
            // time; the effects already shown are hidden before the list is rebuilt.
            if (!IsPlaying_)
            {
                Bean<TimeMan>.Instance.UpdateEvent += _Play;
            }            
        }        

        /// <summary>
        /// 每帧推进播放
        /// </summary>
        private void _Play()
        {
            // IsPlaying_ only becomes true on the first tick, not in Play itself.
            IsPlaying_ = true;
            ElaspedTime_ += Time.deltaTime;

            if (ElaspedTime_ >= SequenceTime_) // 播放完了，结束事件
            {
                // Reset runs before StopCallback, so the callback sees a stopped player with all
                // effects hidden.
                Reset();

                if (StopCallback != null) StopCallback();
                return;
            }

            int accum_bit = 1; // 当前计算的item位于active-item-flag中的比特位
            int temp_running_items = 0; // 当前生效的item的buffer

            // Example: an item has start 0.5 and stop 1.5. At elapsed 0.6 it becomes active while
            // its bit is 0, so it is shown. At 1.6 it is inactive while its bit is 1, so it is
            // hidden and marked dead.
            for (int i = 0; i < ItemCount_; ++i)
            {
                ConfEffectSequence.Item item = Items_[i];

                // 判断：生死
                bool active =
                    ((item.start_time <= ElaspedTime_) && (ElaspedTime_ < item.stop_time)) &&
                    (!IsEffectDead(i));

                // 判断：是否需要更新资源显示状态（状态变化）
                bool tuple = ((ActiveItemFlag_ & accum_bit) != 0) ^ active;

                // The XOR is true only when the stored bit and the new state differ, so an effect
                // that is already shown is not shown again each frame.
                if (tuple) EnableEffect(i, active);

                temp_running_items |= (active ? accum_bit : 0);

                accum_bit <<= 1;
            }

            // The new mask replaces the old one as a whole, so items that just ended drop out of
            // it.
            ActiveItemFlag_ = temp_running_items; // 更新存活的资源标志

            // 播放事件回调
            if (PlayingCallback != null) PlayingCallback(ElaspedTime_, ActiveItemFlag_, DeadItemFlag_);
        }

        private void EnableEffect(int index, bool enable)
        {
            if (enable)
                Show(index);
            else
                Hide(index);
        }

        /// <summary>
        /// An item counts as dead if it was hidden earlier in this run or if its loaded effect
        /// already reports IsDead on its own.
        /// </summary>
        private bool IsEffectDead(int index)
        {
            int bit = 1 << index;
            bool is_dead = (DeadItemFlag_ & bit) != 0;
            GfxEffect eff = LoadedEffects_[index];
            return is_dead || ((eff != null) && (eff.IsDead));
        }

        /// <summary>
        /// 显示特效资源
        /// </summary>
        /// <param name="index"></param>
        private void Show(int index)
        {
            // If an effect is already loaded for this slot, nothing is created, so one item never
            // gets two effects.
            if (LoadedEffects_[index] != null) return;

            ConfEffectSequence.Item item = Items_[index];
            // Item offsets are added to the play position; rotation comes from the item's Euler
            // angles alone.
            Vector3 world_position = new Vector3(item.px, item.py, item.pz) + WorldPosition_;
            Quaternion orientation = Quaternion.Euler(item.rx, item.ry, item.rz);
            GfxEffect gfx = Singleton<GfxEffectMan>.Instance.ShowGfx(item.name, world_position, orientation, true, false);

            // A stop_time of float.MaxValue marks an open-ended item; no lifetime is set for it,
            // so it lasts until Hide or the end of the sequence.
            if (gfx != null && item.stop_time < float.MaxValue)
            {
                gfx.SetLifeTime(item.stop_time - item.start_time);
            }

            LoadedEffects_[index] = gfx;
        }

        /// <summary>
        /// 隐藏特效资源
        /// </summary>
        /// <param name="index"></param>
        private void Hide(int index)
        {
            var gfx = LoadedEffects_[index];
            if (gfx != null)
            {
                // The effect is not removed here; its lifetime is shortened to float.Epsilon.
                gfx.SetLifeTime(float.Epsilon);
            }
            LoadedEffects_[index] = null;

            // Setting the dead bit keeps IsEffectDead true for this item, so _Play will not show
            // it again in the same run.
            DeadItemFlag_ |= 1 << index; // 置位 备用
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            if (IsPlaying_)
            {
                IsPlaying_ = false;
                Bean<TimeMan>.Instance.UpdateEvent -= _Play;
            }            

            // Every item is hidden, so after Reset all dead bits are set and all slots are null.
            for (int i = 0; i < ItemCount_; ++i) Hide(i);
        }

        /// <summary>
        /// 播放事件回调
        /// </summary>
        public Action<float, int, int> PlayingCallback;

        /// <summary>
        /// 播放完成回调
        /// </summary>
        public Action StopCallback;
        private bool IsPlaying_ = false;

        /// <summary>
        /// Bit i stands for Items_[i].
        /// </summary>
        private int DeadItemFlag_; // 标记了dead的Item
        private int ActiveItemFlag_; // 标记了活着的item

        private float ElaspedTime_; // 流逝的时间

        private Vector3 WorldPosition_;
        private ConfEffectSequence.Item[] Items_; // 特效序列
        private int ItemCount_;
        
        private float SequenceTime_;

        /// <summary>
        /// Holds one slot per item of the current sequence, indexed like Items_.
        /// </summary>
        private List<GfxEffect> LoadedEffects_ = new List<GfxEffect>();
    }
}
