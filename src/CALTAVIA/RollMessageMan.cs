/*
 * Collects scrolling broadcast messages from two network background tasks and from local callers,
 * and routes each one into the queues held by a DataRollMessageRun. Routing can also echo the text
 * to the public system chat channel. Server text first passes through Lua: either the message body
 * is rewritten, or it is built from a config entry plus arguments. Config flags then choose
 * between the urgent, real-time and special queues. After a message is handled, change and receive
 * events fire so listeners can pop items through the Pop methods. Queues are emptied when the user
 * logs out.
 */
using LANRAREL.Realm;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class RollMessageMan : Bean<RollMessageMan>
    {
        /// <summary>
        /// Holds every queued item; all pushes, pops and the logout clear go through this one
        /// instance.
        /// </summary>
        private DataRollMessageRun _rollMessageRun = new DataRollMessageRun();
        public FFAction OnRollMsgChanged = null; // 滚动消息发生变化
        public FFAction<int, string, long> OnServerRollMsgRecv = null; //新增广播时
        public FFAction<int, string, long> OnLocalRollMsgRecv = null; //新增本地广播时

        public override void OnInit()
        {
            base.OnInit();
            // Both tasks are created and registered before their Instance handlers are subscribed
            // below.
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskRollMessage>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskRollAnnouncementNotify>.CreateInstance()); //RollAnnouncementNotify

            BGTaskRollMessage rollMsgTask = BackgroundSingletonTask<BGTaskRollMessage>.Instance;
            // The two events carry different payload types, so each subscription binds to a
            // different OnRollMessageRecv overload.
            rollMsgTask.OnRollMessageRecv += OnRollMessageRecv;

            BGTaskRollAnnouncementNotify rollAnnounceTask = BackgroundSingletonTask<BGTaskRollAnnouncementNotify>.Instance;
            rollAnnounceTask.OnRollAnnouncementRecv += OnRollMessageRecv;

            // Drops queued messages on logout so they do not carry over into the next session.
            Bean<UserMan>.Instance.OnUserLogout += ClearAllRollMsgs;
        }

        private void OnRollMessageRecv(WorldChat worldChatNotify)
        {
            if (worldChatNotify != null && worldChatNotify.message != null)
            {
                // The content goes through a Lua hook; a null, empty or non-string result discards
                // the message with no queueing and no events.
                var pmsg = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.RollMessageMan", "ProccessGMMessage", worldChatNotify.message.messageContent) as string;
                if (string.IsNullOrEmpty(pmsg))
                    return;
                // Overwrites the content in place so the queues, the chat echo and the event below
                // all see the processed text.
                worldChatNotify.message.messageContent = pmsg;

                // Urgent messages skip the config lookup and are always echoed to system chat.
                if (worldChatNotify.message.isUrgent)
                {
                    _rollMessageRun.PushUrgentMessage(worldChatNotify.message);
                    Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.System, worldChatNotify.message.messageContent);
                }
                else
                {
                    // Non-urgent messages need a config entry keyed by message id; without one
                    // nothing is queued or echoed, but the events below still fire.
                    ConfRoleEventBroadcastMessage conf = Config.Get<ConfRoleEventBroadcastMessage>(worldChatNotify.message.id);
                    if (conf != null)
                    {
                        if (conf.rollmsg_echo)
                        {
                            // Only the Common and Special display types queue anything; any other
                            // type leaves the message out of the scroll queues.
                            if (conf.display_type == RollMsgDisplayType.Common)
                                _rollMessageRun.PushRealTimeRollMessage(worldChatNotify.message);
                            else if (conf.display_type == RollMsgDisplayType.Special)
                                _rollMessageRun.PushSpecialRollMessage(new RollMessageItem(worldChatNotify.message, -1));
                        }

                        if (conf.chat_echo)
                        {
                            Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.System, worldChatNotify.message.messageContent);
                        }
                    }
                }
                // Fires after every message that survived the Lua step, whichever branch it took.
                if (OnRollMsgChanged != null)
                    OnRollMsgChanged();
                if (OnServerRollMsgRecv != null)
                    OnServerRollMsgRecv(worldChatNotify.message.messageType, worldChatNotify.message.messageContent, worldChatNotify.message.messageSendTime);
            }
        }

        /// <summary>
        /// Builds the text from a config entry and arguments instead of taking it from the
        /// notification body.
        /// </summary>
        private void OnRollMessageRecv(RollAnnouncementNotify worldChatNotify)
        {
            if (worldChatNotify != null)
            {
                ConfRoleEventBroadcastMessage conf = Config.Get<ConfRoleEventBroadcastMessage>(worldChatNotify.confId, true); //不是直接对应的的
              
                // Runs before the null check; with a null conf it returns an empty string, which
                // is then unused.
                string msg = LocaleMessage(conf, worldChatNotify.args);

                if (conf != null)
                {
                    // Urgency comes from the config here, not from a flag on the message as in the
                    // WorldChat overload.
                    if (conf.is_urgent)
                    {
                        _rollMessageRun.PushUrgentMessage(worldChatNotify, (int)conf.event_type, conf, msg);
                        Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.System, msg);
                    }
                    else
                    {
                        if (conf.rollmsg_echo)
                        {
                            if (conf.display_type == RollMsgDisplayType.Common)
                                _rollMessageRun.PushRealTimeRollMessage(worldChatNotify, (int)conf.event_type, conf, msg);
                            else if (conf.display_type == RollMsgDisplayType.Special)
                                _rollMessageRun.PushSpecialRollMessage(new RollMessageItem(worldChatNotify, (int)conf.event_type, conf, msg, -1));
                        }

                        if (conf.chat_echo)
                        {
                            Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.System, msg);
                        }
                    }

                    // Unlike the WorldChat overload, the events fire only when a config entry was
                    // found, and the reported type is the config's event type.
                    if (OnRollMsgChanged != null)
                        OnRollMsgChanged();
                    if (OnServerRollMsgRecv != null)
                        OnServerRollMsgRecv((int)conf.event_type, msg, worldChatNotify.messageSendTime);
                }
            }
        }

        /// <summary>
        /// For three tournament event types, replaces a numeric cross-server id in args[1] with its
        /// short server name, mutating the list in place. It needs at least two arguments and an
        /// int-parsable args[1]; for example, args ["a","1203"] becomes ["a", name for 1203] when
        /// the lookup returns a non-empty name, and is otherwise left unchanged.
        /// </summary>
        static void PatchLocaleMessage(ConfRoleEventBroadcastMessage conf, List<string> args)
        {
            if (conf != null)
            {
                if (conf.event_type == RoleEventType.TOURNAMENT_REACH_TOPN)
                {
                    int crossServerId = 0;
                    if (args != null && args.Count > 1 && int.TryParse(args[1], out crossServerId))
                    {
                        string serverName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(crossServerId);
                        if (!string.IsNullOrEmpty(serverName))
                            args[1] = serverName;
                    }
                }
                else if (conf.event_type == RoleEventType.TOP_TOURNAMENT_RANK_UP)
                {
                    int crossServerId = 0;
                    if (args != null && args.Count > 1 && int.TryParse(args[1], out crossServerId))
                    {
                        string serverName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(crossServerId);
                        if (!string.IsNullOrEmpty(serverName))
                            args[1] = serverName;
                    }
                }
                else if (conf.event_type == RoleEventType.TOP_TOURNAMENT_ZONE_RANK_UP)
                {
                    int crossServerId = 0;
                    if (args != null && args.Count > 1 && int.TryParse(args[1], out crossServerId))
                    {
                        string serverName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(crossServerId);
                        if (!string.IsNullOrEmpty(serverName))
                            args[1] = serverName;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a null conf and the plain localized content for null or
        /// empty args. With arguments, the Lua hook turns them into format values chosen by event
        /// type. If that throws, the exception is logged and the code falls back to the unformatted
        /// content.
        /// </summary>
        static string LocaleMessage(ConfRoleEventBroadcastMessage conf, List<string> args)
        {
            if (conf != null)
            {
                if (args != null)
                {
                    try
                    {
                        if (args.Count > 0)
                        {
                            object[] o = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.RollMessageMan", "ProccessMessageArgs", conf.event_type, args);
                            return Locale.L(conf.content, o);
                        }
                        else
                        {
                            return Locale.L(conf.content);
                        }
                    }
                    catch (Exception e)
                    {
                        LogMan.Warning("消息解析失败{0}", e);
                    }
                }
                return Locale.L(conf.content);
            }
            return string.Empty;
        }

        public RollMessageItem PopRollMessage()
        {
            // Real-time items take precedence; the delay queue is read only when the real-time
            // queue yields null.
            return _rollMessageRun.PopRealTimeRollMessage()
                ?? _rollMessageRun.PopDelayRollMessage();
        }
        public RollMessageItem PopUrgentMessage()
        {
            return _rollMessageRun.PopUrgentMessage();
        }
        /// <summary>
        /// Lets other code put an item back into the urgent queue directly.
        /// </summary>
        public void PushUrgentMessage(RollMessageItem msg)
        {
            _rollMessageRun.PushUrgentMessage(msg);
        }
        public void EnqueueLocalRollMessage(int priority,int localType,string content, bool echoRoll, bool echoChat, int lifetime )
        {
            // Empty content is ignored entirely, with no events fired.
            if (string.IsNullOrEmpty(content))
                return;
            if (echoRoll)
            {
                // Wraps local text as a non-urgent message of type 1 with id 0, stamped with the
                // current time; lifetime is passed straight to the real-time queue.
                _rollMessageRun.PushRealTimeRollMessage(new GChatMessage() { 
                    messageContent = content,
                    messagePriority = priority,
                    messageSendTime = Bean<TimeMan>.Instance.Now,
                    isUrgent = false,
                    messageType=1,
                    id = 0
                }, lifetime);
            }
            if (echoChat)
            {
                Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.System, content);
            }

            // The events fire even when both echo flags are false; localType reaches only the
            // event and is not stored on the queued message.
            if (OnRollMsgChanged != null)
                OnRollMsgChanged();
            if (OnLocalRollMsgRecv != null)
                OnLocalRollMsgRecv(localType,content, Bean<TimeMan>.Instance.Now);
        }

        public bool HasSpecialRollMessageInStack()
        {
            // Returns false instead of throwing if the runner is null.
            return _rollMessageRun != null ? _rollMessageRun.HasSpecialRollMessageInStack() : false;
        }

        public RollMessageItem PopSpecialRollMessage()
        {
            return _rollMessageRun != null ? _rollMessageRun.PopSpecialRollMessage() : null;
        }

        /// <summary>
        /// Subscribed to logout in OnInit.
        /// </summary>
        private void ClearAllRollMsgs()
        {
            _rollMessageRun.ClearAll();
        }
    }
}
