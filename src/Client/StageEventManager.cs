/*
 * Wraps a StageEventSource as a global event bus that fires stage events either immediately or at
 * the end of the frame. Subscribe or unsubscribe calls for a type that is currently being fired
 * are queued in _penddingList. They are applied in order right after that firing returns, so
 * handlers can add or remove handlers during dispatch. Tick must be called every frame to dispatch
 * events queued with Usage.AfterTick.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client
{
    /// <summary>
    /// 全局管理、操作关卡事件
    /// </summary>
    public sealed class StageEventManager : Singleton<StageEventManager>
    {
        public enum Usage
        {
            /// <summary>
            /// 立即派发
            /// </summary>
            Immediate,

            /// <summary>
            /// 下一帧之后派发
            /// </summary>
            AfterTick
        }

        private struct DelayData
        {
            public readonly System.Action<StageEvent> handler;
            public readonly Metadata.StageEventType type;
            /// <summary>
            /// True means subscribe and false means unsubscribe.
            /// </summary>
            public bool addOrRemove;

            public DelayData(Metadata.StageEventType type
                , System.Action<StageEvent> handler_
                , bool flag)
            {
                this = new DelayData();
                this.type = type;
                this.handler = handler_;
                this.addOrRemove = flag;
            }
        }

        /// <summary>
        /// 延迟回调列表 
        /// 用于处理派发期间对 _source 的监听操作
        /// </summary>
        private List<DelayData> _penddingList = new List<DelayData>();

        /// <summary>
        /// 缓存帧末派发的事件类型
        /// </summary>
        private List<StageEvent> _tickEvents = new List<StageEvent>();

        /// <summary>
        /// 事件总线
        /// </summary>
        private StageEventSource _source = new StageEventSource();

        public void FireEvent(Metadata.StageEventType type, Usage usage = Usage.Immediate)
        {
            FireEvent(new StageEvent(type), usage);
        }

        public void SubscribeEvent(Metadata.StageEventType type, Action<StageEvent> handler)
        {
            _SubscribeEvent(type, handler);
        }

        public void UnsubscribeEvent(Metadata.StageEventType type, Action<StageEvent> handler)
        {
            _UnsubscribeEvent(type, handler);
        }

        public void FireEvent(StageEvent value, Usage usage = Usage.Immediate)
        {
            // Usage values other than the two handled cases are ignored.
            switch (usage)
            {
                case Usage.Immediate:
                    _FireEventImmediate(value);
                    break;
                case Usage.AfterTick:
                    _tickEvents.Add(value);
                    break;
            }
        }

        private void _SubscribeEvent(Metadata.StageEventType type, Action<StageEvent> handler)
        {
            // Only changes for a type that is currently firing are deferred. Changes for other
            // types go straight to the source, even from inside a handler.
            if (firing_types.Count > 0 &&
                firing_types.Contains((int)type))
            {
                LogMan.Warning("Can not SubscribeEvent during FireEvent[{0}]! Check Code!", firing_types);
                var data = new DelayData(type, handler, true);
                _penddingList.Add(data);
                return;
            }

            _source.SubscribeEvent(type, handler);
        }

        private void _UnsubscribeEvent(Metadata.StageEventType type, Action<StageEvent> handler)
        {
            if (firing_types.Count > 0 &&
                firing_types.Contains((int)type))
            {
                LogMan.Warning("Can not UnsubscribeEvent during FireEvent[{0}]! Check Code!", firing_types);
                var data = new DelayData(type, handler, false);
                _penddingList.Add(data);
                return;
            }

            _source.UnsubscribeEvent(type, handler);
        }

        private void _FireEventImmediate(StageEvent value)
        {
            // Marking the type before dispatch lets subscribe calls from its handlers see it as
            // firing. A HashSet holds one entry per type, so a nested firing of the same type
            // removes the mark when it ends, even though the outer dispatch is still running.
            firing_types.Add((int)value.type);
            _source.FireEvent(value);
            firing_types.Remove((int)value.type);

            // Pending changes are applied after any immediate firing ends, including a nested one.
            // They are applied in the order they were requested, so a subscribe followed by an
            // unsubscribe of the same handler leaves it unsubscribed.
            if (_penddingList.Count > 0)
            {
                var each = _penddingList.GetEnumerator();
                while (each.MoveNext())
                {
                    var data = each.Current;
                    _Apply(data, data.addOrRemove);
                }
                _penddingList.Clear();
            }
        }

        private void _Apply(DelayData data, bool add_remove)
        {
            if (add_remove)
            {
                _source.SubscribeEvent(data.type, data.handler);
            }
            else
            {
                _source.UnsubscribeEvent(data.type, data.handler);
            }
        }

        /// <summary>
        /// Holds the types whose dispatch is in progress. _SubscribeEvent and _UnsubscribeEvent
        /// check it.
        /// </summary>
        private HashSet<int> firing_types = new HashSet<int>();

        /// <summary>
        /// 每帧逻辑最后回调 Usage.AfterTick 类型的事件
        /// </summary>
        /// <param name="deltaTime"></param>
        public void Tick(float deltaTime)
        {
            if (_tickEvents.Count > 0)
            {
                // Count is re-read on each pass, so AfterTick events queued by handlers during
                // this loop fire in the same Tick, before the list is cleared.
                for (int i = 0; i < _tickEvents.Count; ++i)
                {
                    _FireEventImmediate(_tickEvents[i]);
                }
                _tickEvents.Clear();
            }
        }
    }
}
