/*
 * Fetches pending friend applications with an empty request and finishes with them converted to
 * DataFriendApp objects.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 获取好友申请列表
    public class TaskFriendApplicantListGet : NetworkCommitTask
    {
        public TaskFriendApplicantListGet()
        {
        }

        protected override void RemoteTaskBegin()
        {
            Send(new FriendApplicantListGet());
        }

        void OnFriendApplicantListGet_Re(FriendApplicantListGet_Re p)
        {
            var result = new Result();
            // friendApplicantList from the reply is the only input, and the Result holds just this
            // converted list.
            result.Applicants = NetDataUtil.ToDataFriendApps(p.friendApplicantList);
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<DataFriendApp> Applicants { get; set; }       // 申请人列表
        }
    }
}
