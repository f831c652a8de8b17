/*
 * The base for stage win/lose conditions, each built from a descriptor. The caller runs
 * SyncCurrent to pick up state that already exists, Subscribe to hook stage events, and
 * Unsubscribe to release them. Subclasses register handlers only through _SubscribeEvent, which
 * records each event and handler pair so that Unsubscribe can remove them all. Progress is cached:
 * IsProgressChanged compares a fresh value with the cached one, refreshing the cache when it
 * moved. GetProgressMessage rebuilds its text only then, or on the first call.
 */
using System.Collections.Generic;
using Unique;
using System;
using Client;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    public abstract class SubAchievement
	{
        /// <summary>
        /// The progress value last returned by GetProgress, which IsProgressChanged compares
        /// against.
        /// </summary>
        float _lastProgress = 0;
        /// <summary>
        /// The cached message. While it is null, every GetProgressMessage call rebuilds it.
        /// </summary>
        string _lastProgressMessage = null;
        readonly StageSubAchievementDescriptor _descriptor;
        /// <summary>
        /// Records one event subscription. The ": this()" call is required because the C# language
        /// only lets a struct constructor assign auto-properties after the struct is initialised.
        /// </summary>
        private struct RegisterInfo
        {
            public RegisterInfo(Metadata.StageEventType type, Action<StageEvent> handler)
                : this()
            {
                this.type = type;
                Handler = handler;
            }
            public Action<StageEvent> Handler { get; private set; }
            public Metadata.StageEventType type { get; private set; }
        }
        /// <summary>
        /// Created on the first _SubscribeEvent call, so a condition that never subscribes
        /// allocates nothing.
        /// </summary>
        List<RegisterInfo> _registerInfos = null;

        public SubAchievement(StageSubAchievementDescriptor desp)
        {
            _descriptor = desp;
        }

        public StageSubAchievementDescriptor Descriptor
        {
            get { return _descriptor; }
        }


        /// <summary>
        /// 初始时的同步
        /// </summary>
        public virtual void SyncCurrent() { }

        /// <summary>
        /// 订阅
        /// </summary>
        public virtual void Subscribe()
        {
        }


        /// <summary>
        /// 退订
        /// </summary>
        public virtual void Unsubscribe()
        {
            // Subclasses that override this must call the base, or their recorded handlers stay
            // subscribed.
            _UnsubscribeEvents();
        }


        /// <summary>
        /// 成就是否已完成
        /// </summary>
        public virtual bool IsCompleted
        {
            get { return true; }
        }

        /// <summary>
        /// 完成情况是否会发生变化
        /// </summary>
        public virtual bool ResultMayChange
        {
            get { return false; }
        }

        /// <summary>
        /// A null handler is ignored and not recorded. Registering the same pair twice subscribes
        /// it twice and records it twice.
        /// </summary>
        protected void _SubscribeEvent(Metadata.StageEventType evt, Action<StageEvent> handler)
        {

            if (handler == null)
            {
                return;
            }

            if (_registerInfos == null)
            {
                _registerInfos = new List<RegisterInfo>();
            }

            StageEventManager.Instance.SubscribeEvent(evt, handler);
            RegisterInfo info = new RegisterInfo(evt, handler);
            _registerInfos.Add(info);
        }

  
        /// <summary>
        /// Removes every recorded pair from the event manager and empties the list, so a second
        /// call does nothing.
        /// </summary>
        void _UnsubscribeEvents()
        {
            if (_registerInfos != null && _registerInfos.Count > 0)
            {
                int count = _registerInfos.Count;
                for (int i = 0; i < count; ++i)
                {
                    var info = _registerInfos[i];
                    StageEventManager.Instance.UnsubscribeEvent(info.type, info.Handler);
                }
                _registerInfos.Clear();
            }
        }

        //----------------------------
        //进度变化
        //----------------------------
        public bool IsProgressChanged       
        {
            // Reading this property has a side effect: on a change it calls GetProgress, which
            // stores the new value. A difference of at least 0.0025 either way counts as a change.
            // Example: a cached value of 0.300 and a new value of 0.302 gives a difference of
            // 0.002, so there is no change and the cache is kept. A new value of 0.303 counts as
            // changed and is cached.
            get
            {
                var progress = _GetProgress();
                var diff = _lastProgress - progress;
                bool change = (diff >= 0.0025f || diff <= -0.0025f);
                if (change)
                {
                    GetProgress();
                }

                return change;
            }
        }

        /// <summary>
        /// 做这件事的说明信息
        /// </summary>
        protected virtual string _GetProgressMessage()
        {
            return null;
        }

        /// <summary>
        /// 获取进度0-100%
        /// </summary>
        protected virtual float _GetProgress()
        {
            return 0;
        }

        /// <summary>
        /// 获取完成情况的说明（如：时间倒计时：（20/120））
        /// </summary>
        public string GetProgressMessage()
        {
            // The message is rebuilt only when progress has moved past the threshold or nothing
            // has been cached yet. A subclass whose message depends on more than progress can show
            // old text.
            if (IsProgressChanged || _lastProgressMessage == null)
            {
                _lastProgressMessage = _GetProgressMessage();
            }
            
            return _lastProgressMessage;
        }

        /// <summary>
        /// 获取完成的进度比
        /// </summary>
        public float GetProgress()
        {           
            // Each call stores the result as the baseline for IsProgressChanged.
            _lastProgress = _GetProgress();
            return _lastProgress;
        }
	}
}
