/*
 * Sends invitations and convene messages as network tasks, and keeps per-category queues of
 * received invitations. Each outgoing request builds a task, attaches a completion callback and
 * submits it through NetworkMan.SyncCommit. The callback checks acceptance and raises the matching
 * FFAction event. AddInvite files invitations into queues in the shared DataRun invite data, keyed
 * by invite and room type, and drops older entries from the same inviter. ShowInvite pops the
 * oldest entry from the queue tied to a social button. OnInit must run before anything touches the
 * queues, because it binds runCache.
 */
using CALTAVIA;
using LANRAREL.Realm;
using UnityEngine;
using System.Collections.Generic;
using LANRAREL.Common;

namespace CALTAVIA
{
    public class InviteMan : Bean<InviteMan>
    {
        /// <summary>
        /// This refers to DataRun's invite data rather than holding a copy, so Clear on logout
        /// empties that shared data too. It is null until OnInit assigns it.
        /// </summary>
        private DataInviteRun runCache;

        /// <summary>
        /// Raised through RefreshInvite whenever the queues may have changed: on init, on logout,
        /// after a stored add and after every ShowInvite.
        /// </summary>
        public FFAction OnInvite;

        public FFAction<ChatChannel,string> OnSendConvene;
		
	    public FFAction OnSendRoomInvite;
	
        public FFAction OnSendFactionInvite;

        /// <summary>
        /// Builds the room payload from the current DataRun room. ActivityThree sends the
        /// triple-dungeon index, activity id and difficulty. Every other type sends only dungeonId.
        /// CrystalTransport goes through the common invite task, which ignores inviteServerId. All
        /// other types go through the room invite task, which carries the server id.
        /// </summary>
        public void CommiteRoomInvite(long invitte, int inviteServerId, InviteType inviteType,RoomType roomType)
		{
            // The requested invite type is stored before sending so OnRecvInvite can match the
            // reply against it.
            runCache.inviteType = inviteType;
            GInvitationPostRoomData gInvitationPostRoomData = new GInvitationPostRoomData();
			gInvitationPostRoomData.roomId = Singleton<DataRun>.Instance.roomData.roomID;
			if (roomType == RoomType.ActivityThree)
			{
				gInvitationPostRoomData.tripleDungeonIndex = Singleton<DataRun>.Instance.roomData.configID;
				gInvitationPostRoomData.tripleDungeonFortuneId = Singleton<DataRun>.Instance.roomData.activityID;
				gInvitationPostRoomData.tripleDungeonDifficulty = Singleton<DataRun>.Instance.roomData.hardness;
			}
			else
			{
				gInvitationPostRoomData.dungeonId = Singleton<DataRun>.Instance.roomData.configID;
			}
			// The room type travels as a byte, so its numeric value must fit in 0–255 to arrive
			// unchanged.
			gInvitationPostRoomData.roomType = (byte)roomType;
			if (roomType != RoomType.CrystalTransport)
			{
				CommitRoomInvite(Bean<UserMan>.Instance.GetRoleId(), invitte, inviteServerId, gInvitationPostRoomData);
			}
			else
			{
				CommitInvite(inviteType, Bean<UserMan>.Instance.GetRoleId(), invitte, gInvitationPostRoomData);
			}
		}

        public void CommiteFactionInvite(long invitte, LANRAREL.Realm.GSimpleFaction factionData)
		{
            // Records Faction as the pending type for the same reply check that room invites use.
            runCache.inviteType = InviteType.Faction;

            CommitInvite(InviteType.Faction, Bean<UserMan>.Instance.GetRoleId(), invitte, factionData);
		}

        /// <summary>
        /// Shared send path for faction and CrystalTransport invites. Its replies are handled by
        /// OnRecvInvite.
        /// </summary>
        void CommitInvite(InviteType iType, long inviter, long invitte, LANRAREL.Common.MarshalData inviteData)
		{
		    TaskCommonInvite task = new TaskCommonInvite (iType,inviter,invitte,inviteData);
			task.OnFinish (OnRecvInvite);
			Bean<NetworkMan>.Instance.SyncCommit (task);
		}
		
		private void OnRecvInvite(NetworkTask t)
		{
		    var task = t as TaskCommonInvite;		
			if(task.IsAccpeted)
		    {
				TaskCommonInvite.Result result = (TaskCommonInvite.Result)task.GetResult ();	
				// Only a reply matching the most recently committed type is reported. For example,
				// if a Faction invite is sent and then a Room invite before the Faction reply
				// arrives, the cache holds Room and the Faction reply is dropped.
				if (runCache.inviteType != result.inviteType)
				{
					return;
				}

				// Room and Transport replies both raise OnSendRoomInvite, so room listeners also
				// hear about CrystalTransport invites.
				if (result.inviteType == InviteType.Room || result.inviteType == InviteType.Transport)
				{
					if (OnSendRoomInvite != null)
					{
						OnSendRoomInvite();
					}
				}
				else if (result.inviteType == InviteType.Faction)
				{
					if (OnSendFactionInvite != null)
					{
						OnSendFactionInvite();
					}
				}
		    }
		}

		private void CommitRoomInvite(long inviter,long invitte, int serverId, GInvitationPostRoomData inviteData)
		{
			TaskRoomInvite task = new TaskRoomInvite(inviter, invitte, serverId, inviteData);

			task.OnFinish(OnRecvRoomInvite);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		/// <summary>
		/// Unlike OnRecvInvite, this path does not compare against runCache.inviteType, so every
		/// accepted room-task reply raises the event.
		/// </summary>
		void OnRecvRoomInvite(NetworkTask t)
		{
			TaskRoomInvite task = t as TaskRoomInvite;
			if (task.IsAccpeted)
			{
				if (OnSendRoomInvite != null)
				{
					OnSendRoomInvite();
				}
			}
		}

        /// <summary>
        /// The args list is passed to the task unchanged. Listeners receive the channel and message
        /// from the server result, not the text sent here.
        /// </summary>
        public void CommitConvene(ChatChannel channel, string text,  List<string> args)
		{
			TaskCommonConvene task = new TaskCommonConvene(channel, text, args);

			task.OnFinish(OnRecvConvene);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void OnRecvConvene(NetworkTask t)
		{
			TaskCommonConvene task = t as TaskCommonConvene;
			if (task.IsAccpeted)
			{
				TaskCommonConvene.Result result = (TaskCommonConvene.Result)task.GetResult();

				if (OnSendConvene != null)
				{
					OnSendConvene(result.channel,result.msg);
				}
			}
		}

        /// <summary>
        /// Faction convenes report through the same OnSendConvene event as common convenes, so
        /// listeners cannot tell the two apart.
        /// </summary>
        public void CommitFactionConvene(ChatChannel channel, string text)
		{
			TaskFactionConvene task = new TaskFactionConvene(channel, text);

			task.OnFinish(OnRecvFactionConvene);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void OnRecvFactionConvene(NetworkTask t)
		{
			TaskFactionConvene task = t as TaskFactionConvene;
			if (task.IsAccpeted)
			{
				TaskFactionConvene.Result result = (TaskFactionConvene.Result)task.GetResult();

				if (OnSendConvene != null)
				{
					OnSendConvene(result.channel,result.msg);
				}
			}
		}

		/// <summary>
		/// The six counts below read the live queue sizes. ShowInvite uses them to guard its pops.
		/// </summary>
		public int InviteFactionCount
		{
            get { return runCache.inviteList_Faction.Count; }
		}

        public int InviteTeamCount
        {
            get { return runCache.inviteList_Team.Count; }
        }

        public int InviteActivityCount
        {
            get { return runCache.inviteList_Activity.Count; }
        }

        public int InviteRandomCount
        {
            get { return runCache.inviteList_Random.Count; }
        }

        public int InviteItemMultiBattleCount
        {
            get { return runCache.inviteList_ItemMultiBattle.Count; }
        }

        public int InviteTaskMultiBattleCount
        {
            get { return runCache.inviteList_TaskMultiBattle.Count; }
        }

		/// <summary>
		/// runCache is bound first because every other member depends on it. The final
		/// RefreshInvite lets listeners already subscribed sync with whatever the shared invite
		/// data holds.
		/// </summary>
		public override void OnInit()
		{
			runCache = Singleton<DataRun>.Instance.inviteData;
			Bean<UserMan>.Instance.OnUserLogout += OnRoleLogout;

            // 在线收到多组队邀请
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskInvitationRequestNotify>.CreateInstance());
            // 在线收到活动房间邀请
			Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskRoomInvitationRequestNotify>.CreateInstance());
			RefreshInvite();
			
		}

		/// <summary>
		/// Empties every queue in the shared data and notifies listeners so displayed counts drop
		/// to zero.
		/// </summary>
		void OnRoleLogout()
		{
		    runCache.Clear();
		    RefreshInvite();
		}
		
        /// <summary>
        /// Scratch list reused by AddInvite to collect indices for removal. It is cleared before
        /// each use.
        /// </summary>
        private List<int> tempListForRemoveSame = new List<int>();
		
		/// <summary>
		/// Only two kinds of invite are stored: Room invites that cast to DataRoomInvite with one
		/// of five room types, and Faction invites. Anything else, including null, is ignored and
		/// raises no event. Each stored invite replaces any earlier invites from the same
		/// inviterPlayerId in its queue.
		/// </summary>
		public void AddInvite(DataInvite inviteInfo)
		{
			bool flag = false;
			if (inviteInfo != null)
			{
				if (inviteInfo.iType == InviteType.Room)
                {
                    DataRoomInvite roomInviteData = inviteInfo as DataRoomInvite;

                    if (roomInviteData != null)
                    {
                        if (roomInviteData.roomType == RoomType.Duplicate)
						{
						    if (runCache.inviteList_Team != null && runCache.inviteList_Team.Count > 0)
						    {
                                tempListForRemoveSame.Clear();
                                int length = runCache.inviteList_Team.Count;
                                // The scan runs from the end, so indices are collected from high
                                // to low. Removing them in that order keeps the remaining indices
                                // valid. Example: matches at 1 and 3 give [3,1], and removing 3
                                // then 1 is correct. Removing 1 first would shift the entry at 3
                                // down to 2.
                                for (int i = length - 1; i > -1; --i)
						        {
                                    if (runCache.inviteList_Team[i].inviterPlayerId == inviteInfo.inviterPlayerId)
						            {
                                        int index = i;
                                        tempListForRemoveSame.Add(index);
						            }
						        }
						        
                                if (tempListForRemoveSame.Count > 0)
                                {
                                    foreach (int index in tempListForRemoveSame)
						            {
                                        runCache.inviteList_Team.RemoveAt(index);
						            }
						        }
						    }

                            // The new invite goes to the back. Because ShowInvite pops index 0,
                            // the queue is first in, first out, and a re-sent invite moves to the
                            // back.
                            runCache.inviteList_Team.Add(inviteInfo);
                            flag = true;
						}
                        else if (roomInviteData.roomType == RoomType.ActivityThree)
						{
                            if (runCache.inviteList_Activity != null && runCache.inviteList_Activity.Count > 0)
						    {
						        tempListForRemoveSame.Clear();
                                int length = runCache.inviteList_Activity.Count;
                                for (int i = length - 1; i > -1; --i)
						        {
                                    if (runCache.inviteList_Activity[i].inviterPlayerId == inviteInfo.inviterPlayerId)
						            {
						                int index = i;
						                tempListForRemoveSame.Add(index);
						            }
						        }
						        
						        if (tempListForRemoveSame.Count > 0)
						        {
						            foreach (int index in tempListForRemoveSame)
						            {
                                        runCache.inviteList_Activity.RemoveAt(index);
						            }
						        }
						    }

                            runCache.inviteList_Activity.Add(inviteInfo);
                            flag = true;
						}
                        else if (roomInviteData.roomType == RoomType.RandomDungeon)
						{
                            if (runCache.inviteList_Random != null && runCache.inviteList_Random.Count > 0)
						    {
                                tempListForRemoveSame.Clear();
                                int length = runCache.inviteList_Random.Count;
                                for (int i = length - 1; i > -1; --i)
						        {
                                    if (runCache.inviteList_Random[i].inviterPlayerId == inviteInfo.inviterPlayerId)
						            {
						                int index = i;
						                tempListForRemoveSame.Add(index);
						            }
						        }
						        
						        if (tempListForRemoveSame.Count > 0)
						        {
						            foreach (int index in tempListForRemoveSame)
						            {
                                        runCache.inviteList_Random.RemoveAt(index);
						            }
						        }
						    }

                            runCache.inviteList_Random.Add(inviteInfo);
                            flag = true;
						}
                        else if (roomInviteData.roomType == RoomType.ItemMultiBattle)
						{
                            if (runCache.inviteList_ItemMultiBattle != null && runCache.inviteList_ItemMultiBattle.Count > 0)
						    {
                                tempListForRemoveSame.Clear();
                                int length = runCache.inviteList_ItemMultiBattle.Count;
                                for (int i = length - 1; i > -1; --i)
						        {
                                    if (runCache.inviteList_ItemMultiBattle[i].inviterPlayerId == inviteInfo.inviterPlayerId)
						            {
						                int index = i;
						                tempListForRemoveSame.Add(index);
						            }
						        }
						        
						        if (tempListForRemoveSame.Count > 0)
						        {
						            foreach (int index in tempListForRemoveSame)
						            {
                                        runCache.inviteList_ItemMultiBattle.RemoveAt(index);
						            }
						        }
						    }

                            runCache.inviteList_ItemMultiBattle.Add(inviteInfo);
                            flag = true;
						}
                        else if (roomInviteData.roomType == RoomType.TaskMultiBattle)
                        {
                            if (runCache.inviteList_TaskMultiBattle != null && runCache.inviteList_TaskMultiBattle.Count > 0)
                            {
                                tempListForRemoveSame.Clear();
                                int length = runCache.inviteList_TaskMultiBattle.Count;
                                for (int i = length - 1; i > -1; --i)
                                {
                                    if (runCache.inviteList_TaskMultiBattle[i].inviterPlayerId == inviteInfo.inviterPlayerId)
                                    {
                                        int index = i;
                                        tempListForRemoveSame.Add(index);
                                    }
                                }

                                if (tempListForRemoveSame.Count > 0)
                                {
                                    foreach (int index in tempListForRemoveSame)
                                    {
                                        runCache.inviteList_TaskMultiBattle.RemoveAt(index);
                                    }
                                }
                            }

                            runCache.inviteList_TaskMultiBattle.Add(inviteInfo);
                            flag = true;
                        } 
					}
				}
				else if(inviteInfo.iType == InviteType.Faction)
				{
                    // Faction invites get the same per-inviter replacement as the room queues
                    // above.
                    if (runCache.inviteList_Faction != null && runCache.inviteList_Faction.Count > 0)
                    {
                        tempListForRemoveSame.Clear();
                        int length = runCache.inviteList_Faction.Count;
                        for (int i = length - 1; i > -1; --i)
                        {
                            if (runCache.inviteList_Faction[i].inviterPlayerId == inviteInfo.inviterPlayerId)
                            {
                                int index = i;
                                tempListForRemoveSame.Add(index);
                            }
                        }
                        
                        if (tempListForRemoveSame.Count > 0)
                        {
                            foreach (int index in tempListForRemoveSame)
                            {
                                runCache.inviteList_Faction.RemoveAt(index);
                            }
                        }
                    }

                    runCache.inviteList_Faction.Add(inviteInfo);
                    flag = true;
				}
			}

			// Listeners are only notified when something was actually stored.
			if(flag)
			{
				RefreshInvite();
			}
		}
		
		public void RefreshInvite()
		{
			if (OnInvite != null)
			{
				OnInvite();
			}
		}
		
		/// <summary>
		/// Maps a social button to one queue, then removes and returns its oldest invite. The
		/// result is null when that queue is empty or the button maps to no queue.
		/// </summary>
		public DataInvite ShowInvite(SocialButtonName socialButtonName)
		{
		    DataInvite inviteData = null;

		    if (socialButtonName == SocialButtonName.RoomInviteTeam)
		    {
		        if (InviteTeamCount > 0)
		        {
		            inviteData = runCache.inviteList_Team[0];
                    runCache.inviteList_Team.RemoveAt(0);
		        }
		    }
		    else if (socialButtonName == SocialButtonName.FactionInvite)
			{
                if (InviteFactionCount > 0)
				{
                    inviteData = runCache.inviteList_Faction[0];
                    runCache.inviteList_Faction.RemoveAt(0);
                }
			}
			else if (socialButtonName == SocialButtonName.RoomInviteFestival)
			{
                if (InviteActivityCount > 0)
				{
                    inviteData = runCache.inviteList_Activity[0];
                    runCache.inviteList_Activity.RemoveAt(0);
                }
			}
			else if (socialButtonName == SocialButtonName.RoomInviteRandom)
			{
                if (InviteRandomCount > 0)
				{
                    inviteData = runCache.inviteList_Random[0];
                    runCache.inviteList_Random.RemoveAt(0);
                }
			}
            else if (socialButtonName == SocialButtonName.RoomInviteItemMultiBattle)
			{
                if (InviteItemMultiBattleCount > 0)
				{
                    inviteData = runCache.inviteList_ItemMultiBattle[0];
                    runCache.inviteList_ItemMultiBattle.RemoveAt(0);
                }
			}
            else if (socialButtonName == SocialButtonName.RoomInviteTaskMultiBattle)
			{
                if (InviteTaskMultiBattleCount > 0)
				{
                    inviteData = runCache.inviteList_TaskMultiBattle[0];
                    runCache.inviteList_TaskMultiBattle.RemoveAt(0);
                }
			}

			// OnInvite fires even when nothing was removed, so listeners refresh after every call.
			RefreshInvite();
			return inviteData;
		}

	}

}
