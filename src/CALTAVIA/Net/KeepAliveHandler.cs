/*
 * Keeps a network link alive with a background timer that ticks about once per second: it sends a
 * keep-alive after 20 ticks, and closes the linker after 40 ticks with no received data or 300
 * ticks without a main-thread update. GameLinker events, seen as they are enqueued, start the
 * counters when the link comes online, stop them on close and refresh the receive timeout on data.
 * A keep-alive round trip yields ping and a server clock offset, stored under the mutex and handed
 * to the main thread by UnityThreadUpdate, which applies the calibration. Init must run before
 * Dispose, since Dispose uses the timer Init creates.
 */
using System;
using LANRAREL;

namespace CALTAVIA.Net
{
    /// <summary>
    /// Accumulates time only while active and reports IsTime once the total reaches the timeout; a
    /// new Counter starts inactive until Restart.
    /// </summary>
    class Counter
    {
        private float timeOut;
        private float time;
        private bool active;

        public Counter(float timeOutSecond = 0.0f)
        {
            this.timeOut = timeOutSecond;
        }
        
        public void Tick(float delta)
        {
            if (this.active)
            {
                this.time += delta;
            }
        }

        public bool IsTime
        {
            // Stays true until Stop or Restart, so a caller that does neither sees it on every
            // later tick.
            get { return this.active && this.time >= this.timeOut; }
        }

        public bool IsActive
        {
            get { return this.active; }
        }

        public void Stop()
        {
            this.time = 0;
            this.active = false;
        }

        public float TimeLeft
        {
            // Not gated on active: a stopped counter has time 0 and reports its full timeout, and
            // an overdue one reports 0.
            get { return Math.Max(this.timeOut - this.time, 0.0f); }
        }

        public void Restart(float timeOut) {
            this.timeOut = timeOut;
            this.time = 0;
            this.active = true;
        }

        public void Restart()
        {
            this.time = 0;
            this.active = true;
        }
    }

    class KeepAliveHandler : IDisposable
    {
        /// <summary>
        /// Timer period in milliseconds; each callback advances the counters by 1, so their
        /// timeouts are counts of ticks.
        /// </summary>
        private const int TickInterval = 1000;

        private readonly Counter sendCounter = new Counter(20);
        private readonly Counter timeoutCounter = new Counter(40);
        /// <summary>
        /// Only starts counting after the first UnityThreadUpdate call restarts it.
        /// </summary>
        private readonly Counter unityInactiveTimeout = new Counter(300);

        private double sendTimeStamp = 0;
        private double serverPing = 0;
        private bool serverTimeOffsetChanged = false;
        private long serverUtcTimeOffset = 0;
        private long serverTimezoneOffset = 0;

        private System.Threading.Timer timer;
        private readonly object mutex = new object();

        private int mainThreadPing = 0;

        public void Init()
        {
            GameLinker.Instance.OnLinkerEventEnqueuing += this.OnLinkerEventEnqueuing;
            this.timer = new System.Threading.Timer(this.Tick, null, 0, TickInterval);
        }

        public void Dispose()
        {
            this.timer.Dispose();
        }

        public bool IsKeepAliveActive
        {
            // Counters change on the timer thread, so every counter read takes the mutex.
            get { lock(mutex) { return this.sendCounter.IsActive; } }
        }

        public float KeepAliveSendTimeleft
        {
            get { lock (mutex) { return this.sendCounter.TimeLeft; } }
        }

        public bool IsKeepAliveRecving
        {
            get { lock (mutex) { return this.timeoutCounter.IsActive; } }
        }

        public float KeepAliveRecvTimeout
        {
            get { lock (mutex) { return this.timeoutCounter.TimeLeft; } }
        }

        public int Ping
        {
            // Written only in UnityThreadUpdate and read without the lock.
            get { return this.mainThreadPing; }
        }

        public void UnityThreadUpdate()
        {
            bool serverTimeOffsetChanged;
            long serverUtcTimeOffset;
            long serverTimezoneOffset;
            double serverPing;

            lock (mutex)
            {
                // Each main-thread update resets the inactivity countdown; if these calls stop,
                // Tick closes the linker after 300 ticks.
                unityInactiveTimeout.Restart();
                serverTimeOffsetChanged = this.serverTimeOffsetChanged;
                // The flag is cleared while copying so each new offset is applied once.
                this.serverTimeOffsetChanged = false;
                serverUtcTimeOffset = this.serverUtcTimeOffset;
                serverTimezoneOffset = this.serverTimezoneOffset;
                serverPing = this.serverPing;
            }

            if (serverTimeOffsetChanged)
            {
                // Calibration is applied outside the lock, so TimeMan is never called with the
                // mutex held.
                Bean<TimeMan>.Instance.SetTimeCalibrate(serverUtcTimeOffset, serverTimezoneOffset);
            }

            // Scales the stored ping by 1000 and truncates, e.g. 0.0457 becomes 45.
            this.mainThreadPing = (int)(serverPing * 1000.0);
        }

        enum Close
        {
            None,
            KeepAliveTimeout,
            UnityInactive,
        }

        /// <summary>
        /// Runs on the timer's thread; the first call happens at once because the due time is 0.
        /// </summary>
        private void Tick(Object state)
        {
            Close close = Close.None;
            bool shouldSendKeepAlive = false;

            lock (mutex)
            {
                this.sendCounter.Tick(1);
                this.timeoutCounter.Tick(1);
                this.unityInactiveTimeout.Tick(1);

                if (this.timeoutCounter.IsTime || this.unityInactiveTimeout.IsTime)
                {
                    if (this.timeoutCounter.IsTime)
                        close = Close.KeepAliveTimeout;
                    // Checked after the keep-alive timeout, so when both fire in one tick
                    // UnityInactive is reported.
                    if (this.unityInactiveTimeout.IsTime)
                        close = Close.UnityInactive;

                    // Stopping all three ensures the close path runs once; only a later restart
                    // rearms them.
                    this.sendCounter.Stop();
                    this.timeoutCounter.Stop();
                    this.unityInactiveTimeout.Stop();
                }

                if (close == Close.None && this.sendCounter.IsTime)
                {
                    shouldSendKeepAlive = true;
                }
            }

            // Close and send run after the lock is released so the mutex is not held across linker
            // calls.
            if (close != Close.None)
            {
                // Skips closing a linker that is already closed.
                if (GameLinker.Instance.Status != GameLinker.LinkState.Closed)
                {
                    if (close == Close.KeepAliveTimeout)
                        LogMan.Net("socket keepalive timeout, client side close linker");
                    else
                        LogMan.Net("unity inactive timeout, client side close linker");

                    GameLinker.Instance.Close();
                }
            }
            else if (shouldSendKeepAlive)
            {
                this.SendKeepAlive();
            }
        }

        private void OnLinkerEventEnqueuing(GameLinker.Event e)
        {
            if (e.type == GameLinker.Event.Type.Close)
            {
                this.LinkerClosed();
            }
            else if (e.type == GameLinker.Event.Type.Protocol)
            {
                if (e.protocol is LANRAREL.Realm.OnlineAnnounce)
                {
                    // An OnlineAnnounce starts the send and receive countdowns.
                    this.LinkerOnline();
                }
                else if (e.protocol is LANRAREL.Realm.KeepAlive)
                {
                    this.RecvKeepAlive(e.protocol as LANRAREL.Realm.KeepAlive);
                }
            }
			else if(e.type == GameLinker.Event.Type.RecvData){
				// Any received data postpones the keep-alive timeout.
				this.MarkRecvData();
			}
        }

        private void LinkerOnline()
        {
            lock (mutex)
            {
                this.sendCounter.Restart();
                this.timeoutCounter.Restart();
            }
        }

        private void LinkerClosed()
        {
            lock (mutex)
            {
                this.sendCounter.Stop();
                this.timeoutCounter.Stop();
            }
        }

        private void SendKeepAlive()
        {
            lock (mutex)
            {
                this.sendTimeStamp = Bean<TimeMan>.Instance.LocalMachineTimeDoubleFloatingPoint();
                // Restarting clears IsTime so the next keep-alive goes out 20 ticks later.
                this.sendCounter.Restart();
            }

            GameLinkerDebugger.Instance.Send(new LANRAREL.Realm.KeepAlive());
        }

        private void RecvKeepAlive(LANRAREL.Realm.KeepAlive p)
        {
            lock (mutex)
            {
                // A zero timestamp means no keep-alive is outstanding, so an unsolicited reply is
                // ignored.
                if (this.sendTimeStamp == 0.0f)
                {
                    return;
                }

                double now = Bean<TimeMan>.Instance.LocalMachineTimeDoubleFloatingPoint();
                // Ping is the local round-trip time, clamped so it is never negative.
                this.serverPing = Math.Max(now - this.sendTimeStamp, 0.0);
                // Estimates the server clock minus the local clock at the send moment, assuming
                // the reply was stamped halfway through: sent at 100, received at 100.4, p.t 160
                // gives 160 - 0 - 100 = 60, both terms truncated to whole units.
                this.serverUtcTimeOffset = p.t - (long)(this.serverPing / 2) - (long)this.sendTimeStamp;
                this.serverTimezoneOffset = p.timezone;
                this.serverTimeOffsetChanged = true;
            }

            this.sendTimeStamp = 0.0f;
        }

        private void MarkRecvData()
        {
			lock (mutex)
			{
				// Only refreshes a running countdown, so data before the link is online does not
				// start it.
				if (this.timeoutCounter.IsActive)
					this.timeoutCounter.Restart();
			}
        }
    }
}
