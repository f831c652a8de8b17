/*
 * Builds a batch of debug commands as GDebugCommandEntry records and sends the batch as one
 * DebugCommand request when the task begins. Each record is tagged by a numeric key, with its
 * arguments packed into the id, count, str, values or data fields. The Queue methods only append
 * to the shared entries list, so every call must happen before RemoteTaskBegin runs; GetRoleInfo
 * is the one method that empties the list first. On reply, OnDebugCommand_Re converts the returned
 * role snapshot once and pushes its parts into the local data stores and managers. Only then does
 * it broadcast a change and mark the task accepted, so listeners see the updated data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    public class TaskDebugCommand : NetworkCommitTask
    {
        /// <summary>
        /// The numeric value of a member, not its name, is what gets sent: QueueAddMainHero and
        /// QueueAddPartener put it into the entry's str field as text, "1" or "0".
        /// </summary>
        public enum AddHeroType
        {
            PARTENER = 0,
            MAIN_ROLE = 1
        }
        
        /// <summary>
        /// Member values line up with the id used by the key 2 entries below, e.g. CASH = 2 in
        /// QueueAddCash and ROLE_EXP = 5 in QueueAddRoleExp; those methods write the number
        /// literally rather than through this enum, so a change here does not reach them.
        /// </summary>
        public enum IncStatusType
        {
            FRIEND_POINT = 1,
            CASH = 2,
            MONEY = 3,
            SP = 4,
            ROLE_EXP = 5,
            HERO_EXP = 6,
            MILITARY_MONEY = 7,
            HERO_POINT = 8,
            TOWER_POINT = 9,
            PRESTIGE = 10,
            VIPEXP = 11,
            FACTION_MONEY = 12,
            FACTION_TECH_POINT = 13,
        }

        public enum SetStatusType
        {
            ROLE_LEVEL = 1,
            CARD_PACK_SIZE = 2,
        }
        
        
        /// <summary>
        /// Pending commands in the order they were queued, which is the order they are sent. Only
        /// GetRoleInfo clears this list, and the same list object is handed to the reply handler
        /// alongside the results.
        /// </summary>
        private List<LANRAREL.Realm.GDebugCommandEntry> entries = new List<LANRAREL.Realm.GDebugCommandEntry>();

        public void QueueCreateCard(int cardid, int level, bool mutant, int skillLevel, int evolve, bool equipOn)
        {           
        }

        /// <summary>
        /// Key 5 groups several clear or reset commands told apart by id; this one uses id 2 with
        /// count 1, and QueueClearAllTitles uses id 4 the same way.
        /// </summary>
        public void QueueClearAllItems()
        {
            var entry = new LANRAREL.Realm.GDebugCommandEntry();
            entry.key = 5;
            entry.id = 2;
            entry.count = 1;

            entries.Add(entry);
        }
        
        public void QueueClearAllTitles()
        {
            var entry = new LANRAREL.Realm.GDebugCommandEntry();
            entry.key = 5;
            entry.id = 4;
            entry.count = 1;

            entries.Add(entry);
        }
        
        /// <summary>
        /// Same key 5 group as QueueClearAllItems but with id 8, and count is left unset.
        /// </summary>
        public void QueueClearInvasionTime()
        {
            var entry = new LANRAREL.Realm.GDebugCommandEntry();
            entry.key = 5;
            entry.id = 8;

            entries.Add(entry);
        }

        public void QueueSetTotalLoginDay(int value)
        {
            
        }

        /// <summary>
        /// Key 4 passes the caller's item id and count through unchanged; no range check is done
        /// here, so zero or negative counts are sent as given.
        /// </summary>
        public void QueueAddItem(int itemId, int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 4,
                id = itemId,
                count = count
            });
        }
        
        /// <summary>
        /// Sends key 19 with every other field left unset.
        /// </summary>
        public void QueueSpanDay()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 19,
            });
        }
        
        /// <summary>
        /// One of the key 2 status increments; id 5 matches IncStatusType.ROLE_EXP and count is the
        /// amount.
        /// </summary>
        public void QueueAddRoleExp(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 5,
                count = count
            });
        }

        /// <summary>
        /// Key 2 with id 6 (IncStatusType.HERO_EXP); because id already holds the status type, the
        /// hero's long uuid travels as decimal text in str, e.g. 123456789 becomes "123456789".
        /// </summary>
        public void QueueAddHeroExp(long uuid, int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 6,
                count = count,
                str = uuid.ToString()
            });
        }

        /// <summary>
        /// Key 7 with the card id in id and "1", the AddHeroType.MAIN_ROLE value as text, in str,
        /// which sets this variant apart from QueueAddPartener.
        /// </summary>
        public void QueueAddMainHero(int cardId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 7,
                id = cardId,
                str = ((int)AddHeroType.MAIN_ROLE).ToString()
            });
        }
        
        /// <summary>
        /// Same key 7 as QueueAddMainHero but with str "0" (AddHeroType.PARTENER), the grade as the
        /// only element of values, and the number of copies in count.
        /// </summary>
        public void QueueAddPartener(int heroId, int grade, int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 7,
                id = heroId,
                values = new List<int>() { grade },
                count = count,
                str = ((int)AddHeroType.PARTENER).ToString()
            });
        }

        /// <summary>
        /// count is a flag derived from star: star 3 gives count 1 with values [3], while star 0 or
        /// any negative star gives count 0 with values holding that star.
        /// </summary>
        public void QueueUpdateDungeon(int dungeonId, int star)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 8,
                id = dungeonId,
                count = star > 0 ? 1 : 0,
                values = new List<int>() { star }
            });
        }

        /// <summary>
        /// Adds one key 8 entry per id, all with the same star; an empty array queues nothing and a
        /// null array throws before anything is added.
        /// </summary>
        public void QueueUpdateDungeons(int[] dungeonIds, int star)
        {
            foreach (int dungoenId in dungeonIds)
            {
                QueueUpdateDungeon(dungoenId, star);
            }
        }

        /// <summary>
        /// Key 2 status increments share one shape: id is the IncStatusType value (MONEY = 3 here)
        /// and count the amount. QueueAddCash, QueueAddVIPEXP, QueueAddMilitaryMoney,
        /// QueueAddHeroPoint, QueueAddPrestige, QueueAddFactionMoney, QueueAddTowerPoint and
        /// QueueAddFactionTechPoint differ only in id.
        /// </summary>
        public void QueueAddMoney(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 3,
                count = count

            });
        }

        public void QueueAddCash(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 2,
                count = count
            });
        }

        public void QueueAddVIPEXP(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 11,
                count = count
            });
        }

        public void QueueAddMilitaryMoney(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 7,
                count = count
            });
        }

        /// <summary>
        /// Key 5 with id 3, part of the same clear group as QueueClearAllItems.
        /// </summary>
        public void QueueClearSpirit()
        {
            var entry = new LANRAREL.Realm.GDebugCommandEntry();
            entry.key = 5;
            entry.id = 3;

            entries.Add(entry);
        }

        /// <summary>
        /// Key 9 carries the hero's uuid directly in id, which accepts a long here, and the mode in
        /// count.
        /// </summary>
        public void QueueGetHeroFightPower(long uuid, int mode)
        {
            var entry = new LANRAREL.Realm.GDebugCommandEntry();
            entry.key = 9;
            entry.id = uuid;
            entry.count = mode;

            entries.Add(entry);
        }

        /// <summary>
        /// id is non-zero only when protocolTest is set: level 5 gives id 0 and count 5 by default,
        /// but id 5 and count 5 with protocolTest true.
        /// </summary>
        public void QueueSetMilitaryRank(int level, bool protocolTest = false)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 10,
                id = protocolTest ? level : 0,
                count = level
            });
        }

        public void QueueAddEidolon(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 11,
                id = id
            });
        }

        public void QueueTestMirror(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 12,
                id = id
            });
        }

        public void QueueAddHeroPoint(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 8,
                count = count
            });
        }

        public void QueueAddPrestige(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 10,
                count = count
            });
        }

        public void QueueAddFactionMoney(int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 12,
                count = count
            });
        }

        public void QueueAddTitle(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 31,
                id = id
            });
        }

        /// <summary>
        /// Key 13 uses id as a selector: 0 here and 1 in QueueClearAllTasks. The task methods that
        /// follow use keys 14, 15 and 16 with the task id in id.
        /// </summary>
        public void QueueClearFinishedTasks()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 13,
                id = 0
            });
        }

        public void QueueClearAllTasks()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 13,
                id = 1
            });
        }

        public void QueueAddTask(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 14,
                id = id,
            });
        }

        public void QueueDeleteTask(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 15,
                id = id,
            });
        }

        public void QueueFinishTask(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 16,
                id = id,
            });
        }
        
        /// <summary>
        /// Changes the local tutorial record first, then sends its serialized form in data under
        /// key 18, so local state already shows all tutorials before the server answers.
        /// </summary>
        public void QueueAllTutorials(long id)
        {
            var tutorial = DataRun.Instance.role.tutorial;
            tutorial.AddAllTutorials();
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry() 
            {
                key = 18,
                id = id,
                data = tutorial.ToOctets()
            });
        }

        /// <summary>
        /// Uses the same key 18 and id as QueueAllTutorials; the two differ only in the serialized
        /// tutorial state carried in data, which here is the cleared one.
        /// </summary>
        public void QueueClearAllTutorials(long id)
        {
            var tutorial = DataRun.Instance.role.tutorial;
            tutorial.ClearTutorials();
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 18,
                id = id,
                data = tutorial.ToOctets()
            });
        }

        /// <summary>
        /// Key 17 with no data, unlike the key 18 pair that pushes tutorial state.
        /// </summary>
        public void QueueGetAllTutorials(long id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 17,
                id = id
            });
        }

        /// <summary>
        /// Key 21 places the amount in count and leaves id unset; QueueAddActivityPoint does the
        /// same under key 20.
        /// </summary>
        public void QueueAddAchievementPoint(int point)
        {

            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 21,
                count = point
            });
        }

        public void QueueAddActivityPoint(int point)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 20,
                count = point
            });
        }

        public void QueueAddTowerPoint(int point)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 9,
                count = point
            });
        }

        /// <summary>
        /// The name goes in str, the badge id in id and the puppet count in count;
        /// QueueCreateGhostFaction uses the identical layout under key 101.
        /// </summary>
        public void QueueCreateFaction(string name, int puppetCount, int bagde)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 100,
                str = name,
                id = bagde,
                count = puppetCount,
            });
        }

        public void QueueCreateGhostFaction(string name, int puppetCount, int badge)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 101,
                str = name,
                id = badge,
                count = puppetCount,
            });
        }

        /// <summary>
        /// Keys 102 to 104 carry a single amount in count with id unset.
        /// </summary>
        public void QueueAddGhostFactionMember(int puppetCount)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 102,
                count = puppetCount,
            });
        }

        public void QueueAddFactionDonationValue(int donationValue)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 103,
                count = donationValue,
            });
        }

        public void QueueAddFactionFunds(int funds)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 104,
                count = funds,
            });
        }

        public void QueueAddFactionTechPoint(int techPoints)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 2,
                id = 13,
                count = techPoints,
            });
        }

        /// <summary>
        /// The chapter id goes in count, not id.
        /// </summary>
        public void QueueSetBossMaxChapterID(int chapterID)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 105,
                count = chapterID,
            });
        }

        /// <summary>
        /// bossProgress is stored by reference, not copied, so changes the caller makes to that
        /// list before the request is sent end up in the entry.
        /// </summary>
        public void QueueCompletedFactionBoss(int state, List<int> bossProgress)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 106,
                count = state,
                values = bossProgress,
            });
        }

        public void QueueResetFactionBoss()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 108
            });
        }

        public void QueueCompletedFortuneDungeon(int fortuneDungeonID)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 107,
                id = fortuneDungeonID,
            });
        }

        /// <summary>
        /// Key 26 here and key 27 in QueueChangeActivityRefreshDate both pair the activity id in id
        /// with a signed seconds offset in count.
        /// </summary>
        public void QueueChangeActivityCreateDate(int activityId, int secondsOffset)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 26,
                id = activityId,
                count = secondsOffset,
            });
        }

        public void QueueChangeActivityRefreshDate(int activityId, int secondsOffset) 
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 27,
                id = activityId,
                count = secondsOffset,
            });
        }

        /// <summary>
        /// The room id goes in count and the player count is the sole element of values.
        /// </summary>
        public void StartCoopBattle(int dungonID, int roomID, int playerCount)
        {
			entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
			{
				key = 28,
				id = dungonID,
				count = roomID,
                values = new List<int>() { playerCount }
            });
        }

        /// <summary>
        /// Raw entry builder for keys that have no dedicated method; the overload below also sets
        /// str.
        /// </summary>
        public void AddCommand(int key, long id, int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = key,
                id = id,
                count = count
            });
        }

        public void AddCommand(int key, long id, int count, string str)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = key,
                id = id,
                count = count,
                str = str
            });
        }

        /// <summary>
        /// Clears the queue before adding key 25, so any commands queued earlier on this instance
        /// are dropped and only this request is sent.
        /// </summary>
        public void GetRoleInfo()
        {
            entries.Clear();
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 25,
            });
        }

        public void ClearActivityData(int activityID)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 30,
                id = activityID,
            });
        }

        public void ClearRestaurantData()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 110,
            });
        }

        /// <summary>
        /// enter_times defaults to 0 when omitted and goes in count.
        /// </summary>
        public void QueueSetStageEnterTimes(int id, int enter_times = 0)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 29,
                id = id,
                count = enter_times,
            });
        }

        /// <summary>
        /// values holds exactly two elements in a fixed order, strengthen then refine;
        /// QueueAddEquipment uses the same layout under key 6.
        /// </summary>
        public void QueueAddTreasure(int id, int strengthen, int refine, int count)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 3,
                id = id,
                count = count,
				values = new List<int>() { strengthen, refine }
			});
		}

		public void QueueAddEquipment(int id, int strengthen, int refine, int count)
		{
			entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
			{
				key = 6,
				id = id,
				count = count,
				values = new List<int>() { strengthen, refine }
			});
		}

        /// <summary>
        /// The amount goes in id under key 37.
        /// </summary>
        public void QueueSimulatorCharge(int rmb)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 37,
                id = rmb
            });
        }

        public void QueueRefreshMirror()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 111
            });
        }

        /// <summary>
        /// Another key 5 clear command, id 5; the next method uses id 6 and
        /// QueneClearFactionReinforceEvents uses id 9.
        /// </summary>
        public void QueueClearFactionPenalty()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 5,
                id = 5,
            });
        }

        public void QueueClearFactionRoutineDungeonChallenges()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 5,
                id = 6,
            });
        }

        public void QueueResetFactionRoutineDungeonChapter(int chapterId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 112,
                id = chapterId,
            });
        }

        /// <summary>
        /// The strengthen level is sent as decimal text in str, e.g. 3 becomes "3".
        /// </summary>
        public void QueueAddHeroFashion(int id, int strengthen_level)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 38,
                id = id,
                str = strengthen_level.ToString()
            });
        }

        /// <summary>
        /// Key 115 here and key 116 in SetFactionWarCSApply send the caller's string unchanged in
        /// str.
        /// </summary>
        public void SetFactionWarCSChampion(string content)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 115,
                str = content
            });
        }
        
        public void SetFactionWarCSApply(string content)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 116,
                str = content
            });
        }

        /// <summary>
        /// Maps the flag to id 1 or 0.
        /// </summary>
        public void SetCrossedServer(bool crossed)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 301,
                id = crossed ? 1 : 0,
            });
        }

        /// <summary>
        /// Key 44 entries use id as a sub-command selector: 0 in QueuePetInfo, 1 here, 2 in
        /// QueuePetRename and 3 in QueuePetTrain. The pet id therefore has to go in count.
        /// </summary>
        public void QueueAcquirePet(int id)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 44,
                id = 1,
                count = id
            });
        }

        /// <summary>
        /// Lets the caller choose the key 44 selector directly through id, with uuid in str.
        /// </summary>
        public void QueuePet(long id, string uuid)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 44,
                id = id,
                str = uuid
            });
        }
        
        public void QueuePetInfo()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 44,
                id = 0
            });
        }
        
        public void QueuePetRename(string val)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 44,
                id = 2,
                str = val
            });
        }
        
        /// <summary>
        /// Selector 3 carries the uuid in str and the train type in count.
        /// </summary>
        public void QueuePetTrain(string uuid, int type)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 44,
                id = 3,
                str = uuid,
                count = type
            });
        }

        /// 任务开始前将队列中命令发送到后端 Background Thread
		protected override void RemoteTaskBegin()
        {
            var cmd = new LANRAREL.Realm.DebugCommand();
            // The list is assigned, not copied, so the request holds the same list that the reply
            // handler later reads.
            cmd.commands = entries;
            Send( cmd, true, false );	
        }

        /// 后端返回所有执行后的结果，主线程继续，对结果修改本地数据 Main Thread
        /// root:
        /// <<<<<<<<<<<<<<<< OnDebugCommand_Re >>>>>>>>>>>>>>>>
        private void OnDebugCommand_Re( LANRAREL.Realm.DebugCommand_Re re ) {
            // Converts the raw snapshot once and shares the result with every consumer below.
            var roledata = NetDataUtil.ToNetRoleData( re.roledata ); 
            DataRun.Instance.heroFashion.SetData( roledata.herofashions );
            DataRun.Instance.heroes.SetData( roledata.heroes );
            DataRun.Instance.role.SetData( roledata.role );            
            DataRun.Instance.titles.SetData( roledata.titles );

            // Runs after fashion, heroes, role and titles are refreshed, and receives the entries
            // that produced this reply along with the converted data.
            Bean<UserMan>.Instance.HandleDebugCommand( re, entries, roledata );
            DataRun.Instance.dailyPlay.SetData( roledata.dailyPlay );
            DataRun.Instance.teamDungeon.SetData(roledata.teamDungeon);
            // Faction data comes from a separate field of the reply, not from the converted role
            // snapshot.
            FactionRoleEventArgs factionRoleEventArgs = NetDataUtil.ToFactionRoleEventArgs(re.roleFactionData);
            Bean<LocalUserFactionMan>.Instance.HandleDebugCommandFactionRoleData(this, factionRoleEventArgs);

            DataRun.Instance.trials.HandleDebugCommandData( re );

            // Must stay last so the change broadcast happens after every store above has its new
            // data.
            FinishAsSuccess( re );
        }
        /// <summary>
        /// Broadcasts the change before SetFinishAccept, so listeners run against the updated local
        /// data before the task counts as accepted.
        /// </summary>
        private void FinishAsSuccess( LANRAREL.Realm.DebugCommand_Re re ){
            NotifyDataChange();
            SetFinishAccept( re );
        }

        private static void NotifyDataChange() {
            //先修改本地数据，应用新数据再通知变化
            Bean<RoleMan>.Instance.BroadCastChangeEvent();
        }

        public void QueueSendMail(int mailId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 22,
                id = mailId
            });
        }

        public void QueueSendRollMessage(long rollMsgId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 23,
                id = rollMsgId
            });
        }

        public void QueueSendUrgentMessage()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 24,
            });
        }

        public void QueueSendSkipEndlessMessage(int floorId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 34,
                id = floorId,
            });
        }

        public void QueueSendTournamentDan(int danId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 35,
                id = danId,
            });
        }

        /// <summary>
        /// The credit amount goes in id here, whereas TopTournamentCredit puts its credit in count.
        /// </summary>
        public void QueueSendTournamentCredit(int credit)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 36,
                id = credit,
            });
        }

        public void QueneClearFactionReinforceEvents()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 5,
                id = 9,
            });
        }

        public void QueneSetAllCaptainGrade(int grade, int level)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 40,
                values = new List<int>() { grade, level }
            });
        }

        /// <summary>
        /// The dan goes in id, and values holds fight power then zone id, in that order.
        /// </summary>
        public void TopTournamenRobot(int dan, int fightpower, int zoneId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 117,
                id = dan,
                values = new List<int>(){fightpower, zoneId}
            });
        }

        public void AttendTopTournament()
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 118,
            });
        }

        public void TopTournamentCredit(int credit)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 119,
                count = credit,
            });
        }


        /// <summary>
        /// A serverId of 0 is replaced by the current server's id, so callers can pass 0 for their
        /// own server; the config id is the sole element of values.
        /// </summary>
        public void EnterWeddingTest(long roleId, int serverId, int cfgId)
        {
            if (serverId == 0)
            {
                serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
            }
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 120,
                id = roleId,
                count = serverId,
                values = new List<int>() { cfgId }
            });
        }

        /// <summary>
        /// Holds the last enter-dungeon reply and stays null until OnDungeonEnter_Re runs.
        /// </summary>
        public LANRAREL.Realm.DungeonEnter_Re enterbattle_re = null;
        /// <summary>
        /// Stores the reply for callers to read and finishes the task with null instead of the
        /// reply object, unlike the debug-command reply path.
        /// </summary>
        private void OnDungeonEnter_Re(LANRAREL.Realm.DungeonEnter_Re p)
        {
            enterbattle_re = p;
            SetFinishAccept(null);
        }

        /// <summary>
        /// Fight power and spirit are read when this method is called, not when the batch is sent,
        /// so they reflect the state at queue time; the dungeon id goes in count.
        /// </summary>
        public void QueueSendEnterBattle(int dungeonId)
        {
            entries.Add(new LANRAREL.Realm.GDebugCommandEntry()
            {
                key = 1,
                count = dungeonId,
                values = new List<int>() { 
                    (int)Bean<FightPowerMan>.Instance.FightPower,
                    Bean<RoleMan>.Instance.GetSpirit()
                }
            });
        }
    }
}
