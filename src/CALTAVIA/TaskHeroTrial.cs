/*
 * Network tasks for the hero trial assist feature. Three background singleton tasks each forward
 * one server notification (assist accepted, assist requested, partner cancelled) to a single
 * Action, if one is set. The commit tasks each send one request built from constructor arguments
 * and turn the reply into a Result for SetFinishAccept. Level ids taken from replies are passed
 * through HeroTrialMan.ToCurrentRoundIfLevelIdOutOfDate before use.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Forwards each HeroTrialAssistAcceptNotify to actAssistAccept; a notification that arrives
    /// while it is null is dropped.
    /// </summary>
    public class BGTaskHeroTrialAssistAcceptNotify : BackgroundSingletonTask<BGTaskHeroTrialAssistAcceptNotify>
    {
        public Action<HeroTrialAssistAcceptNotify> actAssistAccept;

        void OnHeroTrialAssistAcceptNotify(HeroTrialAssistAcceptNotify p)
        {
            if(actAssistAccept != null)
            {
                actAssistAccept(p);
            }
        }
    }
    
    /// <summary>
    /// Forwards each HeroTrialAssistRequestNotify to actAssistRequest; a notification that arrives
    /// while it is null is dropped.
    /// </summary>
    public class BGTaskHeroTrialAssistRequestNotify : BackgroundSingletonTask<BGTaskHeroTrialAssistRequestNotify>
    {
        public Action<HeroTrialAssistRequestNotify> actAssistRequest;
        
        void OnHeroTrialAssistRequestNotify(HeroTrialAssistRequestNotify p)
        {
            if(actAssistRequest != null)
            {
                actAssistRequest(p);
            }
        }
    }
    
    /// <summary>
    /// Forwards each HeroTrialCancelPartnerNotify to actPartnerCancel; a notification that arrives
    /// while it is null is dropped.
    /// </summary>
    public class BGTaskHeroTrialCancelPartnerNotify : BackgroundSingletonTask<BGTaskHeroTrialCancelPartnerNotify>
    {
        // 伙伴断开
        public Action<HeroTrialCancelPartnerNotify> actPartnerCancel;
        
        void OnHeroTrialCancelPartnerNotify(HeroTrialCancelPartnerNotify p)
        {
            if(actPartnerCancel != null)
            {
                actPartnerCancel(p);
            }
        }
    }
    
    /// <summary>
    /// Accepts an assist from the role with the given uuid. The server's assist_retcode is returned
    /// unchanged, unlike in TaskHeroTrialAssistRequest, where 0 is remapped.
    /// </summary>
    public class TaskHeroTrialAssistAccept : NetworkCommitTask
    {
        public readonly long uuId = 0L;
        
        public TaskHeroTrialAssistAccept(long uuId)
        {
            this.uuId = uuId;
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialAssistAccept p = new HeroTrialAssistAccept();
            p.role_uuid = uuId;
            Send(p, true);
        }

        void OnHeroTrialAssistAccept_Re(HeroTrialAssistAccept_Re p)
        {
            Result result = new Result();
            result.uuId = uuId;
            result.retCode = p.assist_retcode;
            SetFinishAccept(result);
        }

        public class Result
        {
            public long uuId;
            public int retCode;
        }
    }
    
    public class TaskHeroTrialAssistInfo : NetworkCommitTask
    {
        public readonly List<long> lstOnlineUuids = new List<long>();
        public readonly List<long> lstAllUuids = new List<long>();
        public readonly List<DataHeroTrialRun.AssistData> lstData = new List<DataHeroTrialRun.AssistData>();
        
        /// <summary>
        /// Skips the current role, records every other member in lstAllUuids, and also records
        /// online members in lstOnlineUuids. lstData gets one AssistData per lstAllUuids entry, so
        /// offline members still get an entry. Example: members [self, A online, B offline] give
        /// all [A, B], online [A] and data [A, B].
        /// </summary>
        public TaskHeroTrialAssistInfo(TempList<DataFactionMember> lst)
        {
            for(int i = 0; i < lst.Count; ++i)
            {
                if(lst[i].PlayerId == Bean<RoleMan>.Instance.RoleId) continue;
                
                lstAllUuids.Add(lst[i].PlayerId);
                if(lst[i].IsOnline) lstOnlineUuids.Add(lst[i].PlayerId);
            }

            for(int i = 0; i < lstAllUuids.Count; ++i) lstData.Add(new DataHeroTrialRun.AssistData(lstAllUuids[i]));
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialAssistInfo p = new HeroTrialAssistInfo();
            // Only online members are queried, and the list is passed by reference.
            p.role_uuids = lstOnlineUuids;
            Send(p, true);
        }

        void OnHeroTrialAssistInfo_Re(HeroTrialAssistInfo_Re p)
        {
            // The first pass rewrites each reply entry's level_id in place to its current-round
            // value, so the merge below copies normalized ids.
            for(int i=0;i<p.assist_info_list.Count;i++)
            {
                // Null entries are skipped here and in the merge loop below.
                if(p.assist_info_list[i] != null)
                    p.assist_info_list[i].level_id = Bean<HeroTrialMan>.Instance.ToCurrentRoundIfLevelIdOutOfDate(p.assist_info_list[i].level_id);
            }
            
            // 更新数据
            for(int i = 0; i < p.assist_info_list.Count; ++i)
            {
                if(p.assist_info_list[i] == null) continue;
                // Entries are matched by role_uuid. A match takes the level id and the whole reply
                // entry, and a uuid that is not among the members is appended as a new entry.
                DataHeroTrialRun.AssistData data = lstData.Find(o => o.uuid == p.assist_info_list[i].role_uuid);
                if(data != null)
                {
                    data.levelId = p.assist_info_list[i].level_id;
                    data.GInfo = p.assist_info_list[i];
                }
                else
                {
                    lstData.Add(new DataHeroTrialRun.AssistData(p.assist_info_list[i].role_uuid, p.assist_info_list[i], Bean<HeroTrialMan>.Instance.ToCurrentRoundIfLevelIdOutOfDate(p.assist_info_list[i].level_id)));
                }
            }
            
            // 排序
            lstData.Sort(HeroTrialMan.AssistDataComparer);
        
            // The Result exposes lstData itself, already sorted with
            // HeroTrialMan.AssistDataComparer, not a copy.
            Result result = new Result();
            result.assistDatas = lstData;
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<DataHeroTrialRun.AssistData> assistDatas;
        }
    }
    
    /// <summary>
    /// Queries the current assist partner. The reply's level id is normalized to the current round
    /// before it is returned with the partner's uuid.
    /// </summary>
    public class TaskHeroTrialAssistPartner : NetworkCommitTask
    {
        public TaskHeroTrialAssistPartner()
        {
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialAssistPartner p = new HeroTrialAssistPartner();
            Send(p, true);
        }

        void OnHeroTrialAssistPartner_Re(HeroTrialAssistPartner_Re p)
        {
            Result result = new Result();
            result.roleUuid = p.role_uuid;
            result.levelId = Bean<HeroTrialMan>.Instance.ToCurrentRoundIfLevelIdOutOfDate(p.level_id);
            SetFinishAccept(result);
        }

        public class Result
        {
            public long roleUuid = 0L;
            public int levelId = 0;
        }
    }
    
    public class TaskHeroTrialAssistRequest : NetworkCommitTask
    {
        public readonly long uuId = 0L;
        
        public TaskHeroTrialAssistRequest(long uuId)
        {
            this.uuId = uuId;
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialAssistRequest p = new HeroTrialAssistRequest();
            p.role_uuid = uuId;
            Send(p, true);
        }

        void OnHeroTrialAssistRequest_Re(HeroTrialAssistRequest_Re p)
        {
            Result result = new Result();
            result.uuid = uuId;
            result.retCode = ToAssistStatusCode(p.assist_retcode);
            SetFinishAccept(result);
        }

        /// <summary>
        /// Only 0 is remapped, to RetCode.OFFLINE. Every other code passes through unchanged, so
        /// callers compare Result.retCode against RetCode or AssistStatus numbers.
        /// </summary>
        private int ToAssistStatusCode(int retCode)
        {
            // 因状态码考虑其它项目共用，预留0为离线状态
            // 服务端指定0表示离线状态
            switch(retCode)
            {
                case 0 : return (int)TaskHeroTrialAssistRequest.RetCode.OFFLINE;
            }
            return retCode;
        }
        
        public class Result
        {
            public long uuid;
            public int retCode;
        }

        /// <summary>
        /// Result.retCode values the list item tells the player about; they are the matching
        /// AssistStatus numbers.
        /// </summary>
        public enum RetCode
        {
            ASSISTING = (int)AssistStatus.ASSISTING,
            OFFLINE = (int)AssistStatus.OFFLINE,
        }
    }

    /// <summary>
    /// Cancels the current assist partner. The Result carries no data, so finishing with it only
    /// signals that a reply arrived.
    /// </summary>
    public class TaskHeroTrialCancelPartner : NetworkCommitTask
    {
        public TaskHeroTrialCancelPartner()
        {
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialCancelPartner p = new HeroTrialCancelPartner();
            Send(p, true);
        }
    
        void OnHeroTrialCancelPartner_Re(HeroTrialCancelPartner_Re p)
        {
            Result result = new Result();
            SetFinishAccept(result);
        }

        public class Result
        {
        }
        
    }
    
    /// <summary>
    /// Claims one hero trial chapter's award and returns the chapter id with the reply's item
    /// bonus.
    /// </summary>
    public class TaskHeroTrialChapterAwards : NetworkCommitTask
    {
        public readonly int chapterid;
        
        public TaskHeroTrialChapterAwards(int chapterid)
        {
            this.chapterid = chapterid;
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialChapterAward p = new HeroTrialChapterAward();
            p.chapter_id = chapterid;
            Send(p, true);
        }

        void OnHeroTrialChapterAward_Re(HeroTrialChapterAward_Re p)
        {
            Result result = new Result();
            result.bonus = p.item_bonus;
            result.chapterid = chapterid;
            SetFinishAccept(result);
        }

        public class Result
        {
            public int chapterid;
            public GCostOrBonusResult bonus;
        }
    }
    
    /// <summary>
    /// Reads the current hero trial round number from the server.
    /// </summary>
    public class TaskHeroTrialGetRound : NetworkCommitTask
    {
        public TaskHeroTrialGetRound()
        {
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialRound p = new HeroTrialRound();
            Send(p, true);
        }
    
        void OnHeroTrialRound_Re(HeroTrialRound_Re p)
        {
            Result result = new Result();
            result.round = p.round;
            SetFinishAccept(result);
        }

        public class Result
        {
            public int round;
        }
    }
    
    /// <summary>
    /// Wipes all listed dungeons in one request. The reply's costs, bonuses and critical flags are
    /// returned with the caller's dungeon list, which is kept by reference.
    /// </summary>
    public class TaskHeroTrialWipe : NetworkCommitTask
    {
        private readonly List<int> dungeonIdList;
        
        public TaskHeroTrialWipe(List<int> dungeonIdList)
        {
            this.dungeonIdList = dungeonIdList;
        }

        protected override void RemoteTaskBegin()
        {
            HeroTrialWipe p = new HeroTrialWipe();
            p.dungeonIdList = dungeonIdList;
            Send(p, true);
        }

        void OnHeroTrialWipe_Re(HeroTrialWipe_Re p)
        {
            Result result = new Result();
            result.costs = p.costs;
            result.bonuses = p.bonuses;
            result.critical = p.critical;
            result.dungeonIdList = dungeonIdList;
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<int> dungeonIdList;
            public List<GCostOrBonusResult> costs = new List<GCostOrBonusResult>();
            public List<List<GCostOrBonusResult>> bonuses = new List<List<GCostOrBonusResult>>();
            public List<bool> critical = new List<bool>();
        }
    }
}
