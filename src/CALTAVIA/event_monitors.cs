/*
 * Four background tasks, each turning one faction membership packet into an event, with the task
 * itself as sender. Acceptance builds the whole faction and also records join-faction task
 * progress. Rejection, expulsion and ready signals pass only the faction id.
 */
using System;

//为了解决c#后台事件无法直接捕获的问题，业务逻辑层自己定义了4个通知事件:
// 1. 帮会申请被接受，会通知 FactionApplicationSucceed
// 2. 帮会申请被驳回，会通知 FactionApplicationFail
// 3. 被帮会踢走，会通知 FactionMembershipLost
// 4. 帮会数据准备的消息（多个人收到多次），会通知 FactionReadySignal
using CALTAVIA;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskFactionApplicationSucceed : BackgroundSingletonTask<BGTaskFactionApplicationSucceed>
    {
        public event Action<object, FactionEventArgs> AcceptedByFaction;


        private void OnFactionMemberBeAgreed(FactionMemberBeAgreed p)
        {
            // A missing packet, or info that does not convert to a faction, stops here, before any
            // task progress is recorded.
            if (p == null) return;
            var faction = NetDataUtil.ToDataFaction(p.info);
            if (faction == null) return;

            // Records the join-faction objective before subscribers are told, whether or not
            // anyone is subscribed.
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOIN_FACTION, 0, 1);

            if (AcceptedByFaction != null)
            {
                AcceptedByFaction(this, new FactionEventArgs()
                {
                    Faction = faction
                });
            }
        }
    }
}

namespace CALTAVIA
{
    public class BGTaskFactionApplicationFail : BackgroundSingletonTask<BGTaskFactionApplicationFail>
    {
        public event Action<object, FactionApplicationEventArgs> RejectedByFaction;

        private void OnFactionMemberBeRejected(FactionMemberBeRejected p)
        {
            if (p == null) return;
            if (RejectedByFaction != null)
            {
                // A rejection is reported with EventType Cancelled and only the faction id.
                RejectedByFaction(this, new FactionApplicationEventArgs()
                {
                    FactionId = p.factionid,
                    EventType = FactionApplicationEventArgs.Type.Cancelled
                });
            }
        }
    }
}

namespace CALTAVIA
{
    public class BGTaskFactionMembershipLost : BackgroundSingletonTask<BGTaskFactionMembershipLost>
    {
        public event Action<object, FactionEventArgs> LostMembership;

        private void OnFactionMemberBeExpelled(FactionMemberBeExpelled p)
        {
            if (LostMembership != null)
            {
                // Only FactionId is filled in; Faction is not set for an expulsion.
                LostMembership(this, new FactionEventArgs()
                {
                    FactionId = p.factionid
                });
            }
        }
    }
}

namespace CALTAVIA
{
    public class BGTaskFactionDataIsReady : BackgroundSingletonTask<BGTaskFactionDataIsReady>
    {
        public event Action<object, FactionEventArgs> ReceivedReadySignal;

        private void OnFactionDataIsReady(FactionDataIsReady p)
        {
            // A packet whose ready flag is false raises nothing.
            if (p == null || !p.ready) return;

            if (ReceivedReadySignal != null)
            {
                ReceivedReadySignal(this, new FactionEventArgs()
                {
                    FactionId = p.factionId
                });
            }
        }
    }
}
