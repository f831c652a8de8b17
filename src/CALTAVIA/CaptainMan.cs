/*
 * Keeps the client's captain state in step with the server. Each Commit method builds a network
 * task, registers a Recv handler as its finish callback and submits it through net.SyncCommit.
 * When the server accepts the task, the handler writes grade, level and exp into the shared
 * captain data, syncs costs through ItemMan, posts fight-power attribute messages and raises the
 * matching FFAction event. OnInit must run first, because it fetches net and data and subscribes
 * to config reload and to login, logout and debug-command events. Each config load rebuilds lookup
 * tables in OnConfigLoadOrReload: per-hero skills and relations grouped by unlock grade, captain
 * ids, evolve dungeons, linked augite heroes and huge-grade boundaries. The query methods answer
 * from those tables and the captain data without contacting the server.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;
using LitJson;

namespace CALTAVIA
{
    public class CaptainMan : Bean<CaptainMan>
    {
        /// <summary>
        /// Raised through BroadCastChangeEvent, which runs after a debug command replaces the
        /// captain data; it is invoked only when at least one handler is subscribed.
        /// </summary>
        public FFAction OnCaptainChange;
        /// <summary>
        /// Raised at the end of an accepted reborn, after the captain is reset to grade 0 and its
        /// evolve dungeon records have been removed and resent.
        /// </summary>
        public FFAction OnCaptainReborn;
        /// <summary>
        /// This class never raises it on its own; it fires only when a caller invokes
        /// BroadCastLevelUpRefreshFightPowerEvent.
        /// </summary>
        public FFAction OnCaptainLevelUpRefreshFightPower;
        /// <summary>
        /// Raised after an accepted prestige level upgrade, once RoleMan holds the new level and
        /// the prestige attribute message has been posted.
        /// </summary>
        public FFAction OnElementPrestigeLevelChanged;
        /// <summary>
        /// Raised after both an accepted upgrade and an accepted reborn, the two paths that change
        /// a captain's grade.
        /// </summary>
        public FFAction OnCaptainWillDirtyRelationCount;
        /// <summary>
        /// Raised only through BroadCastPrestigeUpgradeEvent, which passes its level argument
        /// straight through.
        /// </summary>
        public FFAction<int> OnPrestigeLevelUpgrade;
        /// <summary>
        /// Receives the server result after the captain's level and exp are overwritten and
        /// result.old_prestige has been filled in.
        /// </summary>
        public FFAction<TaskCaptainLevelUp.Result> OnCaptainLevelUp;
        /// <summary>
        /// Receives the server result after grade, level and exp are applied and all fight-power
        /// and objective messages are posted.
        /// </summary>
        public FFAction<TaskCaptainUpgrade.Result> OnCaptainUpgrade;

        /// <summary>
        /// Assigned in OnInit; every Commit method submits through it, so OnInit must run before
        /// any Commit call.
        /// </summary>
        private NetworkMan net;
        /// <summary>
        /// Shared captain run data taken from DataRun in OnInit; it holds the captains and the
        /// passed evolve-dungeon records, is replaced on login and is cleared on logout.
        /// </summary>
        private DataCaptainRun data;

        /// <summary>
        /// Keyed by hero config id, and filled for captain ids, for their linked augite hero ids
        /// and for any captain id named in a relation condition; rebuilt on each config load.
        /// </summary>
        private Dictionary<int, CaptainGradeSkillGroup> prestoreInfos = new Dictionary<int, CaptainGradeSkillGroup>();
        /// <summary>
        /// Flat list of every dungeon id used as a dungeon upgrade condition by any captain, with
        /// no duplicates; OnTaskDungeonOver and IsDungeonCaptainConditionUsed check it.
        /// </summary>
        private List<int> captainEvolveDungeons = new List<int>();
        /// <summary>
        /// An entry is created for every ConfCaptainUpgrade id, even one with no dungeon
        /// conditions, so a present key can map to an empty list.
        /// </summary>
        private Dictionary<int, List<int>> captainEvolveDungeonsById = new Dictionary<int, List<int>>(); // KEY：天将 ID  VALUE：天将进化关卡 ID
        /// <summary>
        /// If the same dungeon is a condition for several captains, only the first captain met
        /// during the config scan is stored.
        /// </summary>
        private Dictionary<int, int> captainEvolveDungeonsRelatedIds =
            new Dictionary<int, int>(); // KEY：天将进化关卡 ID   VALUE：天将 ID

        /// <summary>
        /// 拥有秘法的天将
        /// Key-天将本身ID  Value-秘法英雄ID
        /// </summary>
        private Dictionary<int, List<int>> captainHasAugitesById = new Dictionary<int, List<int>>();

        /// <summary>
        /// Single-item overload; it differs from the list overload only in how the task is built,
        /// and both finish in RecvCaptainLevelUpRe.
        /// </summary>
        public TaskCaptainLevelUp CommitCaptainLevelUp(long captainUuid, int oldLevel, int captainItemId, int captainItemCount)
        {
            var task = new TaskCaptainLevelUp(captainUuid, oldLevel, captainItemId, captainItemCount);
            // The finish callback is attached before SyncCommit so that it is already registered
            // whenever the task completes.
            task.OnFinish(RecvCaptainLevelUpRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// List overload for spending several item kinds at once; the caller gets the task back to
        /// follow its progress.
        /// </summary>
        public TaskCaptainLevelUp CommitCaptainLevelUp(long captainUuid, int oldLevel, List<DataItem> items)
        {
            var task = new TaskCaptainLevelUp(captainUuid, oldLevel, items);
            task.OnFinish(RecvCaptainLevelUpRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// Requests a grade upgrade for the captain with this uuid; RecvCaptainUpgradeRe applies
        /// the outcome.
        /// </summary>
        public TaskCaptainUpgrade CommitCaptainUpgrade(long uuid, int grade)
        {
            var task = new TaskCaptainUpgrade(uuid, grade);
            task.OnFinish(RecvCaptainUpgradeRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// Requests a reborn, which the handler answers by resetting the captain to grade 0 and
        /// removing its evolve dungeon records.
        /// </summary>
        public TaskCaptainReborn CommitCaptainReborn(long uuid)
        {
            var task = new TaskCaptainReborn(uuid);
            task.OnFinish(RecvCaptainRebornRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// Requests a prestige level upgrade for one element; the new level comes back from the
        /// server, not from this call.
        /// </summary>
        public TaskCaptainPrestigeLevelUpgrade CommitCaptainPrestigeLevelUpgrade(HeroElement element)
        {
            var task = new TaskCaptainPrestigeLevelUpgrade(element);
            task.OnFinish(RecvCaptainPrestigeLevelUpgradeRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// Sends the entire passed-dungeon set rather than a single change, so it is called right
        /// after every local add or removal of records.
        /// </summary>
        public TaskCaptainRecordSet CommitCaptainRecordSet()
        {
            var task = new TaskCaptainRecordSet(data.passedCaptainDungeons);
            task.OnFinish(RecvCaptainRecordSet);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// Login replaces the captain data without broadcasting OnCaptainChange, unlike the
        /// debug-command path.
        /// </summary>
        private void RecvRoleBasicLoginSuccess(NetRoleData income)
        {
            data.Set(income.captains);
        }

        /// <summary>
        /// A debug command replaces all captain data and then notifies listeners through
        /// BroadCastChangeEvent.
        /// </summary>
        private void RecvDebugCommandSuccess(NetRoleData income)
        {
            data.Set(income.captains);
            BroadCastChangeEvent();
        }

        private void RecvRoleLogout()
        {
            data.Clear();
        }

        /// <summary>
        /// Runs only for accepted tasks; it finds the captain by uuid and overwrites its level and
        /// exp with the server's values.
        /// </summary>
        private void RecvCaptainLevelUpRe(NetworkTask t)
        {
            var task = t as TaskCaptainLevelUp;
            if (task != null && task.IsAccpeted)
            {
                var result = task.GetResult() as TaskCaptainLevelUp.Result;
                var captainOld = GetDataCaptain(result.uuid);
                captainOld.level = result.level;
                captainOld.exp = result.exp;

                // Read before the cost/bonus sync below, so the result carries the element-NONE
                // prestige as it stood before this result's cost data is applied.
                result.old_prestige = Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE);

                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);

                // Two messages follow: one for the captain's own attributes, one for the prestige
                // of its element.
                Bean<FightPowerMan>.Instance.PostAttributeMessage(CaptainAttributeMessage.New(captainOld));
                Bean<FightPowerMan>.Instance.PostAttributeMessage(
                    CaptainPrestigeAttributeMessage.New((HeroElement) captainOld.HeroElement));

                // Raised last, so listeners already see the updated captain, items and fight-power
                // messages.
                if (OnCaptainLevelUp != null)
                    OnCaptainLevelUp(result);
            }
        }

        /// <summary>
        /// Applies an accepted upgrade to the captain found by result.uuid, then refreshes items,
        /// fight power, troop relations and objectives.
        /// </summary>
        private void RecvCaptainUpgradeRe(NetworkTask t)
        {
            var task = t as TaskCaptainUpgrade;
            if (task != null && task.IsAccpeted)
            {
                var result = task.GetResult() as TaskCaptainUpgrade.Result;
                if (result != null)
                {
                    var captain = GetDataCaptain(result.uuid);
                    // If the cost data lists this captain's uuid, its grade, level and exp are
                    // copied from there. Otherwise grade comes from result.grade and level and exp
                    // are reset. Example: result.grade 3 with no matching entry gives grade 3,
                    // level 0, exp 0.
                    if (result.cost != null && result.cost.captains != null && result.cost.captains.Count > 0)
                    {
                        var kk = result.cost.captains.Find(o => o.uuid == result.uuid);
                        if (kk != null)
                        {
                            captain.grade = kk.grade;
                            captain.level = kk.level;
                            captain.exp = kk.exp;
                        }
                        else
                        {
                            captain.grade = result.grade;
                            captain.level = 0;
                            captain.exp = 0;
                        }
                    }
                    else
                    {
                        captain.grade = result.grade;
                        captain.level = 0;
                        captain.exp = 0;
                    }

                    // Item sync runs after the captain fields are set, so later listeners see both
                    // changes.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);

                    Bean<FightPowerMan>.Instance.PostAttributeMessage(CaptainAttributeMessage.New(captain));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(
                        CaptainPrestigeAttributeMessage.New((HeroElement) captain.HeroElement));
                    // Grade changes which captain skills are active, so the skill attribute factor
                    // is reposted as well.
                    Bean<FightPowerMan>.Instance.PostCaptainSkillAttributeFactor(captain);
                    // Relation messages are posted only when the captain's hero is in the troop,
                    // that is when the index is above -1.
                    var heroIndex = Bean<HeroMan>.Instance.GetTroopHeroIndexByCfgId(captain.CaptainId);
                    if (heroIndex > -1)
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(
                            HeroRelationsAttributeMessage.New(heroIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(
                            SkillRelationsAttributeMessage.New(heroIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(
                            EquipmentRelationsAttributeMessage.New(heroIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(
                            TreasureRelationsAttributeMessage.New(heroIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(GemRelationAttributeMessage.New(heroIndex));
                        // The super weapon relation message goes through a static Lua function
                        // with the same troop index.
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.FightPowerMan", "PostSuperWeaponRelationsAttributeMessage", heroIndex);
                    }

                    // Lets objectives that check the global captain grade re-evaluate.
                    Bean<TaskMan>.Instance.PostRelatadMessage(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_GRADE);

                    if (OnCaptainUpgrade != null)
                        OnCaptainUpgrade(result);
                    if (OnCaptainWillDirtyRelationCount != null)
                        OnCaptainWillDirtyRelationCount();
                }
            }
        }

        /// <summary>
        /// Applies an accepted reborn: it zeroes the captain, syncs the refund, lowers prestige
        /// level if needed, refreshes fight power and clears evolve dungeon records.
        /// </summary>
        private void RecvCaptainRebornRe(NetworkTask t)
        {
            var task = t as TaskCaptainReborn;
            if (task != null && task.IsAccpeted)
            {
                var result = task.GetResult() as TaskCaptainReborn.Result;
                if (result != null)
                {
                    var captain = GetDataCaptain(result.uuid);
                    // The local captain is reset to zero right away rather than read back from the
                    // result.
                    captain.grade = 0;
                    captain.level = 0;
                    captain.exp = 0;

                    // The cost/bonus sync sits between StartTrack and StopTrack, and the stop-show
                    // event is then broadcast with TRACKING_NONE and false.
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.costOrBonusResult);
                    Bean<TrackerMan>.Instance.StopTrack();
                    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(
                        TrackingType.TRACKING_NONE, false);

                    // 检测天将阵营 声威等级  战力是否需要更新
                    CheckElementPrestigeLevelForReborn((HeroElement) captain.HeroElement);
                    
                    // 战力属性池更新
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(CaptainAttributeMessage.New(captain));
                    // Prestige for the captain's element is reposted because the reborn can change
                    // both that element's prestige and its level.
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(
                        CaptainPrestigeAttributeMessage.New((HeroElement) captain.HeroElement));
                    Bean<FightPowerMan>.Instance.PostCaptainSkillAttributeFactor(captain);
                    
                    // 重生的时候 清空 对应的 天将进化关卡记录
                    if (captainEvolveDungeonsById.ContainsKey(captain.CaptainId))
                    {
                        // Removes the records for this captain's evolve dungeons and then resends
                        // the remaining set to the server.
                        data.RemoveDungeonRecords(captainEvolveDungeonsById[captain.CaptainId]);
                        CommitCaptainRecordSet();
                    }

                    if (OnCaptainReborn != null)
                        OnCaptainReborn();
                    if (OnCaptainWillDirtyRelationCount != null)
                        OnCaptainWillDirtyRelationCount();
                }
            }
        }

        /// <summary>
        /// Only ever lowers the stored prestige level. Example: stored level 5 while current
        /// prestige supports at most 3 sets it to 3; a supported maximum of 6 leaves it at 5.
        /// </summary>
        private void CheckElementPrestigeLevelForReborn(HeroElement element)
        {
            var oldPrestigeLevel = Bean<RoleMan>.Instance.GetPrestigeLevel(element);
            var newPrestigeLevel =
                CaptainTool.GetElementPrestigeRelatedMaxLevel(element, Bean<RoleMan>.Instance.GetPrestige(element));
            if (newPrestigeLevel < oldPrestigeLevel)
                Bean<RoleMan>.Instance.UpdatePrestigeLevel(element, newPrestigeLevel);
        }

        /// <summary>
        /// The server's level is written into RoleMan before the attribute message is posted, so
        /// the message sees the new level.
        /// </summary>
        private void RecvCaptainPrestigeLevelUpgradeRe(NetworkTask t)
        {
            var task = t as TaskCaptainPrestigeLevelUpgrade;
            if (task != null && task.IsAccpeted)
            {
                var result = task.GetResult() as TaskCaptainPrestigeLevelUpgrade.Result;
                if (result != null)
                {
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);
                    Bean<TrackerMan>.Instance.StopTrack();
                    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(
                        TrackingType.TRACKING_NONE, false);
                    // The level is taken from the result, not computed on the client.
                    Bean<RoleMan>.Instance.UpdatePrestigeLevel(result.element, result.level);
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(
                        CaptainPrestigeAttributeMessage.New(result.element));
                    if (OnElementPrestigeLevelChanged != null)
                        OnElementPrestigeLevelChanged();
                }
            }
        }

        /// <summary>
        /// Stores the dungeon records the server returns after a record-set commit.
        /// </summary>
        private void RecvCaptainRecordSet(NetworkTask t)
        {
            var task = t as TaskCaptainRecordSet;
            if (task != null && task.IsAccpeted)
            {
                var result = task.GetResult() as TaskCaptainRecordSet.Result;
                if (result != null)
                {
                    // 数据保存
                    data.SetDungeonRecords(result.records);
                }
            }
        }

        /// <summary>
        /// Linear search over the captain ids gathered from ConfCaptainUpgrade entries that meet
        /// the base quality.
        /// </summary>
        public bool IsHeroIdCaptainable(int heroId)
        {
            return allConfigCaptainIds.Contains(heroId);
        }

        /// <summary>
        /// True when at least one other hero has this id as its link_hero_id and has a ConfAugite
        /// entry.
        /// </summary>
        public bool IsCaptainHasAugites(int captainId)
        {
            return captainHasAugitesById.ContainsKey(captainId);
        }

        /// <summary>
        /// Rebuilds every derived table from config. All of them are cleared first, and the augite
        /// map is filled before the upgrade loop because that loop reads it.
        /// </summary>
        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            prestoreInfos.Clear();
            allConfigCaptainIds.Clear();
            captainEvolveDungeonsById.Clear();
            captainEvolveDungeons.Clear();
            captainEvolveDungeonsRelatedIds.Clear();
            
            captainHasAugitesById.Clear();
            foreach (var augite in Config.ReadFullDict<ConfAugite>().Values)
            {
                var hero = Config.Get<ConfHero>(augite.hero_id, false);
                if (hero == null) continue;
                // A hero that links to itself is skipped; any other is listed under its link id.
                // Example: hero 2001 with link_hero_id 1001 adds 2001 to the list for 1001.
                if (hero.id == hero.link_hero_id) continue;

                if (!captainHasAugitesById.ContainsKey(hero.link_hero_id))
                {
                    captainHasAugitesById.Add(hero.link_hero_id, new List<int>());
                }
                captainHasAugitesById[hero.link_hero_id].Add(hero.id);
            }

            // 预存储天将升级技能信息
            foreach (var conf in Config.ReadFullDict<ConfCaptainUpgrade>().Values)
            {
                var confHero = Config.Get<ConfHero>(conf.id, false);
                // Only heroes whose InitQuality is at least the base quality get skill groups and
                // count as captains; the dungeon scan further down runs for every upgrade conf
                // regardless.
                if (confHero != null && !(confHero.InitQuality < Config.captainconst.base_quality))
                {
                    if (!allConfigCaptainIds.Contains(confHero.id)) allConfigCaptainIds.Add(confHero.id);

                    if (!prestoreInfos.ContainsKey(confHero.id))
                        prestoreInfos.Add(confHero.id, new CaptainGradeSkillGroup());
                    // 天将技能部分 额外技能（默认被动技能） 不走升级解锁的
                    prestoreInfos[confHero.id].AddSkills(confHero.captain_skills);
                    // Records each slot whose skill needs a captain grade above zero to unlock its
                    // captain effect: the ultimate skill first, then cast, innate, leader and
                    // attribute skills.
                    prestoreInfos[confHero.id].CheckStrengthenedSkill(confHero.ulti_skill);
                    prestoreInfos[confHero.id].CheckStrengthenedSkills(confHero.cast_skills);
                    prestoreInfos[confHero.id].CheckStrengthenedSkills(confHero.innate_skills);
                    prestoreInfos[confHero.id].CheckStrengthenedSkills(confHero.leader_skills);
                    prestoreInfos[confHero.id].CheckStrengthenedSkills(confHero.attribute_skills);

                    // Each linked augite hero gets its own group, built the same way from its own
                    // hero config.
                    if (captainHasAugitesById.ContainsKey(confHero.id))
                    {
                        foreach (var augite in captainHasAugitesById[confHero.id])
                        {
                            if (!prestoreInfos.ContainsKey(augite))
                                prestoreInfos.Add(augite, new CaptainGradeSkillGroup());
                            var hero = Config.Get<ConfHero>(augite, false);
                            prestoreInfos[augite].AddSkills(hero.captain_skills);
                            prestoreInfos[augite].CheckStrengthenedSkill(hero.ulti_skill);
                            prestoreInfos[augite].CheckStrengthenedSkills(hero.cast_skills);
                            prestoreInfos[augite].CheckStrengthenedSkills(hero.innate_skills);
                            prestoreInfos[augite].CheckStrengthenedSkills(hero.leader_skills);
                            prestoreInfos[augite].CheckStrengthenedSkills(hero.attribute_skills);
                        }
                    }
                }

                // Only conditions of type UPGRADE_CONDITION_DUNGEON are collected, and their param
                // is stored as the dungeon id.
                if (!captainEvolveDungeonsById.ContainsKey(conf.id)) captainEvolveDungeonsById.Add(conf.id, new List<int>());
                if (conf.grade_infos != null)
                {
                    for (var i = 0; i < conf.grade_infos.Length; i++)
                    {
                        // grade_infos holds ConfCaptainGrade ids, one for each grade step.
                        var infoCaptainGrade = Config.Get<ConfCaptainGrade>(conf.grade_infos[i], true);
                        if (infoCaptainGrade != null && infoCaptainGrade.upgrade_conditions != null)
                        {
                            for (var j = 0; j < infoCaptainGrade.upgrade_conditions.Length; j++)
                            {
                                var upgradecondition = infoCaptainGrade.upgrade_conditions[j];
                                if (upgradecondition != null && upgradecondition.condition_type ==
                                    ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_DUNGEON)
                                {
                                    if (!captainEvolveDungeonsById[conf.id].Contains(upgradecondition.param))
                                    {
                                        captainEvolveDungeonsById[conf.id].Add(upgradecondition.param);
                                    }

                                    if (!captainEvolveDungeons.Contains(upgradecondition.param))
                                    {
                                        captainEvolveDungeons.Add(upgradecondition.param);
                                    }

                                    if (!captainEvolveDungeonsRelatedIds.ContainsKey(upgradecondition.param))
                                    {
                                        captainEvolveDungeonsRelatedIds.Add(upgradecondition.param,conf.id);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // 预存储羁绊解锁信息
            foreach (var conf in Config.ReadFullDict<ConfHeroRelation>().Values)
            {
                // Each relation that has a captain condition is listed under its required grade in
                // that captain's group, creating the group when it is missing.
                if (conf != null && conf.captain_condition != null)
                {
                    if (!prestoreInfos.ContainsKey(conf.captain_condition.captain_id))
                        prestoreInfos.Add(conf.captain_condition.captain_id, new CaptainGradeSkillGroup());
                    prestoreInfos[conf.captain_condition.captain_id]
                        .AddHeroRelation(conf.id, conf.captain_condition.grade);
                }
            }

            // gradeTitleMax counts all title confs. Each conf with a huge name marks grade id - 1.
            // Example: title ids 1 to 10 with huge names at 1, 4 and 8 give the list [0, 3, 7] and
            // a gradeTitleMax of 10.
            hugeGradeList.Clear();
            gradeTitleMax = 0;
            foreach (var conf in Config.ReadFullDict<ConfCaptainTitle>().Values)
            {
                gradeTitleMax++;
                if (conf != null && !string.IsNullOrEmpty(conf.huge_grade_name))
                {
                    // A grade already in the list is not added again.
                    if (hugeGradeList.Contains(conf.id - 1))
                    {
                        // 巨星等级在Conf/charactor/CaptainTitleConf.bytes的表格id列最好改为递增数字 方便程序读取
                        continue;
                    }

                    hugeGradeList.Add(conf.id - 1);
                }
            }
        }

        /// <summary>
        /// Returns the strengthened skill whose unlock grade equals this grade, or -1 when the
        /// captain or a matching skill is absent.
        /// </summary>
        public int GetCaptainGradeSkillStrengthSkill(int captainId, int grade)
        {
            if (prestoreInfos.ContainsKey(captainId))
            {
                var skillGroup = prestoreInfos[captainId];
                if (skillGroup != null)
                {
                    return skillGroup.GetGradeStrengthSkill(grade);
                }
            }

            return -1;
        }

        /// <summary>
        /// -1 marks a captain with no data.
        /// </summary>
        public int GetCaptainGrade(int captainId)
        {
            var captain = GetDataCaptain(captainId);
            if (captain != null)
            {
                return captain.grade;
            }

            return -1;
        }

        /// <summary>
        /// The maximum grade is the number of grade_infos entries in the captain's upgrade conf; -1
        /// when the captain or that conf is missing.
        /// </summary>
        public int GetCaptainConfMaxGrade(int captainId)
        {
            var captain = GetDataCaptain(captainId);
            if (captain != null)
            {
                var upgradeConf = captain.UpgradeConf;
                if (upgradeConf != null && upgradeConf.grade_infos != null) return upgradeConf.grade_infos.Length;
            }

            return -1;
        }

        /// <summary>
        /// An unknown captain is treated as not reaching any grade.
        /// </summary>
        public bool IsCaptainReachGrade(int captainId, int grade)
        {
            var captain = GetDataCaptain(captainId);
            if (captain != null)
            {
                return captain.grade >= grade;
            }

            return false;
        }

        /// <summary>
        /// A null condition returns false; otherwise the result depends on the captain reaching the
        /// required grade.
        /// </summary>
        public bool ShowRelationDescForCaptain(ConfHeroRelation.CaptainCondition captainCondition)
        {
            if (captainCondition != null)
            {
                return IsCaptainReachGrade(captainCondition.captain_id, captainCondition.grade);
            }

            return false;
        }

        /// <summary>
        /// CaptainTool combines grade and level into a display level; -1 when the captain has no
        /// data.
        /// </summary>
        public int GetCaptainShowLevel(int captainId)
        {
            var captain = GetDataCaptain(captainId);
            if (captain != null)
            {
                return CaptainTool.GetCaptainShowLevel(captainId, captain.grade, captain.level);
            }

            return -1;
        }

        /// <summary>
        /// An unknown captain yields -1, so this is false for any level of 0 or more.
        /// </summary>
        public bool IsCaptainReachShowLevel(int captainId, int level)
        {
            return GetCaptainShowLevel(captainId) >= level;
        }

        /// <summary>
        /// Gathers skills from grade 0 up to and including the current grade of the linked captain,
        /// so heroId may be an augite id. Example: grade 2 collects grades 0, 1 and 2; no captain
        /// data gives grade -1 and an empty list.
        /// </summary>
        public TempList<int> CaptainActiveSkills(int heroId)
        {
            var skillIds = TempList<int>.Alloc();
            if (prestoreInfos.ContainsKey(heroId))
            {
                var skillGroup = prestoreInfos[heroId];
                if (skillGroup != null)
                {
                    // 现有天将等级
                    var currGrade = GetCaptainGrade(HeroMan.GetLinkHeroId(heroId));
                    for (int k = 0; k <= currGrade; k++)
                    {
                        // GetSkills returns the group's shared buffer, which the next call clears,
                        // so its ids are copied out right away.
                        var skillsKthGrade = skillGroup.GetSkills(k);
                        if (skillsKthGrade != null && skillsKthGrade.Count > 0)
                        {
                            for (int i = 0, length = skillsKthGrade.Count; i < length; i++)
                            {
                                skillIds.Add(skillsKthGrade[i]);
                            }
                        }
                    }
                }
            }

            return skillIds;
        }

        /// <summary>
        /// Returns only the skills unlocked at exactly this grade, not the cumulative set, copied
        /// out of the group's shared buffer.
        /// </summary>
        public TempList<int> CaptainActiveSkillsForGrade(int heroId, int grade)
        {
            var skillIds = TempList<int>.Alloc();
            if (prestoreInfos.ContainsKey(heroId))
            {
                var skillGroup = prestoreInfos[heroId];
                if (skillGroup != null)
                {
                    var sks = skillGroup.GetSkills(grade);
                    for (int i = 0, length = sks.Count; i < length; i++)
                    {
                        skillIds.Add(sks[i]);
                    }
                }
            }

            return skillIds;
        }
        
        
        /// <summary>
        /// Returns the relation ids unlocked at exactly this grade, copied out of the group's
        /// shared buffer.
        /// </summary>
        public TempList<int> CaptainActiveRelationsForGrade(int captainId, int grade)
        {
            var relationIds = TempList<int>.Alloc();
            if (prestoreInfos.ContainsKey(captainId))
            {
                var skillGroup = prestoreInfos[captainId];
                if (skillGroup != null)
                {
                    var sks = skillGroup.GetRelations(grade);
                    for (int i = 0, length = sks.Count; i < length; i++)
                    {
                        relationIds.Add(sks[i]);
                    }
                }
            }

            return relationIds;
        }
        
        
        // 预处理巨星书籍数据
        private List<int> hugeGradeList = new List<int>();
        /// <summary>
        /// Number of ConfCaptainTitle entries; GetHugeGradeName uses it to size the last huge-grade
        /// band.
        /// </summary>
        private int gradeTitleMax = 0;
        /// <summary>
        /// Filled in OnConfigLoadOrReload; IsHeroIdCaptainable reads it.
        /// </summary>
        private List<int> allConfigCaptainIds = new List<int>();
        public int CaptainIdForCaptainInfo = 0;
        /// <summary>
        /// The argument is a grade index, which is the title id minus one.
        /// </summary>
        public bool IsCaptainGradeHuge(int grade)
        {
            return hugeGradeList.Contains(grade);
        }

        /// <summary>
        /// Returns a copy so callers cannot change the internal list.
        /// </summary>
        public TempList<int> GetCaptainHugeGradeList()
        {
            var gradeList = TempList<int>.Alloc();
            for (int i = 0, length = hugeGradeList.Count; i < length; i++)
            {
                gradeList.Add(hugeGradeList[i]);
            }

            return gradeList;
        }

        /// <summary>
        /// Walks down from anyGrade to the nearest huge grade i. nowStar is anyGrade + 1 - i, and
        /// maxStar is the gap to the next huge grade, or gradeTitleMax - i + 1 for the last one.
        /// Example: list [0, 3, 7] and anyGrade 5 give i 3, nowStar 3, maxStar 4.
        /// </summary>
        public string GetHugeGradeName(int anyGrade, out FFVector3 hugeColor, out int maxStar,
            out int nowStar)
        {
            // These defaults are returned together with an empty name when no huge grade lies at
            // or below anyGrade.
            maxStar = 1;
            nowStar = 1;
            hugeColor = new FFVector3(1, 1, 1);
            var hugeName = "";
            for (int i = anyGrade; i > -1; i--)
            {
                if (IsCaptainGradeHuge(i))
                {
                    // Grade 下标区间
                    nowStar = anyGrade + 1 - i;
                    var index = hugeGradeList.IndexOf(i);
                    if (index < hugeGradeList.Count - 1)
                    {
                        maxStar = hugeGradeList[index + 1] - i;
                    }
                    else
                    {
                        maxStar = gradeTitleMax - i + 1;
                    }

                    // 转职id就是grade
                    var confCaptainTitle = Config.Get<ConfCaptainTitle>(i + 1, true);
                    if (confCaptainTitle != null)
                    {
                        hugeColor = confCaptainTitle.huge_sprite_color;
                        hugeName = Locale.L(confCaptainTitle.huge_grade_name);
                    }

                    break;
                }
            }

            return hugeName;
        }

        /// <summary>
        /// Copies the augite hero ids linked to this captain; empty when it has none.
        /// </summary>
        public TempList<int> GetCaptainAugiteList(int captainId)
        {
            var augiteIds = TempList<int>.Alloc();
            if (IsCaptainHasAugites(captainId))
            {
                for (int i = 0, length = captainHasAugitesById[captainId].Count; i < length; i++)
                {
                    augiteIds.Add(captainHasAugitesById[captainId][i]);
                }
            }

            return augiteIds;
        }

        /// <summary>
        /// Only dungeons used as evolve conditions are recorded, and each new record is sent to the
        /// server as the full set.
        /// </summary>
        public void OnTaskDungeonOver(int dungeonId)
        {
            if (captainEvolveDungeons.Contains(dungeonId))
            {
                data.AddDungeonRecord(dungeonId);
                CommitCaptainRecordSet();
            }
        }

        public bool IsDungeonCaptainConditionUsed(int dungeonId)
        {
            return captainEvolveDungeons.Contains(dungeonId);
        }

        /// <summary>
        /// -1 when the dungeon is not a captain evolve condition.
        /// </summary>
        public int DungeonConditionRelatedCaptainId(int dungeonId)
        {
            if (captainEvolveDungeonsRelatedIds.ContainsKey(dungeonId))
                return captainEvolveDungeonsRelatedIds[dungeonId];

            return -1;
        }

        /// <summary>
        /// Must run before anything else in this class: it wires the network and data references
        /// and subscribes to config and user events.
        /// </summary>
        public override void OnInit()
        {
            net = Bean<NetworkMan>.Instance;
            data = Singleton<DataRun>.Instance.captains;

            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
            var userMan = Bean<UserMan>.Instance;
            userMan.OnDebugCommandSuccess += RecvDebugCommandSuccess;
            userMan.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            userMan.OnUserLogout += RecvRoleLogout;
        }

        public void BroadCastChangeEvent()
        {
            if (OnCaptainChange != null)
                OnCaptainChange();
        }

        public void BroadCastLevelUpRefreshFightPowerEvent()
        {
            if (OnCaptainLevelUpRefreshFightPower != null)
                OnCaptainLevelUpRefreshFightPower();
        }

        public void BroadCastPrestigeUpgradeEvent(int level)
        {
            if (OnPrestigeLevelUpgrade != null)
                OnPrestigeLevelUpgrade(level);
        }

        /// <summary>
        /// Calls HeroMan.CheckAugiteHero with the config id before looking it up in the captain
        /// data.
        /// </summary>
        public DataCaptain GetDataCaptain(int captainCfgId)
        {
            HeroMan.CheckAugiteHero(captainCfgId, false);
            return data.GetDataCaptain(captainCfgId);
        }

        /// <summary>
        /// Looks up by server uuid, the key used by all network results.
        /// </summary>
        public DataCaptain GetDataCaptain(long captainUuid)
        {
            return data.GetDataCaptain(captainUuid);
        }

        public bool IsCaptainDungeonPassed(int dungeonId)
        {
            return data.IsCaptainDungeonPassed(dungeonId);
        }

        /// <summary>
        /// Both overloads hand the captain to the shared data's UpdateCaptainContent, one with a
        /// DataCaptain and one with a GCaptain.
        /// </summary>
        public void ClientRefreshCaptainInfo(DataCaptain captain)
        {
            data.UpdateCaptainContent(captain);
        }

        public void OnCaptainInfoChange(GCaptain captain)
        {
            data.UpdateCaptainContent(captain);
        }

        /// <summary>
        /// Filters all captains by element and sorts them with CaptainTool's ordering.
        /// </summary>
        public TempList<DataCaptain> GetHeroElementRelatedCaptains(int heroElement)
        {
            var result = TempList<DataCaptain>.Alloc();
            foreach (var o in data.AllCaptainsList)
            {
                if (o.HeroElement == heroElement) result.Add(o);
            }

            result.Sort(CaptainTool.SortForHeroElementRelatedCaptainList);
            return result;
        }

        /// <summary>
        /// Lists every captain item conf for the element, sorted by exp from low to high by
        /// default, or from high to low when expLowToHigh is false.
        /// </summary>
        public TempList<ConfItemCaptain> GetHeroElementRelatedCaptainItemConfs(int heroElement,
            bool expLowToHigh = true)
        {
            var result = TempList<ConfItemCaptain>.Alloc();
            foreach (var o in Config.ReadFullDict<ConfItemCaptain>().Values)
            {
                if (heroElement != o.hero_element) continue;
                result.Add(o);
            }

            if (expLowToHigh)
                result.Sort(CaptainTool.SortCaptainItemConfByExpLowToHigh);
            else
                result.Sort(CaptainTool.SortCaptainItemConfByExpHighToLow);

            return result;
        }

        /// <summary>
        /// Hero indicators take priority and return their count; otherwise 1 if any of the four
        /// elements can raise prestige level, else 0.
        /// </summary>
        public int NumOfNewIndicator()
        {
            var num = data.AllNumOfHeroNewIndicator();
            if (num > 0) return num;

            if (CanElementLevelUp(HeroElement.HERO_ELEMENT_ICE) || CanElementLevelUp(HeroElement.HERO_ELEMENT_DEMON) ||
                CanElementLevelUp(HeroElement.HERO_ELEMENT_FIRE) ||
                CanElementLevelUp(HeroElement.HERO_ELEMENT_NATURE))
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// True only for an obtained captain that meets the upgrade conditions but lacks the cost.
        /// </summary>
        public bool HasCaptainWillUpgradeButLackOfFragment(int heroCfgId)
        {
            // 找突破条件——碎片消耗项 有碎片 没碎片
            var cap = GetDataCaptain(heroCfgId);
            if (cap != null && cap.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
            {
                if (CaptainTool.CaptainCanUpgrade(cap))
                {
                    if (!CaptainTool.CaptainUpgradeCostEnough(cap))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same rule as NumOfNewIndicator for one element; includeNotTroop is passed on to the data
        /// count.
        /// </summary>
        public int NumOfHeroElementNewIndicator(HeroElement elementType, bool includeNotTroop = true)
        {
            var num = data.NumOfHeroElementNewIndicator(elementType, includeNotTroop);
            if (num > 0)
            {
                return num;
            }

            if (CanElementLevelUp(elementType)) return 1;


            return 0;
        }

        /// <summary>
        /// Example: prestige level 2 with a reachable maximum of 4 returns true; at level 4 it
        /// returns false.
        /// </summary>
        public bool CanElementLevelUp(HeroElement elementType)
        {
            var elementPrestigeLevel = Bean<RoleMan>.Instance.GetPrestigeLevel(elementType);
            var elementPrestige = Bean<RoleMan>.Instance.GetPrestige(elementType);
            var maxLevel = CaptainTool.GetElementPrestigeRelatedMaxLevel(elementType, elementPrestige);
            return elementPrestigeLevel < maxLevel;
        }

        /// <summary>
        /// Counts only obtained captains of the given element.
        /// </summary>
        public int GetActiveCaptainCount(int heroElement)
        {
            int num = 0;
            foreach (var o in data.AllCaptainsList)
            {
                if (o.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED && heroElement == o.HeroElement) num++;
            }

            return num;
        }

        /// <summary>
        /// Returns the element of the first obtained captain in list order, or 0 when none is
        /// obtained.
        /// </summary>
        public int GetFirstActiveCaptainElement()
        {
            int element = 0;
            foreach (var o in data.AllCaptainsList)
            {
                if (o.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
                {
                    element = o.HeroElement;
                    break;
                }
            }

            return element;
        }

        /// <summary>
        /// Takes the end of the current prestige grade band and collects the element's prestige
        /// attr packs from level 0 through that end. Counts are stored by attrset id in the
        /// dictionary that GetTempAttrSetPacksForUngradeShow reads.
        /// </summary>
        public void RecomputeTempAttrSetPacksForUngradeShow(HeroElement element)
        {
            int start, end;
            CaptainTool.GetElementPrestigeGradeLevelMinMax(
                Bean<RoleMan>.Instance.GetPrestigeLevel(element), out start, out end);
            tempAttrSetPackListForUpgradeShow.Clear();
            tempAttrSetPackListForUpgradeShow = CaptainTool.HeroElementPrestigeAttrs(element, 0, end);
            for (int i = 0, count = tempAttrSetPackListForUpgradeShow.Count; i < count; i++)
            {
                if (tempAttrSetPackDicForUpgradeShow.ContainsKey(tempAttrSetPackListForUpgradeShow[i].attrset_id))
                    tempAttrSetPackDicForUpgradeShow[tempAttrSetPackListForUpgradeShow[i].attrset_id].attrset_count =
                        tempAttrSetPackListForUpgradeShow[i].attrset_count;
                else
                    tempAttrSetPackDicForUpgradeShow.Add(tempAttrSetPackListForUpgradeShow[i].attrset_id,
                        new ConfCommonAttrSetPack
                        {
                            attrset_id = tempAttrSetPackListForUpgradeShow[i].attrset_id,
                            attrset_count = tempAttrSetPackListForUpgradeShow[i].attrset_count
                        });
            }
        }

        /// <summary>
        /// Returns a new pack copied from the dictionary entry, or null when the id has not been
        /// computed.
        /// </summary>
        public ConfCommonAttrSetPack GetTempAttrSetPacksForUngradeShow(int attrId)
        {
            if (tempAttrSetPackDicForUpgradeShow.ContainsKey(attrId))
            {
                var pack = new ConfCommonAttrSetPack();
                pack.attrset_id = attrId;
                pack.attrset_count = tempAttrSetPackDicForUpgradeShow[attrId].attrset_count;
                return pack;
            }

            return null;
        }
        private Dictionary<int, ConfCommonAttrSetPack> tempAttrSetPackDicForUpgradeShow =
            new Dictionary<int, ConfCommonAttrSetPack>();

        private List<ConfCommonAttrSetPack> tempAttrSetPackListForUpgradeShow = new List<ConfCommonAttrSetPack>();

        /// <summary>
        /// Holds one hero's skills and relations grouped by the grade that unlocks them, plus
        /// skills whose captain effect needs a grade.
        /// </summary>
        public class CaptainGradeSkillGroup
        {
            /// <summary>
            /// Skill ids keyed by unlockGrade; a skill listed twice in config is stored twice.
            /// </summary>
            public Dictionary<int, List<int>> Skills = new Dictionary<int, List<int>>();
            /// <summary>
            /// Relation conf ids keyed by the captain grade their condition requires.
            /// </summary>
            public Dictionary<int, List<int>> HeroRelations = new Dictionary<int, List<int>>();

            /// <summary>
            /// Maps a skill id to the captain grade at which its captain effect unlocks.
            /// </summary>
            public Dictionary<int, int> StrengthenedHeroSkillAndGrade = new Dictionary<int, int>();

            /// <summary>
            /// Keeps insertion order so GetGradeStrengthSkill returns the first matching skill
            /// consistently.
            /// </summary>
            public List<int> StrengthenedHeroSkills = new List<int>();

            /// <summary>
            /// Shared return buffer: each GetSkills or GetRelations call clears it, so a returned
            /// list stays valid only until the next call on the same group.
            /// </summary>
            private List<int> TempListForReturn = new List<int>();

            public void AddSkills(ConfHero.CaptainSkill[] captainSkills)
            {
                if (captainSkills != null && captainSkills.Length > 0)
                {
                    for (int i = 0, length = captainSkills.Length; i < length; i++)
                    {
                        ConfHero.CaptainSkill skill = captainSkills[i];
                        if (skill != null)
                        {
                            if (!Skills.ContainsKey(skill.unlockGrade))
                                Skills.Add(skill.unlockGrade, new List<int>());
                            Skills[skill.unlockGrade].Add(skill.id);
                        }
                    }
                }
            }

            public void AddHeroRelation(int relationConfId, int grade)
            {
                if (!HeroRelations.ContainsKey(grade)) HeroRelations.Add(grade, new List<int>());
                HeroRelations[grade].Add(relationConfId);
            }

            public List<int> GetSkills(int grade)
            {
                TempListForReturn.Clear();
                if (Skills.ContainsKey(grade))
                {
                    foreach (var id in Skills[grade])
                    {
                        TempListForReturn.Add(id);
                    }
                }

                return TempListForReturn;
            }

            public List<int> GetRelations(int grade)
            {
                TempListForReturn.Clear();
                if (HeroRelations.ContainsKey(grade))
                {
                    foreach (var id in HeroRelations[grade])
                    {
                        TempListForReturn.Add(id);
                    }
                }

                return TempListForReturn;
            }

            /// <summary>
            /// Returns the first strengthened skill, in insertion order, whose unlock grade equals
            /// grade, or -1 if none does.
            /// </summary>
            public int GetGradeStrengthSkill(int grade)
            {
                foreach (var skillId in StrengthenedHeroSkills)
                {
                    if (StrengthenedHeroSkillAndGrade[skillId] == grade)
                        return skillId;
                }
                return -1;
            }

            /// <summary>
            /// Registers the slot's skill only when its captain effect needs a grade above zero; a
            /// skill already registered keeps its first grade.
            /// </summary>
            public void CheckStrengthenedSkill(ConfHero.SkillSlot skillSlot)
            {
                if (skillSlot != null)
                {
                    var skill = Config.Get<ConfSkill>(skillSlot.id, false);
                    if (skill != null && skill.captainEffectUnlockCondtion != null)
                    {
                        if (skill.captainEffectUnlockCondtion.captain_grade > 0)
                        {
                            if (!StrengthenedHeroSkills.Contains(skillSlot.id))
                            {
                                StrengthenedHeroSkills.Add(skillSlot.id);
                                StrengthenedHeroSkillAndGrade.Add(skillSlot.id, skill.captainEffectUnlockCondtion.captain_grade);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Array form of CheckStrengthenedSkill with the same rules; null arrays and null slots
            /// are skipped.
            /// </summary>
            public void CheckStrengthenedSkills(ConfHero.SkillSlot[] skillSlots)
            {
                if (skillSlots != null)
                {
                    for (int i = 0, length = skillSlots.Length; i < length; i++)
                    {
                        var skillSlot = skillSlots[i];
                        if (skillSlot != null)
                        {
                            var skill = Config.Get<ConfSkill>(skillSlot.id, false);
                            if (skill != null && skill.captainEffectUnlockCondtion != null)
                            {
                                if (skill.captainEffectUnlockCondtion.captain_grade > 0)
                                {
                                    if (!StrengthenedHeroSkills.Contains(skillSlot.id))
                                    {
                                        StrengthenedHeroSkills.Add(skillSlot.id);
                                        StrengthenedHeroSkillAndGrade.Add(skillSlot.id, skill.captainEffectUnlockCondtion.captain_grade);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
