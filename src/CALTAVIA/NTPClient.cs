/*
 * Syncs the local clock against several SNTP servers at once and reports the first offset that
 * comes back. The constructor makes one inner client per host, StartSyncTime starts each one on a
 * thread-pool worker, and the caller must then call Tick repeatedly to poll them. Tick drops
 * clients that time out or fail and keeps the last error. The first client that finishes cleanly
 * sets the offset and closes every other client. Once every slot in the shared list is null, Tick
 * calls either onSuccess with the offset or onFail with the last error, then clears the list.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class NTPClient
    {
        private readonly int maxTry;
        /// <summary>
        /// Limit compared with TimeMan.Now minus each client's StartTime, so it uses the same unit
        /// as TimeMan.Now. For example, a client started at 100 with timeout 5 is dropped by the
        /// first Tick at 106 or later.
        /// </summary>
        private readonly long timeout;
        /// <summary>
        /// Called from Tick, on the caller's thread, with the offset to add to local time.
        /// </summary>
        private readonly Action<long> onSuccess;
        /// <summary>
        /// Called from Tick with the last recorded error, which stays empty if no client reported
        /// one.
        /// </summary>
        private readonly Action<string> onFail;

        private string[] hosts;
        // 结束后移除总表
        private List<SNTPClient> sNTPClients;

        /// <summary>
        /// Round results, which StartSyncTime resets and Tick writes as clients finish.
        /// </summary>
        private long localClockOffset = 0;
        private string errorinfo = string.Empty;
        private bool success = false;

        public NTPClient(string[] hosts, Action<long> onSuccess, Action<string> onFail, long timeout = 5)
        {
            this.timeout = timeout;

            this.onSuccess = onSuccess;
            this.onFail = onFail;

            this.hosts = hosts;

            // One client per host, in the same order; a null hosts array throws here.
            sNTPClients = new List<SNTPClient>(this.hosts.Length);
            for (int i = 0; i < this.hosts.Length; i++)
            {
                sNTPClients.Add(new SNTPClient(this.hosts[i]));
            }
        }

        public void StartSyncTime()
        {
            errorinfo = string.Empty;
            localClockOffset = 0;
            success = false;

            for (int i = 0; i < sNTPClients.Count; i++)
            {
                if (sNTPClients[i] == null)
                    continue;

                // Stamps the start before queuing the work, so Tick measures the timeout from this
                // call.
                sNTPClients[i].StartTime = Bean<TimeMan>.Instance.Now;
                sNTPClients[i].ResetAllAndConnect();
            }
        }

        /// <summary>
        /// Polls every client; nulling a slot marks that host as finished, whether it succeeded,
        /// failed or timed out.
        /// </summary>
        public void Tick()
        {
            // Counts null slots; the result is reported only when every slot is null.
            int index = 0;
            for (int i = 0; i < sNTPClients.Count; i++)
            {
                if (sNTPClients[i] == null)
                {
                    index++;
                    continue;
                }

                SNTPClient sNTPClient = sNTPClients[i];

                // Only clients still running can time out; a client that already finished is
                // handled by the checks below.
                if (!sNTPClient.Done && Bean<TimeMan>.Instance.Now - sNTPClient.StartTime > this.timeout)
                {
                    ((IDisposable)sNTPClient).Dispose();
                    sNTPClients[i] = null;
                    errorinfo = sNTPClient.TimeoutError;
                    continue;
                }

                if (!sNTPClient.Done)
                    continue;

                // A finished client with an error is dropped, and its error replaces any earlier
                // one.
                if (!string.IsNullOrEmpty(sNTPClient.ErrorInfo))
                {
                    ((IDisposable)sNTPClient).Dispose();
                    sNTPClients[i] = null;
                    errorinfo = sNTPClient.ErrorInfo;
                    LogMan.Log(sNTPClient.ErrorInfo);
                    continue;
                }

                // First clean result wins: Close disposes and nulls every slot, including this
                // one.
                success = true;
                localClockOffset = sNTPClient.LocalClockOffset;
                Close();
            }

            if (sNTPClients.Count == index)
            {
                if (success)
                    onSuccess?.Invoke(localClockOffset);

                if (!success)
                    onFail?.Invoke(errorinfo ?? string.Empty);

                sNTPClients.Clear();
            }
        }

        /// <summary>
        /// Disposes every remaining client and nulls its slot, so later ticks count those slots as
        /// finished.
        /// </summary>
        public void Close()
        {
            for (int i = 0; i < sNTPClients.Count; i++)
            {
                if (sNTPClients[i] == null)
                {
                    continue;
                }

                ((IDisposable)sNTPClients[i]).Dispose();
                sNTPClients[i] = null;
            }
        }

        /// <summary>
        /// Performs one SNTP request on a pool thread; the isDone and disposed flags are ints so
        /// they can be accessed with Interlocked and volatile reads across threads.
        /// </summary>
        class SNTPClient : IDisposable
        {
            private readonly string serverHost;
            private const byte SNTPDataLength = 48;
            private const byte offReceiveTimestamp = 32;
            private const byte offTransmitTimestamp = 40;

            private byte[] ntpData = new byte[48];
            private int isDone;
            private int disposed;
            private System.Net.Sockets.Socket socket;

            /// <summary>
            /// 形如5+1用来判断是否超时，单位秒
            /// </summary>
            public long StartTime { get; set; }

            /// <summary>
            /// have done
            /// </summary>
            public bool Done => Thread.VolatileRead(ref isDone) == 1;

            /// <summary>
            /// result of timeout
            /// </summary>
            public string TimeoutError => $"Timeout {this.serverHost}";

            /// <summary>
            /// 执行同步时间的错误信息
            /// </summary>
            public string ErrorInfo { get; private set; }

            /// <summary>
            /// realTime = clientTime + LocalClockOffset （单位s）
            /// </summary>
            public long LocalClockOffset
            {
                get
                {
                    // Standard NTP offset ((T2 - T1) + (T3 - T4)) / 2. For example, T1=1000,
                    // T2=1012, T3=1012 and T4=1002 give (12 + 10) / 2 = 11; integer division
                    // truncates toward zero.
                    var off = ReceiveTimestamp - OriginateTimestamp + (TransmitTimestamp - DestinationTimeStamp);
                    return off / 2;
                }
            }

            private long DestinationTimeStamp { get; set; }

            private long OriginateTimestamp { get; set; }

            private long TransmitTimestamp => GetTimeStamp(offTransmitTimestamp);
            private long ReceiveTimestamp => GetTimeStamp(offReceiveTimestamp);

            public SNTPClient(string serverHost)
            {
                this.serverHost = serverHost;
            }

            public void ResetAllAndConnect()
            {
                ResetState();
                Connect();
            }

            public void Connect()
            {
                InitializeData();
                ErrorInfo = string.Empty;

                // Returns right away; results appear only through Done, ErrorInfo and the
                // timestamps.
                System.Threading.ThreadPool.QueueUserWorkItem(state => this.SyncTime());
            }

            public void Close()
            {
                LogMan.Log("ntp is closed. {0}", serverHost);
                if (socket != null)
                    socket.Close();
            }

            private void ResetState()
            {
            }

            private void InitializeData()
            {
                // 0x1B is the standard SNTP client header: leap indicator 0, version 3, mode 3
                // (client). The rest of the packet is zeroed.
                this.ntpData[0] = 0x1B;
                for (int i = 1; i < SNTPDataLength; i++)
                {
                    ntpData[i] = 0;
                }
            }

            private void SyncTime()
            {
                try
                {
                    // Skips the request if Dispose ran before the worker started.
                    if (Thread.VolatileRead(ref disposed) == 1)
                        return;

                    // Sets isDone back to 0 only if it is currently 1, so a repeated run starts as
                    // not done.
                    Interlocked.CompareExchange(ref isDone, 0, 1);

                    var addressList = Dns.GetHostEntry(serverHost).AddressList;
                    // Uses only the first DNS address, on the standard NTP port 123.
                    var ipEndPoint = new IPEndPoint(addressList[0], 123);
                    socket = new Socket(ipEndPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                    socket.Connect(ipEndPoint);
                    // T1 is taken just before sending and T4 just after receiving; the reply
                    // overwrites ntpData in place.
                    OriginateTimestamp = TimeUtil.DateToCTime(DateTime.UtcNow);
                    socket.Send(this.ntpData);
                    socket.Receive(this.ntpData);
                    DestinationTimeStamp = TimeUtil.DateToCTime(DateTime.UtcNow);
                }
                catch (Exception e)
                {
                    ErrorInfo = string.Format("Exception occured in SyncTime {0}, {1}", e.Message, serverHost);
                }
                finally
                {
                    if (socket != null)
                        socket.Close();
                    // Marks the client done even after an exception, so Tick always sees the
                    // outcome.
                    Interlocked.CompareExchange(ref isDone, 1, 0);
                }
            }

            /// <summary>
            /// Reads a big-endian 32.32 fixed-point NTP time, counted in seconds from 1900, and
            /// returns whole seconds from 1970.
            /// </summary>
            private long GetTimeStamp(int dataOffset)
            {
                try
                {
                    ulong intPart = ((ulong)ntpData[dataOffset] << 24) | ((ulong)ntpData[dataOffset + 1] << 16) |
                                    ((ulong)ntpData[dataOffset + 2] << 8) | ntpData[dataOffset + 3];
                    ulong fractionPart = ((ulong)ntpData[dataOffset + 4] << 24) |
                                         ((ulong)ntpData[dataOffset + 5] << 16) |
                                         ((ulong)ntpData[dataOffset + 6] << 8) | ntpData[dataOffset + 7];

                    // The fraction is scaled to milliseconds; for example, 0x80000000 adds 500 ms.
                    ulong milliseconds = (intPart * 1000) + ((fractionPart * 1000) / 0x100000000L);

                    DateTime dateTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

                    DateTime javaBaseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // The gap between the 1900 and 1970 epochs is subtracted to turn NTP time into
                    // Unix time.
                    ulong javaBaseMilliseconds = Convert.ToUInt64((javaBaseTime - dateTime).TotalMilliseconds);

                    return Convert.ToInt64(milliseconds - javaBaseMilliseconds) / 1000;
                }
                catch (Exception e)
                {
                    LogMan.Warning("exception {0} occured with GetTimeStamp dataOffset {1}", e.Message,
                        dataOffset);
                    // On an exception, returns the current time from the same conversion used for
                    // T1 and T4.
                    return TimeUtil.DateToCTime(DateTime.UtcNow);
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                // A compare of 1 with 1 never changes the flag, so this line only reads it.
                if (Interlocked.CompareExchange(ref disposed, 1, 1) == 1)
                    return;

                if (disposing)
                {
                    if (socket == null)
                        return;

                    socket.Close();
                    socket = null;
                }

                // Sets the flag only if it is still 0.
                Interlocked.CompareExchange(ref disposed, 1, 0);
            }

            void IDisposable.Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
