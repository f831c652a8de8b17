/*
 * Runs the client's network session as a state machine with four states: closed, logging in,
 * online and reconnecting. Callers queue commands through UserLogin, UserLogout and Send, and
 * drive the machine by calling Update every frame. Update drains the linker's buffered events,
 * feeds a tick, runs keep-alive and then re-checks the UI lock. Every input goes through
 * InputEvent, which hands a reused Event object to the current State; if a handler returns a
 * non-None state type, InputEvent switches to that state and calls its Enter with the previous
 * type. Listener callbacks are queued as Notify records while a handler runs and are fired only
 * after it finishes. The states share one Data object that carries setup, server, pending requests
 * and the last offline reason across transitions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Realm;
using LANRAREL.Common.Security;
using LANRAREL.Common;
using UnityEngine;
using LANRAREL;
using LitJson;
using System.Collections;
using CALTAVIA.Net;


namespace CALTAVIA.Net
{
    public class SyncLayer : Bean<SyncLayer>
    {
        #region EventSystem

        /// <summary>
        /// These public callbacks fire only from Invoke, in the order they were queued, after the
        /// event that caused them has been fully handled and any state switch has entered.
        /// </summary>
        public FFAction<DataServer, DataUserVersion> OnUserLoginSuccess;
        public FFAction<RejectReason> OnUserLoginFailed;
        public FFAction<RejectReason> OnUserLogout;
        public FFAction<LockUIState> OnLockUIChange;
        public FFAction OnUserOnline;
        public FFAction<RejectReason> OnUserOffline;
        /// <summary>
        /// The internal callbacks tie server answers back to the NetworkTask that asked: answered,
        /// dropped, unmatched, or without a serial.
        /// </summary>
        internal FFAction<NetworkTask> OnAnswerDropped;
        internal FFAction<NetworkTask, LANRAREL.IO.Protocol> OnAnswer;
        internal FFAction<LANRAREL.IO.Protocol> OnNonSerialAnswer;
        internal FFAction<LANRAREL.IO.Protocol> OnProtocolWithoutTaskError;

        /// <summary>
        /// Holds one reused instance per event type. Each Get*Event call overwrites that instance's
        /// fields through SetContent, so an Event must not be kept past the InputEvent call that
        /// receives it.
        /// </summary>
        private readonly Dictionary<Event.Type, Event> events = new Dictionary<Event.Type, Event>(
            Singleton<Event.TypeEqualityComparer>.Instance);
        /// <summary>
        /// Holds one instance per state, created once in the constructor and reused. Fields such as
        /// counters and the connecter keep their values between visits unless Enter or Clear resets
        /// them.
        /// </summary>
        private readonly Dictionary<State.Type, State> states = new Dictionary<State.Type, State>(
            Singleton<State.TypeEqualityComparer>.Instance);

        /// <summary>
        /// Base event. Plain Event instances carry CommandLogout and LinkerConnected, which have no
        /// payload; the other types use the subclasses below.
        /// </summary>
        public class Event
        {
            public enum Type
            {
                CommandLogin,
                CommandLogout,
                CommandSend,
                LinkerConnected,
                LinkerClosed,
                Protocol,
                Tick,
            }
            public Type type;

            /// <summary>
            /// Compares Event types by their enum value and hashes them by their integer, for use
            /// as the comparer of the events dictionary.
            /// </summary>
            public class TypeEqualityComparer : Singleton<TypeEqualityComparer>, IEqualityComparer<Type>
            {
                public bool Equals(Type x, Type y) { return x == y; }
                public int GetHashCode(Type obj) { return (int)obj; }
            }
        }

        private class LoginEvent : Event
        {
            public ConnectInfo setup;
            public LoginEvent() { type = Type.CommandLogin; }
            /// <summary>
            /// Returns this, so GetLoginEvent can fill the shared instance and pass it on in a
            /// single expression; the subclasses below follow the same pattern.
            /// </summary>
            public Event SetContent(ConnectInfo setup)
            {
                this.setup = setup;
                return this;
            }
        }

        private class SendEvent : Event
        {
            public LANRAREL.IO.Protocol p;
            public NetworkTask task;
            public LockUILevel lockui;
            public SendEvent() { type = Type.CommandSend; }
            /// <summary>
            /// The task and lock level travel with the protocol so that whichever state takes the
            /// send can track, queue or drop the request.
            /// </summary>
            public Event SetContent(LANRAREL.IO.Protocol p, NetworkTask task, LockUILevel lockui)
            {
                this.p = p;
                this.task = task;
                this.lockui = lockui;
                return this;
            }
        }

        private class LinkerCloseEvent : Event
        {
            public LANRAREL.IO.CloseCode code;
            public LinkerCloseEvent() { type = Type.LinkerClosed; }
            public Event SetContent(LANRAREL.IO.CloseCode code)
            {
                this.code = code;
                return this;
            }
        }

        private class ProtocolEvent : Event
        {
            public LANRAREL.IO.Protocol p;
            public ProtocolEvent() { type = Type.Protocol; }
            public Event SetContent(LANRAREL.IO.Protocol p)
            {
                this.p = p;
                return this;
            }
        }

        private class TickEvent : Event
        {
            public float deltaTime;
            public TickEvent() { type = Type.Tick; }
            public Event SetContent(float deltaTime)
            {
                this.deltaTime = deltaTime;
                return this;
            }
        }
        
        /// <summary>
        /// Flat record of one pending callback. p1 and p2 hold object arguments, reason holds a
        /// RejectReason, and i holds a LockUIState as an int; Invoke casts each back according to
        /// type.
        /// </summary>
        private struct Notify
        {
            public enum Type
            {
                OnUserLoginSuccess,
                OnUserLoginFailed,
                OnUserLogout,
                OnLockUIChange,
                OnUserOnline,
                OnUserOffline,
                OnAnswerDropped,
                OnAnswer,
                OnNonSerialAnswer,
                OnProtocolWithoutTaskError,
            }
            public Type type;
            public object p1;
            public object p2;
            public RejectReason reason;
            public int i;
        }
        #endregion EventSystem

        #region State

        /// <summary>
        /// Runs one connection handshake. It opens the linker, sends ClientAsk on connect, answers
        /// Challenge with Response, exchanges keys in both directions, and accepts OnlineAnnounce.
        /// Each step restarts the timeout, and silence longer than loginAnswerTimeout rejects the
        /// attempt. result stays None while the handshake runs and becomes Success or the failure
        /// code once it ends. StateUserLogin and the reconnect StateConnect each own a separate
        /// instance.
        /// </summary>
        private class Connecter
        {
            private const string Commonkey = "<COMMON_KEY>";
            /// <summary>
            /// Starts with zero time and counts only after ResetTimeoutCounter restarts it.
            /// </summary>
            private readonly Counter timeoutCounter = new Counter(0);
            private string secret;
            private ConnectInfo setup;
            private DataServer dataServer;
            /// <summary>
            /// Reset does not clear this field; Connect always sets it before any Challenge can
            /// arrive.
            /// </summary>
            private bool isReconnect;
            private DataUserVersion userVersions;
            private FFResult result = FFResult.None;
            private RejectReason error;

            /// <summary>
            /// After Reset, IsActive is false and result is None. Both callers reset before they
            /// reuse the instance so that an earlier outcome does not leak into a new attempt.
            /// </summary>
            public void Reset()
            {
                timeoutCounter.Stop();
                secret = null;
                setup = null;
                dataServer = null;
                userVersions = null;
                result = FFResult.None;
                error = default(RejectReason);
            }
            
            /// <summary>
            /// When the device reports it is offline, the attempt is rejected at once with
            /// Net_DeviceOffline, so IsFinished is already true before any event arrives. The
            /// owning state notices this on the next event it passes in, normally the next Tick.
            /// </summary>
            public void Connect(ConnectInfo setup, ConfRandomServer remote, bool isReconnect)
            {
                Reset();
                this.setup = setup;
                this.isReconnect = isReconnect;
                if (!Instance.SlowQueryNetworkReachable)
                {
                    Reject(new RejectReason(FFResult.Net_DeviceOffline, 0, ""));
                }
                else
                {
                    ResetTimeoutCounter();
                    GameLinker.Instance.Open(remote.ip, remote.port);
                }
            }

            /// <summary>
            /// True from Connect until the next Reset; Handle asserts it.
            /// </summary>
            public bool IsActive() 
            { 
                return setup != null; 
            }

            public bool IsFinished() 
            { 
                return result != FFResult.None; 
            }

            public bool IsSuccessed()
            {
                return result == FFResult.Success;
            }

            public RejectReason GetError()
            {
                return error;
            }

            public DataServer GetDataServer() 
            { 
                return dataServer; 
            }

            public DataUserVersion GetUserVersion()
            {
                return userVersions;
            }

            private long serverTimeOffset;
            private long serverTimeZone;

            /// <summary>
            /// Returns true when the handshake consumed the event and false otherwise, so the
            /// caller can fall back to base handling. Commands and unrelated protocols return
            /// false. An echoed ClientAsk is swallowed. After any true result the caller must check
            /// IsFinished, because each of these handlers can end the attempt.
            /// </summary>
            public bool Handle(Event e)
            {
                Global.Assert(IsActive());
                switch (e.type)
                {
                    case Event.Type.Protocol:
                        ProtocolEvent p = e as ProtocolEvent;
                        switch (p.p.GetProtocolType())
                        {
                            case ClientAsk.PROTOCOL_TYPE: return true;
                            case Challenge.PROTOCOL_TYPE: RecvChallenge(p.p as Challenge); return true;
                            case KeyExchange.PROTOCOL_TYPE: RecvKeyExchange(p.p as KeyExchange); return true;
                            case OnlineAnnounce.PROTOCOL_TYPE: RecvOnlineAnnounce(p.p as OnlineAnnounce); return true;
                            case ErrorInfo.PROTOCOL_TYPE: RecvErrorInfo(p.p as ErrorInfo); return true;
                        }
                        break;
                    case Event.Type.LinkerConnected:
                        HandleConnected();
                        return true;
                    case Event.Type.LinkerClosed:
                        HandleClosed((e as LinkerCloseEvent).code);
                        return true;
                    case Event.Type.Tick:
                        TickEvent tick = e as TickEvent;
                        Tick(tick.deltaTime);
                        return true;
                }
                return false;
            }

            /// <summary>
            /// The linker is open. The timer is restarted and ClientAsk is sent with the device
            /// model, operating system, client version and the SDK channel as the branch.
            /// </summary>
            private void HandleConnected()
            {
                Global.Assert(setup != null);
                ResetTimeoutCounter();
                var gameLinkerDebugger = Singleton<GameLinkerDebugger>.Instance;
                gameLinkerDebugger.Send(new ClientAsk
                {
                    platform = PlatformInfo.deviceModel,
                    os = PlatformInfo.operatingSystem,
                    branch = setup.sdk.channel.ToString(),
                    version = PlatformInfo.clientVersion,
                });
            }

            /// <summary>
            /// During a handshake, any close of the linker is a failure; the close code is mapped
            /// to a reason by RetCode.ToReason.
            /// </summary>
            private void HandleClosed(CloseCode code)
            {
                Reject(RetCode.ToReason(code));
            }

            /// <summary>
            /// Counts only while the counter is active. It stops the counter before rejecting, so a
            /// single timeout produces exactly one Reject.
            /// </summary>
            private void Tick(float delta)
            {
                if (timeoutCounter.IsActive)
                {
                    timeoutCounter.Tick(delta);
                    if (timeoutCounter.IsTime)
                    {
                        timeoutCounter.Stop();
                        Reject(new RejectReason(FFResult.Net_ProtocolTimeout, 0, ""));
                    }
                }
            }

            /// <summary>
            /// The secret is the fixed key, then the client id, then the server nonce. It is kept
            /// for RecvKeyExchange, and the Response carries PasswordHash.CreateHash of it. force
            /// is 1 on a reconnect and 0 on a first login.
            /// </summary>
            private void RecvChallenge(Challenge p)
            {
                ResetTimeoutCounter();
                string key = Commonkey + setup.clientId + p.nonce;
                secret = key;

                Response response = new Response();
                response.uuid = setup.clientId;
                response.uid = setup.sdk.uid;
                response.force = isReconnect ? (byte)1 : (byte)0;
                response.token = setup.sdk.token;
                response.username = setup.sdk.username;
                response.channel = setup.sdk.channel;
                response.os = setup.sdk.os;
                response.sdkType = (int)setup.sdk.sdkType;
                response.response = PasswordHash.CreateHash(key);
                response.extra_0 = setup.sdk.extra_0;
                response.extra_1 = setup.sdk.extra_1;
                response.extra_2 = setup.sdk.extra_2;
                
                if (response.channel == 1006)
                {
                    //服务器未支持暂时修改测试
                    response.channel = 1001;
                    LogMan.Log("ralletix 第三方支付渠道，channel 改成 1001");
                }
                else
                {
                    LogMan.Log("Response channel:{0}", response.channel);
                }

                // The Response also carries the SDK identity fields: uid, token, username,
                // channel, os, sdk type and the three extras.
                Singleton<GameLinkerDebugger>.Instance.Send(response);
            }

            /// <summary>
            /// Both stream keys are MD5 digests of the stored secret followed by a hex key. Output
            /// security uses the server's key. Input security uses a key this method creates from
            /// 24 random bytes, sent as 48 hex characters. Output is switched before the reply is
            /// sent and input after it, so keep these steps in this order.
            /// </summary>
            private void RecvKeyExchange(KeyExchange p)
            {
                ResetTimeoutCounter();
                string key = secret + p.key;
                GameLinker.Instance.SetOSecurity(LANRAREL.Common.Security.Security.Type.CompressArc4, MD5Hash.Digest(key));

                KeyExchange request = new KeyExchange();
                System.Security.Cryptography.RNGCryptoServiceProvider csp = new System.Security.Cryptography.RNGCryptoServiceProvider();
                byte[] data = new byte[24];
                csp.GetBytes(data);
                request.key = StringUtils.ToHexString(data);
                Singleton<GameLinkerDebugger>.Instance.Send(request);

                key = secret + request.key;
                GameLinker.Instance.SetISecurity(LANRAREL.Common.Security.Security.Type.DecompressArc4, MD5Hash.Digest(key));
            }

            /// <summary>
            /// Builds DataServer from the announce. A mode of 1 also loads the locales from
            /// AppStoreAuditFolder. Every check that rejects returns before Success, so the result
            /// stays a failure even though dataServer is already set.
            /// </summary>
            private void RecvOnlineAnnounce(OnlineAnnounce p)
            {
                ResetTimeoutCounter();
                dataServer = new DataServer()
                {
                    zoneid = p.zoneid,
                    userid = setup.clientId,
                    mode = p.target,
                    serverid = p.serverid,
                    roleid = p.roleid,
                };
                if (dataServer.mode == 1)
                {
                    LocaleReader.AddLocaleFromFolder(AppConfig.path.AppStoreAuditFolder);
                }
                userVersions = new DataUserVersion() { version = p.versions };

                string res_version = "";
                // The first connect after Closed stores the server's resource version on
                // GameLinker, because StateClosed clears it. A later connect, such as a reconnect,
                // must report the same value or the attempt fails with Net_DataSerialMissMatch,
                // which IsNeedLogout then turns into a logout.
                if (p.versions.TryGetValue("resource", out res_version))
                {
                    if(Unique.ExtendedString.IsNullOrEmpty(GameLinker.Instance.resourceVersion))
                    {
                        GameLinker.Instance.resourceVersion = res_version;
                    }
                    else if (GameLinker.Instance.resourceVersion != res_version)
                    {
                        Reject(new RejectReason(FFResult.Net_DataSerialMissMatch, 0, ""));
                        return;
                    }
                }

                // A missing or different protocol checksum only shows a warning box; the login
                // still succeeds.
                string proto_version_server = "";
                if (!p.versions.TryGetValue("PROTO_CHECKSUM", out proto_version_server))
                {
                    ErrorMessageWithWarning(Locale.L("boot.net.login.protocol.noversion"));
                }
                else
                {
                    string proto_version_local = GetClientProtocolVersion();
                    if (proto_version_server != proto_version_local)
                    {
                        ErrorMessageWithWarning(Locale.L("boot.net.login.protocol.version", proto_version_local, proto_version_server));
                    }
                }

                // Calibrates the clock with the offset between server time p.t and local machine
                // time, together with the server's timezone. StateClosed clears this calibration
                // again.
                Bean<TimeMan>.Instance.SetTimeCalibrate(p.t - (long)Bean<TimeMan>.Instance.LocalMachineTimeDoubleFloatingPoint(), p.timezone);
                Success();
            }

            /// <summary>
            /// Logs the message and shows a box with level None. It does not change the handshake
            /// result.
            /// </summary>
            private static void ErrorMessageWithWarning(string msg)
            {
                LogMan.Warning(msg);
                Singleton<NetworkMessageBoxMan>.Instance.Show(
                    NetworkMessageBoxMan.Level.None,
                    msg,
                    Locale.L("boot.confirm"));
            }

            /// <summary>
            /// Any ErrorInfo received during the handshake fails it, using the server's retcode and
            /// message.
            /// </summary>
            private void RecvErrorInfo(ErrorInfo p)
            {
                ErrorMan.LogErrorInfo(p);
                Reject(new RejectReason(FFResult.RejectByRetcode, p.retcode, p.msg));
            }

            /// <summary>
            /// Each step restarts the full timeout, so the timeout limits the gap between two
            /// steps, not the total handshake time.
            /// </summary>
            private void ResetTimeoutCounter()
            {
                timeoutCounter.Restart(Config.clientconst.loginAnswerTimeout);
            }

            /// <summary>
            /// A non-empty overrideProtocolVersion from the server config takes precedence;
            /// otherwise the fixed built-in value is returned as a decimal string.
            /// </summary>
            private static string GetClientProtocolVersion()
            {
                if (Config.serverconst != null && !string.IsNullOrEmpty(Config.serverconst.overrideProtocolVersion))
                {
                    return Config.serverconst.overrideProtocolVersion;
                }
                return 4042152569L.ToString();
            }
            private void Success()
            {
                result = FFResult.Success;
            }

            /// <summary>
            /// Closes the linker itself, and stores the failure both as result and as error. If
            /// reason.reason were FFResult.None, IsFinished would still read false.
            /// </summary>
            private void Reject(RejectReason reason)
            {
                LogMan.Net("connector reject, client side close linker {0}", reason);
                GameLinker.Instance.Close();
                result = reason.reason;
                error = reason;
            }

            public void OnGUI()
            {
            }
        }

        /// <summary>
        /// Per-request lock level. Lock counts toward lockUICount; ForceLock counts toward both
        /// lockUICount and forceLockUICount, and also marks queued requests in Data as
        /// force-locked.
        /// </summary>
        public enum LockUILevel
        {
            None,
            Lock,
            ForceLock,
        }

        /// <summary>
        /// The UI lock state derived from the current state. It is reported through OnLockUIChange
        /// only when it differs from the last value reported.
        /// </summary>
        public enum LockUIState
        {
            None,
            Lock,
            LockImmediate,
        }

        /// <summary>
        /// Each state's Handle returns the state type to switch to, or None to stay. Enter receives
        /// the type of the state being left, and the shared Data is reached through sync.
        /// </summary>
        public abstract class State
        {
            public enum Type
            {
                None,
                Closed,
                UserLogin,
                UserOnline,
                UserReconnect,
            }

            public SyncLayer sync;
            public Type type;

            public abstract void Enter(Type last);
            public abstract LockUIState IsLockingUI();

            /// <summary>
            /// Fallback for events a state does not take. A send is reported as dropped so its task
            /// is not left waiting. A logout always closes the session. Other commands, linker
            /// events and protocols are logged and ignored, a tick is ignored silently, and an
            /// unknown type throws.
            /// </summary>
            public virtual Type Handle(Event e)
            {
                switch (e.type)
                {
                    case Event.Type.CommandSend:
                        LogMan.Warning("{0} 事件未处理： {1} {2}", GetType().Name, e.type, (e as SendEvent).p.GetType().Name);
                        SendEvent sendEvent = e as SendEvent;
                        sync.NotifyTaskAnswerDropped(sendEvent.task);
                        return Type.None;
                    case Event.Type.Protocol:
                        LogMan.Warning("{0} 事件未处理： {1} {2}", GetType().Name, e.type, (e as ProtocolEvent).p.GetType().Name);
                        return Type.None;
                    case Event.Type.CommandLogout:
                        LogMan.Warning("{0} 由基类强制执行了： {1}", GetType().Name, e.type);
                        return sync.SwitchToClosedByCommand();
                    case Event.Type.CommandLogin:
                    case Event.Type.LinkerConnected:
                    case Event.Type.LinkerClosed: 
                        LogMan.Warning("{0} 事件未处理： {1}", GetType().Name, e.type);
                        return Type.None;
                    case Event.Type.Tick: return Type.None;
                    default: throw new NotImplementedException(e.type.ToString());
                }
            }
            public virtual void OnGUI() { }

            public class TypeEqualityComparer : Singleton<TypeEqualityComparer>, IEqualityComparer<Type>
            {
                public bool Equals(Type x, Type y) { return x == y; }
                public int GetHashCode(Type obj) { return (int)obj; }
            }
        }

        /// <summary>
        /// 状态：等待登陆
        /// </summary>
        private class StateClosed : State
        {
            /// <summary>
            /// Used as the starting state, which is set directly in the SyncLayer constructor
            /// without calling Enter.
            /// </summary>
            public StateClosed()
            {
                type = Type.Closed;
            }
            /// <summary>
            /// The offline reason is taken before Data.Reset wipes it. Reset also sets
            /// alwaysLockScreenOnConnection back to true. The resource version is cleared so the
            /// next login accepts whatever the server reports. The notifications depend on where
            /// the session came from: from login, login failed; from online, offline and then the
            /// logout prompt; from reconnect, only the logout prompt. Any other previous state
            /// throws.
            /// </summary>
            public override void Enter(Type last)
            {
                RejectReason reason = sync.data.TakeLastOffline();
                sync.data.Reset();
                Bean<TimeMan>.Instance.ClearTimeCalibrate();
                LogMan.Log("SyncLayer enter closed state, client side close linker");
                GameLinker.Instance.Close();
                GameLinker.Instance.resourceVersion = null;
                switch (last)
                {
                    case Type.UserLogin:
                        sync.NotifyUserLoginFailed(reason);
                        break;
                    case Type.UserOnline:
                        sync.NotifyUserOffline(reason);
                        PromoteForLogout(reason);
                        break;
                    case Type.UserReconnect:
                        PromoteForLogout(reason);
                        break;
                    default: throw new NotImplementedException(last.ToString());
                }
            }
            /// <summary>
            /// A login command stores setup in Data through SwitchToUserLogin. Logout and linker
            /// close are ignored here because the session is already closed.
            /// </summary>
            public override Type Handle(Event e)
            {
                switch (e.type)
                {
                    case Event.Type.CommandLogin: return sync.SwitchToUserLogin((e as LoginEvent).setup);
                    case Event.Type.CommandLogout:
                    case Event.Type.LinkerClosed: return Type.None;
                    default: return base.Handle(e);
                }
            }
            /// <summary>
            /// A reason of None means a logout by command, because SwitchToClosedByCommand records
            /// no reason, so the logout is reported at once. Any other reason shows a box, and
            /// OnUserLogout fires only after the user confirms it. The callback only queues the
            /// notice, and it is delivered during the next InputEvent.
            /// </summary>
            private void PromoteForLogout(RejectReason reason)
            {
                if (reason.reason == FFResult.None)
                {
                    sync.NotifyUserLogout(reason);
                    return;
                }
                string reasonMessage = ErrorMan.FormatRejectReason(reason);
                // On mobile, the server's message is shown only when retcode is 19; on other
                // platforms it is always shown.
                string serverMessage =  PlatformInfo.IsMobile && 19 != reason.retcode ?
                         string.Empty : reason.servermsg;
                Singleton<NetworkMessageBoxMan>.Instance.Show(
                    NetworkMessageBoxMan.Level.WaitClickLogout,
                    Locale.L("boot.net.reconnect.logout", reasonMessage, serverMessage),
                    Locale.L("boot.confirm"),
                    () => sync.NotifyUserLogout(reason));
            }

            public override LockUIState IsLockingUI()
            {
                return LockUIState.None;
            }
        }

        /// <summary>
        /// Performs the first login against a server picked at random on every Enter. The UI stays
        /// locked immediately for the whole time the session is in this state.
        /// </summary>
        private class StateUserLogin : State
        {
            private readonly Connecter connecter = new Connecter();
            private ConfRandomServer server;

            public StateUserLogin()
            {
                type = Type.UserLogin;
            }
            /// <summary>
            /// If setup is null, the crash is logged and the method returns without starting a
            /// connection.
            /// </summary>
            public override void Enter(Type last)
            {
                if (sync.data.setup == null)
                {
                    LogMan.Crash("setup is null");
                    return;
                }
                server = sync.data.setup.server.GetRandomServer();
                connecter.Connect(sync.data.setup, server, false);
            }
            /// <summary>
            /// Completion is checked only after the connecter consumes an event. An offline
            /// rejection made during Enter therefore surfaces on the next Tick. Events the
            /// connecter declines go to the base handler: a send during login is reported as
            /// dropped, and a logout closes the session, which Closed then reports as a login
            /// failure with an empty reason.
            /// </summary>
            public override Type Handle(Event e)
            {
                if (connecter.Handle(e))
                {
                    if (connecter.IsFinished())
                    {
                        if(connecter.IsSuccessed())
                        {
                            return ExitSuccess(connecter.GetDataServer(), connecter.GetUserVersion(), server);
                        }
                        else
                        {
                            return ExitReject(connecter.GetError());
                        }
                    }
                    else return Type.None;
                }
                else return base.Handle(e);
            }
            public override LockUIState IsLockingUI() 
            {
                return LockUIState.LockImmediate; 
            }
            public override void OnGUI()
            {
                connecter.OnGUI();
            }

            /// <summary>
            /// Stores the handshake results and the chosen server in Data. StateUserOnline.Enter
            /// reports them, and a later reconnect returns to the same server.
            /// </summary>
            private Type ExitSuccess(DataServer dataServer, DataUserVersion userVersions, ConfRandomServer s)
            {
                sync.data.dataServer = dataServer;
                sync.data.userVersions = userVersions;
                sync.data.server = s;
                return sync.SwitchToUserOnline();
            }

            /// <summary>
            /// Shows the formatted rejection, then records the reason so that StateClosed reports
            /// it through OnUserLoginFailed.
            /// </summary>
            private Type ExitReject(RejectReason reason)
            {
                Singleton<NetworkMessageBoxMan>.Instance.Show(
                    NetworkMessageBoxMan.Level.ShowConnectionClosed, 
                    ErrorMan.FormatLoginRejectReasion(reason), 
                    Locale.L("boot.confirm"));
                return sync.SwitchToClosed(reason);
            }
        }

        /// <summary>
        /// Sends requests and matches each answer to its request by serial code. Requests with a
        /// non-zero serial wait in waitAnswer until an answer with the same serial arrives, and
        /// they hold their UI lock until then.
        /// </summary>
        private class StateUserOnline : State
        {
            private readonly Dictionary<int, WaitAnswer> waitAnswer = new Dictionary<int, WaitAnswer>();
            private int lockUICount;
            private int forceLockUICount;

            /// <summary>
            /// Holds everything needed to resend a request after a reconnect. Comparer orders
            /// entries by ascending serial using subtraction.
            /// </summary>
            public struct WaitAnswer
            {
                public int serial;
                public LockUILevel lockui;
                public LANRAREL.IO.Protocol query;
                public NetworkTask task;
                public static readonly IComparer<WaitAnswer> Comparer = new WaitAnswerComparer();
                private class WaitAnswerComparer : IComparer<WaitAnswer>
                {
                    public int Compare(WaitAnswer x, WaitAnswer y)
                    {
                        return x.serial - y.serial;
                    }
                }
            }

            public StateUserOnline()
            {
                type = Type.UserOnline;
            }
            /// <summary>
            /// After a login, reports login success and then online. After a reconnect, reports
            /// online and then resends everything queued in Data: first the requests carried over
            /// from before the drop, sorted by serial, then the sends queued during reconnect, in
            /// call order. Resend uses Dictionary.Add, which throws if two queued entries share a
            /// serial.
            /// </summary>
            public override void Enter(Type last)
            {
                Clear();
                if (last == Type.UserLogin)
                {
                    sync.NotifyUserLogined(sync.data.dataServer, sync.data.userVersions);
                    sync.NotifyUserOnline();
                }
                else if (last == Type.UserReconnect)
                {
                    sync.NotifyUserOnline();
                    for (int i = 0; i < sync.data.wait.Count; ++i)
                    {
                        Resend(sync.data.wait[i]);
                    }
                    sync.data.ClearWait();
                }
            }
            /// <summary>
            /// A linker close ends the session when the reason requires a logout; otherwise the
            /// session reconnects and carries the pending requests with it.
            /// </summary>
            public override Type Handle(Event e)
            {
                switch (e.type)
                {
                    case Event.Type.CommandSend: Send(e as SendEvent); return Type.None;
                    //网络断线
                    case Event.Type.LinkerClosed:
                        {
                            LinkerCloseEvent closeEvent = e as LinkerCloseEvent;
                            RejectReason reason = RetCode.ToReason(closeEvent.code);
                            if (StateUserReconnect.IsNeedLogout(reason)) return ExitLogout(reason);
                            return ExitUserReconnect(reason);
                        }
                    case Event.Type.Protocol: ProtocolEvent p = e as ProtocolEvent; return HandleProtocol((e as ProtocolEvent).p);
                    case Event.Type.CommandLogout: return ExitLogout();
                    default: return base.Handle(e);
                }
            }
            /// <summary>
            /// A logout by command records no reason. StateClosed therefore reports offline with an
            /// empty reason and then fires OnUserLogout without showing a prompt.
            /// </summary>
            private Type ExitLogout()
            {
                return sync.SwitchToClosedByCommand();
            }
            /// <summary>
            /// With alwaysLockScreenOnConnection set, any pending Lock or ForceLock request locks
            /// the UI; without it, only ForceLock requests do. For example, one pending Lock
            /// request with the flag cleared gives None.
            /// </summary>
            public override LockUIState IsLockingUI()
            {
                return (sync.data.alwaysLockScreenOnConnection)? (lockUICount > 0 ? LockUIState.Lock : LockUIState.None) : (forceLockUICount > 0 ? LockUIState.Lock : LockUIState.None);
            }
            /// <summary>
            /// The protocol is always sent at once. A serial of 0 means no answer is tracked and no
            /// lock is taken; any other serial is registered, and Add throws if that serial is
            /// already waiting.
            /// </summary>
            private void Send(SendEvent e)
            {
                Singleton<GameLinkerDebugger>.Instance.Send(e.p);
                if (e.p.SerialCode != 0)
                {
                    ChangeLockUICount(e.lockui, +1);
                    waitAnswer.Add((int)e.p.SerialCode, new WaitAnswer()
                    {
                        serial = e.p.SerialCode,
                        task = e.task,
                        lockui = e.lockui,
                        query = e.p,
                    });
                }
            }
            private void Resend(WaitAnswer w)
            {
                Singleton<GameLinkerDebugger>.Instance.Send(w.query);
                ChangeLockUICount(w.lockui, +1);
                waitAnswer.Add(w.serial, w);
            }
            /// <summary>
            /// An ErrorInfo whose retcode requires a reboot ends the session. Any other ErrorInfo
            /// falls through to serial matching, so a waiting task receives it as its answer. An
            /// answer is delivered only once, because its entry is removed before the task is
            /// notified.
            /// </summary>
            private Type HandleProtocol(LANRAREL.IO.Protocol p)
            {
				if (p is ErrorInfo)
				{
					ErrorInfo info = p as ErrorInfo;
                    ErrorMan.LogErrorInfo(info);
					if (RetCode.IsRetCodeNeedReboot(info.retcode))
					{
						return ExitLogout(new RejectReason(FFResult.RejectByRetcode, info.retcode, info.msg));
					}
				}
                if (p.SerialCode == 0)
                {
                    sync.NotifyTaskNonSerialAnswer(p);
                    return Type.None;
                }
                if (waitAnswer.ContainsKey(p.SerialCode))
                {
                    WaitAnswer w = waitAnswer[p.SerialCode];
                    waitAnswer.Remove(p.SerialCode);
                    ChangeLockUICount(w.lockui, -1);
                    sync.NotifyTaskAnswer(w.task, p);
                }
                else
                {
                    LogMan.Warning("No task wait for Protocol {0}, serial = {1}", p, p.SerialCode);
                    sync.NotifyProtocolWithoutTaskError(p);
                }
                return Type.None;
            }
            /// <summary>
            /// For example, a ForceLock request adding +1 raises both counters to 1, while a Lock
            /// request raises only lockUICount. Releases use the level stored with the request, so
            /// the counters stay balanced.
            /// </summary>
            private void ChangeLockUICount(LockUILevel lockUiLevel, int change)
            {
                if (lockUiLevel != LockUILevel.None) lockUICount += change;
                if (lockUiLevel == LockUILevel.ForceLock) forceLockUICount += change;
            }
            /// <summary>
            /// Pending requests are discarded here and are not carried into Closed.
            /// </summary>
            private Type ExitLogout(RejectReason reason)
            {
                Clear();
                return sync.SwitchToClosed(reason);
            }
            /// <summary>
            /// The pending requests are copied into Data, sorted by serial, before Clear empties
            /// the dictionary; reversing these two steps would lose them.
            /// </summary>
            private Type ExitUserReconnect(RejectReason reason)
            {
                sync.data.SetWait(waitAnswer);
                Clear();
                return sync.SwitchToReconnect(reason);
            }
            private void Clear()
            {
                waitAnswer.Clear();
                lockUICount = 0;
                forceLockUICount = 0;
            }
        }

        /// <summary>
        /// Reconnects to the same server through a small inner state machine: connect, wait before
        /// the next attempt, wait for the lock screen, or prompt the user to retry. maxWait limits
        /// how long automatic retries run before the user is asked. Sends made meanwhile are queued
        /// in Data and resent when the session is back online.
        /// </summary>
        private class StateUserReconnect : State
        {
            /// <summary>
            /// A mismatched resource version, or a retcode that requires a reboot, ends the session
            /// instead of retrying.
            /// </summary>
            public static bool IsNeedLogout(RejectReason reason)
            {
                if (reason.reason == FFResult.Net_DataSerialMissMatch) return true;
                if (RetCode.IsRetCodeNeedReboot(reason.retcode)) return true;
                return false;
            }

            /// <summary>
            /// The inner states are built once, each with a back-reference to this outer state, and
            /// are reused on every visit.
            /// </summary>
            public StateUserReconnect()
            {
                type = Type.UserReconnect;
                stateConnect = new StateConnect() { context = this };
                stateWaitClickRetry = new StatePromoteForRetry() { context = this };
                stateWaitForNextReconnect = new StateWaitForNextReconnect() { context = this };
                stateWaitForEnableLockScreen = new StateWaitForEnableLockScreen() { context = this };
            }

            /// <summary>
            /// StateConnect.Enter reads lastOffline before TakeLastOffline below clears it, so that
            /// it can decide whether to skip the first attempt. Keep this order.
            /// </summary>
            public override void Enter(Type last)
            {
                setup = sync.data.setup;
                server = sync.data.server;
                Global.Assert(setup != null && server != null);
                maxWait.Restart(Config.clientconst.reconnectTimeoutToPromote);
                current = stateConnect;
                stateConnect.Enter();
                if (last == Type.UserOnline)
                {
                    sync.NotifyUserOffline(sync.data.TakeLastOffline());
                }
            }
            /// <summary>
            /// maxWait is ticked here, whatever the inner state is, so time spent waiting or
            /// prompting also counts toward the limit.
            /// </summary>
            public override Type Handle(Event e)
            {
                // 计时
                if (e.type == Event.Type.Tick)
                {
                    TickEvent tick = e as TickEvent;
                    maxWait.Tick(tick.deltaTime);
                }
                switch (e.type)
                {
                    case Event.Type.Protocol:
                        ErrorInfo errorInfo = (e as ProtocolEvent).p as ErrorInfo;
                        if (errorInfo != null) ErrorMan.LogErrorInfo(errorInfo);
                    return current.Handle(e);
                    
                    case Event.Type.LinkerConnected:
                    case Event.Type.LinkerClosed:
                    case Event.Type.Tick:
                        return current.Handle(e);
                    case Event.Type.CommandSend: return QueueSend(e as SendEvent);
                    case Event.Type.CommandLogout: return sync.SwitchToClosedByCommand();
                    default: return base.Handle(e);
                }
            }

            /// <summary>
            /// The lock follows Data: it applies immediately if alwaysLockScreenOnConnection is set
            /// or a queued request used ForceLock.
            /// </summary>
            public override LockUIState IsLockingUI()
            {
                return sync.data.IsLockScreenEnabled() ? LockUIState.LockImmediate : LockUIState.None;
            }

            /// <summary>
            /// A send with serial 0 is neither sent nor queued, and its task gets no dropped notice
            /// from this path.
            /// </summary>
            private Type QueueSend(SendEvent e)
            {
                if (e.p.SerialCode != 0)
                {
                    sync.data.AddWait(new StateUserOnline.WaitAnswer()
                    {
                        serial = e.p.SerialCode,
                        task = e.task,
                        lockui = e.lockui,
                        query = e.p,
                    });
                }
                return Type.None;
            }

            private Type ExitSuccess()
            {
                return sync.SwitchToUserOnline();
            }

            private Type ExitLogout(RejectReason reason)
            {
                return sync.SwitchToClosed(reason);
            }

            /// <summary>
            /// SwitchTo sets current before calling Enter, and an Enter may switch again at once.
            /// For example, StateConnect can go straight to the prompt, and current then ends on
            /// the last state entered.
            /// </summary>
            private abstract class InternalState
            {
                public StateUserReconnect context;
                public virtual void Enter() { }
                public virtual Type Handle(Event e) { return Type.None; }
                public virtual void OnGUI() { }
                protected void SwitchTo(InternalState state)
                {
                    context.current = state;
                    context.current.Enter();
                }
            }
            private class StateConnect : InternalState
            {
                /// <summary>
                /// On the first entry, an offline or unmarshal/state reason skips the attempt and
                /// goes straight to prompting. Later entries find lastOffline already taken, so
                /// they always attempt a connection. A reconnect always sends force as 1.
                /// </summary>
                public override void Enter()
                {
                    Global.Assert(context.setup != null && context.sync != null && context.sync.data != null);
                    RejectReason lastOffline = context.sync.data.lastOffline;
                    connecter.Reset();
                    if (IsNeedPromteImmediate(lastOffline))
                    {
                        SwitchToWaitClickRetryOrWaitEnableLockSceen(lastOffline);
                    }
                    else
                    {
                        connecter.Connect(context.setup, context.server, true);
                        minReconnect.Restart();
                    }
                }
                /// <summary>
                /// The value Handle returns is ignored because the outer state passes in only
                /// protocol, linker and tick events. Retries are paced by minReconnect: once it has
                /// expired, the next attempt starts at once; otherwise the wait is min(5,
                /// TimeLeft). For example, a TimeLeft of 7 waits 5, and a TimeLeft of 2 waits 2.
                /// </summary>
                public override Type Handle(Event e)
                {
                    if(e.type == Event.Type.Tick)
                    {
                        TickEvent tick = e as TickEvent;
                        minReconnect.Tick(tick.deltaTime);
                    }

                    connecter.Handle(e);
                    if (!connecter.IsFinished()) return Type.None;
                    if (connecter.IsSuccessed()) return context.ExitSuccess();
                    RejectReason reason = connecter.GetError();
                    if (StateUserReconnect.IsNeedLogout(reason)) return context.ExitLogout(reason);
                    if (IsNeedPromteImmediate(reason) || context.maxWait.IsTime)
                    {
                        // 需要直接提示用户操作（几乎必然连接失败）
                        SwitchToWaitClickRetryOrWaitEnableLockSceen(reason);

                    }
                    else
                    {
                        if (minReconnect.IsTime)
                        {
                            SwitchTo(context.stateConnect);
                        }
                        else
                        {
                            context.stateWaitForNextReconnect.SetTime(Math.Min(5, minReconnect.TimeLeft));
                            SwitchTo(context.stateWaitForNextReconnect);
                        }
                    }
                    return Type.None;
                }
                /// <summary>
                /// These two reasons make an automatic retry pointless, so the user is prompted
                /// right away.
                /// </summary>
                private bool IsNeedPromteImmediate(RejectReason reason)
                {
                    switch (reason.reason)
                    {
                        case FFResult.Net_ConnectionLost_UnmarshalOrState:
                        case FFResult.Net_DeviceOffline: return true;
                    }
                    return false;
                }

                /// <summary>
                /// With the lock screen enabled, the user sees the retry prompt with the reason;
                /// otherwise the retry continues silently until the lock screen is enabled or its
                /// own timer runs out.
                /// </summary>
                private void SwitchToWaitClickRetryOrWaitEnableLockSceen(RejectReason rejectReason)
                {
                    if(context.sync.data.IsLockScreenEnabled())
                    {
                        context.stateWaitClickRetry.rejectReason = rejectReason;
                        SwitchTo(context.stateWaitClickRetry);
                    }
                    else
                    {
                        SwitchTo(context.stateWaitForEnableLockScreen);
                    }
                }

                /// <summary>
                /// Separate from the login connecter, so a reconnect never shares handshake state
                /// with the first login.
                /// </summary>
                private readonly Connecter connecter = new Connecter();
                private readonly Counter minReconnect = new Counter(10);
            }
            /// <summary>
            /// While the box is shown, this state's Handle is the default one that ignores events,
            /// so nothing happens until the user clicks. A click restarts maxWait and starts a new
            /// attempt.
            /// </summary>
            private class StatePromoteForRetry : InternalState
            {
                public RejectReason rejectReason;
                public override void Enter()
                {
                    Singleton<NetworkMessageBoxMan>.Instance.Show(
                        NetworkMessageBoxMan.Level.WaitClickReconnect,
                        Locale.L("boot.net.reconnect.content", ErrorMan.FormatRejectReason(rejectReason)),
                        Locale.L("boot.net.reconnect.yes"),
                        OnClickRetry);
                }
                private void OnClickRetry()
                {
                    context.maxWait.Restart();
                    SwitchTo(context.stateConnect);
                }
            }
            /// <summary>
            /// Counts down the gap between two attempts on each tick, then hands control back to
            /// StateConnect.
            /// </summary>
            private class StateWaitForNextReconnect : InternalState
            {
                private readonly Counter nextReconnect = new Counter(5);
                public override void Enter()
                {
                    nextReconnect.Restart();
                }
                public void SetTime(float time)
                {
                    nextReconnect.Restart(time);
                }
                public override Type Handle(Event e)
                {
                    if (e.type == Event.Type.Tick)
                    {
                        TickEvent tick = e as TickEvent;
                        nextReconnect.Tick(tick.deltaTime);
                        if (nextReconnect.IsTime)
                        {
                            SwitchTo(context.stateConnect);
                        }
                    }
                    return Type.None;
                }
            }

            /// <summary>
            /// Polls on every tick. As soon as the lock screen is enabled, it restarts maxWait and
            /// reconnects; otherwise it reconnects once its own countdown runs out.
            /// </summary>
            private class StateWaitForEnableLockScreen : InternalState
            {
                private readonly Counter nextReconnect = new Counter(60);
                public override void Enter()
                {
                    nextReconnect.Restart();
                }
                public override Type Handle(Event e)
                {
                    if (e.type == Event.Type.Tick)
                    {
                        TickEvent tick = e as TickEvent;
                        nextReconnect.Tick(tick.deltaTime);
                        if(context.sync.data.IsLockScreenEnabled())
                        {
                            context.maxWait.Restart();
                            SwitchTo(context.stateConnect);
                        }
                        else if (nextReconnect.IsTime)
                        {
                            SwitchTo(context.stateConnect);
                        }
                    }
                    return Type.None;
                }
            }

            /// <summary>
            /// Starts with zero time. Enter restarts it with reconnectTimeoutToPromote, and a retry
            /// click or an enabled lock screen restarts it again.
            /// </summary>
            private readonly Counter maxWait = new Counter(0);
            private readonly StateConnect stateConnect;
            private readonly StateWaitForNextReconnect stateWaitForNextReconnect;
            private readonly StatePromoteForRetry stateWaitClickRetry;
            private readonly StateWaitForEnableLockScreen stateWaitForEnableLockScreen;

            private InternalState current;
            private ConnectInfo setup;
            private ConfRandomServer server;
        }

        /// <summary>
        /// State shared by all session states. It survives transitions and is wiped only when the
        /// session enters Closed.
        /// </summary>
        private class Data
        {
            public ConnectInfo setup;
            public ConfRandomServer server;
            public DataServer dataServer;
            public DataUserVersion userVersions;
            /// <summary>
            /// Defaults to true, and Reset sets it back to true on every entry into Closed, so any
            /// other value must be set again after each logout.
            /// </summary>
            public bool alwaysLockScreenOnConnection = true;
            /// <summary>
            /// Written by SwitchToClosed and SwitchToReconnect, and read once through
            /// TakeLastOffline.
            /// </summary>
            public RejectReason lastOffline;
            public readonly List<StateUserOnline.WaitAnswer> wait = new List<StateUserOnline.WaitAnswer>();
            /// <summary>
            /// Stays set until ClearWait or Reset, even when the force-locked request is the only
            /// one queued.
            /// </summary>
            public bool waitContainsForceLock = false;

            public void Reset()
            {
                setup = null;
                server = null;
                alwaysLockScreenOnConnection = true;
                dataServer = null;
                userVersions = null;
                lastOffline = default(RejectReason);
                wait.Clear();
                waitContainsForceLock = false;
            }
            public bool IsLockScreenEnabled()
            {
                return alwaysLockScreenOnConnection || waitContainsForceLock;
            }
            /// <summary>
            /// Reading clears the value, so each offline reason is reported only once.
            /// </summary>
            public RejectReason TakeLastOffline()
            {
                RejectReason ret = lastOffline;
                lastOffline = default(RejectReason);
                return ret;
            }
            /// <summary>
            /// Dictionary enumeration order is not defined, so the list is sorted by serial and
            /// requests are resent in the order they were issued.
            /// </summary>
            public void SetWait(Dictionary<int, StateUserOnline.WaitAnswer> waitAnswers)
            {
                wait.Clear();
                foreach (var pair in waitAnswers) AddWait(pair.Value);
                wait.Sort(StateUserOnline.WaitAnswer.Comparer);
            }
            public void AddWait(StateUserOnline.WaitAnswer waitAnswer)
            {
                wait.Add(waitAnswer);
                if (waitAnswer.lockui == LockUILevel.ForceLock) waitContainsForceLock = true;
            }
            public void ClearWait()
            {
                wait.Clear();
                waitContainsForceLock = false;
            }
        }

        #endregion State

        #region General Members & Methods

        /// <summary>
        /// Optional. While it is unset, the network is treated as reachable.
        /// </summary>
        private INetworkAdapterInfo adapterInfo;
        private State current;
        /// <summary>
        /// The last lock state reported; UpdateUILockState compares against it so only changes are
        /// reported.
        /// </summary>
        private LockUIState lockui;
        private readonly KeepAliveHandler keepAliveHandler = new KeepAliveHandler();
        private readonly Data data = new Data();
        /// <summary>
        /// True while a state handles an event or enters. Notifications are not delivered while it
        /// is set.
        /// </summary>
        private bool isInEvent;
        private readonly Queue<Notify> notifyQueue = new Queue<Notify>();

        /// <summary>
        /// Starts in Closed without calling Enter, because StateClosed.Enter throws for a previous
        /// state of None.
        /// </summary>
        public SyncLayer()
        {
            states.Add(State.Type.Closed, new StateClosed() { sync = this });
            states.Add(State.Type.UserLogin, new StateUserLogin() { sync = this });
            states.Add(State.Type.UserOnline, new StateUserOnline() { sync = this });
            states.Add(State.Type.UserReconnect, new StateUserReconnect() { sync = this });
            events.Add(Event.Type.CommandLogin, new LoginEvent());
            events.Add(Event.Type.CommandLogout, new Event() { type = Event.Type.CommandLogout });
            events.Add(Event.Type.CommandSend, new SendEvent());
            events.Add(Event.Type.LinkerConnected, new Event() { type = Event.Type.LinkerConnected });
            events.Add(Event.Type.LinkerClosed, new LinkerCloseEvent());
            events.Add(Event.Type.Protocol, new ProtocolEvent());
            events.Add(Event.Type.Tick, new TickEvent());
            current = states[State.Type.Closed];
            keepAliveHandler.Init();
        }

        public void Dispose()
        {
            keepAliveHandler.Dispose();
        }

        /// <summary>
        /// A reconnecting session still counts as logged in; only Closed and UserLogin do not.
        /// </summary>
        public bool IsUserLogined { get { return current.type == State.Type.UserOnline || current.type == State.Type.UserReconnect; } }
        public bool IsUserOnline { get { return current.type == State.Type.UserOnline; } }
        public State.Type GetState() { return current.type; }

        public bool IsKeepAliveActive { get { return keepAliveHandler.IsKeepAliveActive; } }
        public float KeepAliveSendTimeleft { get { return keepAliveHandler.KeepAliveSendTimeleft; } }
        public bool IsKeepAliveRecving { get { return keepAliveHandler.IsKeepAliveRecving; } }
        public float KeepAliveRecvTimeout { get { return keepAliveHandler.KeepAliveRecvTimeout; } }
        public int Ping { get { return keepAliveHandler.Ping; } }

        public bool AlwaysLockScreenOnConnection
        {
            get { return data.alwaysLockScreenOnConnection; }
            set
            {
                data.alwaysLockScreenOnConnection = value;
                LogMan.DebugLog("set SyncLayer.AlwaysLockScreenOnConnection {0}", value);
            }
        }

        /// <summary>
        /// Honoured only in Closed; in any other state the base handler logs the command and
        /// ignores it.
        /// </summary>
        public void UserLogin(ConnectInfo setup) { InputEvent(GetLoginEvent(setup)); }
        public void UserLogout() { InputEvent(GetLogoutEvent()); }
        /// <summary>
        /// While online the protocol is sent at once; while reconnecting it is queued if it has a
        /// serial; while closed or logging in it is reported through OnAnswerDropped.
        /// </summary>
        public void Send(LANRAREL.IO.Protocol p, NetworkTask task, LockUILevel lockui) { InputEvent(GetSendEvent(p, task, lockui)); }
        /// <summary>
        /// Linker events are drained before the tick, so this frame's timeouts see its messages.
        /// The UI lock is checked last so it reflects this frame's transitions. The lock-change
        /// notice it queues is delivered during the next InputEvent call.
        /// </summary>
        public void Update(float deltaTime) 
        { 
            DispatchLinkEvents();
            InputEvent(GetTickEvent(deltaTime)); 
            keepAliveHandler.UnityThreadUpdate();
            UpdateUILockState();
        }

        /// <summary>
        /// Returns a short label of the current state; a state type without a label throws.
        /// </summary>
        public string GetInfo()
        {
            switch (current.type)
            {
                case State.Type.None: return "-";
                case State.Type.Closed: return "logout";
                case State.Type.UserLogin: return "login";
                case State.Type.UserOnline: return "on";
                case State.Type.UserReconnect: return "reconn";
                default: throw new NotImplementedException(current.type.ToString());
            }
        }

        public void SetAdapterInfo(INetworkAdapterInfo adapterInfo)
        {
            this.adapterInfo = adapterInfo;
        }

        /// <summary>
        /// Read by Connecter.Connect before the linker is opened; when it returns false, the
        /// attempt fails immediately.
        /// </summary>
        public bool SlowQueryNetworkReachable
        {
            get
            {
                if (adapterInfo == null) return true;
                return adapterInfo.IsReachable;
            }
        }

        #endregion General Members & Methods

        #region Internal

        /// <summary>
        /// Fetches every buffered linker event. Each event is handled fully, including its
        /// notifications, before the next one is fetched, and unknown event types are skipped.
        /// </summary>
        private void DispatchLinkEvents()
        {
            GameLinker.Event e;
            while (Singleton<GameLinkerDebugger>.Instance.Fetch(out e))
            {
                switch (e.type)
                {
                    case GameLinker.Event.Type.Connected:
                        InputEvent(GetLinkerConnectedEvent());
                        break;
                    case GameLinker.Event.Type.Close:
                        InputEvent(GetLinkerClosedEvent(e.closeCode));
                        break;
                    case GameLinker.Event.Type.Protocol:
                        InputEvent(GetProtocolEvent(e.protocol));
                        break;
                }
            }
        }

        /// <summary>
        /// Each of these getters refills and returns the single shared instance for its type.
        /// </summary>
        private Event GetLoginEvent(ConnectInfo setup) 
        { 
            return (events[Event.Type.CommandLogin] as LoginEvent).SetContent(setup); 
        }
        private Event GetLogoutEvent() { return events[Event.Type.CommandLogout]; }
        private Event GetSendEvent(LANRAREL.IO.Protocol p, NetworkTask task, LockUILevel lockui)
        {
            return (events[Event.Type.CommandSend] as SendEvent).SetContent(p, task, lockui);
        }
        private Event GetProtocolEvent(LANRAREL.IO.Protocol p) { return (events[Event.Type.Protocol] as ProtocolEvent).SetContent(p); }
        private Event GetTickEvent(float deltaTime) { return (events[Event.Type.Tick] as TickEvent).SetContent(deltaTime); }
        private Event GetLinkerConnectedEvent() { return events[Event.Type.LinkerConnected]; }
        private Event GetLinkerClosedEvent(LANRAREL.IO.CloseCode code) { return (events[Event.Type.LinkerClosed] as LinkerCloseEvent).SetContent(code); }

        /// <summary>
        /// The target state's Enter runs while the guard is still set, so its notifications only
        /// queue. Any non-None type triggers Enter, even one equal to the current state. The queue
        /// is drained after the guard is cleared, so listeners may call UserLogin or Send; those
        /// nested calls deliver their own notices through the same queue.
        /// </summary>
        private void InputEvent(Event evt)
        {
            if (isInEvent)
            {
                LogMan.Crash("SyncLayer 处理 event 时重入了！ @李四");
            }
            try
            {
                isInEvent = true;
                State.Type s = current.Handle(evt);
                if (s != State.Type.None)
                {
                    LogMan.Net("SyncLayer state {0} > {1}", current.GetType().Name, states[s].GetType().Name);
                    State.Type last = current.type;
                    current = states[s];
                    current.Enter(last);
                }
            }
            finally
            {
                isInEvent = false;
            }
            while (notifyQueue.Count > 0)
            {
                Invoke(notifyQueue.Dequeue());
            }
        }

        /// <summary>
        /// Asks the current state for its lock and reports it only when it changed.
        /// </summary>
        private void UpdateUILockState()
        {
            LockUIState newUIState = current.IsLockingUI();
            if (lockui != newUIState)
            {
                lockui = newUIState;
                NotifyLockUI(newUIState);
            }
        }

        /// <summary>
        /// These helpers record what the next state needs in Data and return its type; InputEvent
        /// performs the actual switch.
        /// </summary>
        private State.Type SwitchToClosed(RejectReason reason) 
        {
            data.lastOffline = reason;
            return State.Type.Closed; 
        }
        /// <summary>
        /// Records no reason, so StateClosed sees None and treats the switch as a plain logout.
        /// </summary>
        private State.Type SwitchToClosedByCommand() { return State.Type.Closed; }
        private State.Type SwitchToUserLogin(ConnectInfo setup) 
        {
            data.setup = setup;
            return State.Type.UserLogin; 
        }
        private State.Type SwitchToUserOnline() { return State.Type.UserOnline; }
        private State.Type SwitchToReconnect(RejectReason reason) 
        {
            data.lastOffline = reason;
            return State.Type.UserReconnect; 
        }

        /// <summary>
        /// Asserts that it runs outside event handling. Each callback is skipped if it has no
        /// listener, and its arguments are cast back from the Notify fields.
        /// </summary>
        private void Invoke(Notify n)
        {
            Global.Assert(!isInEvent);
            switch (n.type)
            {
                case Notify.Type.OnUserLoginSuccess: if (OnUserLoginSuccess != null) OnUserLoginSuccess((DataServer)n.p1, (DataUserVersion)n.p2); break;
                case Notify.Type.OnUserLoginFailed: if (OnUserLoginFailed != null) OnUserLoginFailed(n.reason); break;
                case Notify.Type.OnUserLogout: if (OnUserLogout != null) OnUserLogout(n.reason); break;
                case Notify.Type.OnLockUIChange: if (OnLockUIChange != null) OnLockUIChange((LockUIState)n.i); break;
                case Notify.Type.OnUserOnline: if (OnUserOnline != null) OnUserOnline(); break;
                case Notify.Type.OnUserOffline: if (OnUserOffline != null) OnUserOffline(n.reason); break;
                case Notify.Type.OnAnswerDropped: if (OnAnswerDropped != null) OnAnswerDropped((NetworkTask)n.p1); break;
                case Notify.Type.OnAnswer: if (OnAnswer != null) OnAnswer((NetworkTask)n.p1, (LANRAREL.IO.Protocol)n.p2); break;
                case Notify.Type.OnNonSerialAnswer: if (OnNonSerialAnswer != null) OnNonSerialAnswer((LANRAREL.IO.Protocol)n.p1); break;
                case Notify.Type.OnProtocolWithoutTaskError: if (OnProtocolWithoutTaskError != null) OnProtocolWithoutTaskError((LANRAREL.IO.Protocol)n.p1); break;
            }
        }
        private void NotifyTaskAnswerDropped(NetworkTask task) { EnqueueNotify(Notify.Type.OnAnswerDropped, task); }
        private void NotifyTaskAnswer(NetworkTask task, LANRAREL.IO.Protocol p) { EnqueueNotify(Notify.Type.OnAnswer, task, p); }
        private void NotifyProtocolWithoutTaskError(LANRAREL.IO.Protocol p) { EnqueueNotify(Notify.Type.OnProtocolWithoutTaskError, p); }
        private void NotifyTaskNonSerialAnswer(LANRAREL.IO.Protocol p) { EnqueueNotify(Notify.Type.OnNonSerialAnswer, p); }
        private void NotifyUserLogined(DataServer server, DataUserVersion version) { EnqueueNotify(Notify.Type.OnUserLoginSuccess, server, version); }
        private void NotifyUserLoginFailed(RejectReason reason) { EnqueueNotify(Notify.Type.OnUserLoginFailed, r: reason); }
        private void NotifyUserLogout(RejectReason reason) { EnqueueNotify(Notify.Type.OnUserLogout, r: reason); }
        private void NotifyUserOnline() { EnqueueNotify(Notify.Type.OnUserOnline); }
        private void NotifyUserOffline(RejectReason reason) { EnqueueNotify(Notify.Type.OnUserOffline, r: reason); }
        private void NotifyLockUI(LockUIState lockui) { EnqueueNotify(Notify.Type.OnLockUIChange, i: (int)lockui); }
        /// <summary>
        /// Unused parameters keep their defaults, so a notification that has no reason carries
        /// default(RejectReason).
        /// </summary>
        private void EnqueueNotify(
            Notify.Type type,
            object p1 = null,
            object p2 = null,
            RejectReason r = default(RejectReason),
            int i = 0)
        {
            notifyQueue.Enqueue(new Notify { type = type, p1 = p1, p2 = p2, reason = r, i = i });
        }
        #endregion Internal
    }
}
