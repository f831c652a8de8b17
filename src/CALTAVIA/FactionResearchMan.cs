/*
 * Keeps the client's faction research techs in step with server results and works out which techs
 * are unlocked and whether the research facility should show a pending-upgrade mark. Role login
 * and debug results load the shared run data, and InitTechUnlockState then computes every unlock
 * flag from scratch. Later changes go through RefreshTechUnlockState instead: an accepted upgrade,
 * a research facility level-up, or simply reading Data. That refresh re-evaluates only techs that
 * are still locked and reports the IDs that became unlocked. Both paths end in
 * CheckCanUpgradeTips, which writes the facility's unhandled-event count, and the remaining
 * methods build display text from tech and level configuration.
 */
using System.Collections.Generic;
using System.Text;
using LANRAREL;
using LANRAREL.Realm;
using UnityEngine;


namespace CALTAVIA
{
    /// <summary>
    /// data stays null until OnInit assigns it, so every member that reads or writes tech data
    /// needs OnInit to have run first.
    /// </summary>
    public class FactionResearchMan : Bean<FactionResearchMan>
    {
        private const string LocaleDailyTitle = "ui.faction.research.title.daily.award";
        private const string LocaleLimitResearchLevel = "ui.faction.research.text.tech.unlock.limit.research.level";
        private const string LocaleLimitResearchLevelEnough = "ui.faction.research.text.tech.unlock.limit.research.level.enough";
        private const string LocaleLimitPreTech = "ui.faction.research.title.tech.unlock.limit.pretech";
        private const string LocaleLimitPreTechEnough = "ui.faction.research.title.tech.unlock.limit.pretech.enough";
        private const string LocaleTextConditionOr = "ui.faction.research.text.condition.or";

        /// <summary>
        /// Shared research run object taken from DataRun; the tech entries inside it are read and
        /// changed in place by this class.
        /// </summary>
        DataFactionResearchRun data;

        /// <summary>
        /// Raised with (tech ID, new level) only after UpdateTechData's run-data update reports a
        /// real change.
        /// </summary>
        public FFAction<int, int> OnTechUpgrade;
        /// <summary>
        /// Raised at the end of each RefreshTechUnlockState call with the IDs that went from locked
        /// to unlocked in that pass; the list can be empty.
        /// </summary>
        public FFAction<List<int>> OnTechDataChanged;

        /// <summary>
        /// Only sends the request; nothing local changes until RecvTechUpgrade handles the reply.
        /// </summary>
        public void CommitTechUpgrade(int techID)
        {
            NetCommitTaskTools.CommitTask<TaskFactionTechUpgrade>(new TaskFactionTechUpgrade(techID), RecvTechUpgrade);
        }

        public void RecvTechUpgrade(NetworkTask t)
        {
            TaskFactionTechUpgrade.Result result = NetCommitTaskTools.Recv<TaskFactionTechUpgrade, TaskFactionTechUpgrade.Result>(t);
            // On a null result neither the cost nor the new tech level is applied.
            if (result == null)
                return;

            // Items are synced before UpdateTechData, so OnTechUpgrade listeners fired from there
            // already see the updated item counts.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.costOrBonusResult);
            UpdateTechData(result.factionTech.id, result.factionTech.level);
        }

        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.factionResearch;

            // Basic login only loads the data, full login only recomputes unlock flags, debug
            // commands do both, and logout clears the data.
            Bean<UserMan>.Instance.OnDebugCommandSuccess += RecvDebugCommandSuccess;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += RecvRoleLogin;
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;

            // Fetched faction data updates the tech point count; joining a faction hooks research
            // level-ups and rebuilds unlock flags.
            Bean<LocalUserFactionMan>.Instance.FetchedRoleData += OnFetchedRoleData;
            Bean<LocalUserFactionMan>.Instance.GainedMembership += OnGainedMembership;
        }

        void RecvRoleBasicLoginSuccess(NetRoleData income)
        {
            data.Set(income.factionResearch);
        }

        void RecvDebugCommandSuccess(NetRoleData income)
        {
            data.Set(income.factionResearch);
            // The reloaded data is followed straight away by a full rebuild of unlock flags, not
            // an incremental refresh.
            InitTechUnlockState();
        }

        void RecvRoleLogin(NetRoleData income)
        {
            // Nothing is loaded here; unlock flags are recomputed from whatever the run data
            // currently holds.
            InitTechUnlockState();
        }

        void RecvRoleLogout()
        {
            data.Clear();
        }

        void OnFetchedRoleData(object sender, FactionRoleEventArgs e)
        {
            if (e == null)
                return;

            // 帮会科技点
            Bean<RoleMan>.Instance.FactionTechPoint = e.Tech.TechPoint;
        }

        void OnGainedMembership()
        {
            // Subscribes to the research facility of the faction that is current at join time, so
            // its later level-ups trigger a refresh.
            Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Research.FacilityLevelUp += OnResearchLevelUp;
            InitTechUnlockState();
        }

        void OnResearchLevelUp(object sender, FacilityLevelUpEventArgs e)
        {
            RefreshTechUnlockState();
        }

        public DataFactionResearchRun Data
        {
            get
            {
                // Reading this property has a side effect: locked techs are re-evaluated and
                // OnTechDataChanged is raised on every read.
                RefreshTechUnlockState();
                return data;
            }
        }

        /// <summary>
        /// Falls back to 0 without a faction, so in the unlock checks any tech whose
        /// unlock_research_level is above 0 stays locked (for example, required 1 &gt; 0).
        /// </summary>
        public int ResearchCurrentLevel
        {
            get
            {
                if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
                {
                    return 0;
                }
                else
                {
                    return Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Research.Level;
                }
            }
        }

        /// <summary>
        /// Same 0 fallback as ResearchCurrentLevel when the user has no faction.
        /// </summary>
        public int ResearchMaxLevel
        {
            get
            {
                if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
                {
                    return 0;
                }
                else
                {
                    return Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Research.MaxLevel;
                }
            }
        }

        public bool CheckUnlockConditionPreTech(DataFactionTech techData)
        {
            return data.CheckUnlockConditionPreTech(techData);
        }

        public void UpdateTechData(int id, int level)
        {
            bool changed = data.UpdateTechData(id, level);
            // When the run data reports no change, the attribute message, the unlock refresh and
            // OnTechUpgrade are all skipped.
            if (!changed)
                return;
            Bean<FightPowerMan>.Instance.PostAttributeMessage(FactionResearchAttributeMessage.New());
            RefreshTechUnlockState();
            if (OnTechUpgrade != null)
            {
                OnTechUpgrade(id, level);
            }
        }

        /// <summary>
        /// Recomputes isUnlock for every tech, including ones already unlocked, so it can also set
        /// a tech back to locked; RefreshTechUnlockState never does that.
        /// </summary>
        public void InitTechUnlockState()
        {
            int researchCurrentLevel = ResearchCurrentLevel;
            foreach (var techData in data.FactionTeches.Values)
            {
                if (techData == null)
                    continue;
                // The rules apply in this order. Any tech above level 0 is unlocked. Otherwise the
                // facility research level is checked first, and pre-tech conditions decide only
                // when that level is met. Example: research level 3 and a tech needing level 5
                // gives locked without looking at pre-techs.
                if (techData.techLevel > 0)
                {
                    techData.isUnlock = true;
                }
                else if (techData.TechConf.unlock_research_level > researchCurrentLevel)
                {
                    techData.isUnlock = false;
                }
                else
                {
                    techData.isUnlock = data.CheckUnlockConditionPreTech(techData);
                }
            }
            CheckCanUpgradeTips();
        }

        /// <summary>
        /// Uses the same rules as InitTechUnlockState but skips techs that are already unlocked, so
        /// an unlocked tech stays unlocked; only IDs that flip to unlocked are collected.
        /// </summary>
        public void RefreshTechUnlockState(bool needShowLevelUpEffect = false)
        {
            List<int> unlockedTechIds = new List<int>();
            int researchCurrentLevel = ResearchCurrentLevel;
            foreach (var techData in data.FactionTeches.Values)
            {
                if (techData == null || techData.isUnlock)
                    continue;

                if (techData.techLevel > 0)
                {
                    techData.isUnlock = true;
                }
                else if (techData.TechConf.unlock_research_level > researchCurrentLevel)
                {
                    techData.isUnlock = false;
                }
                else
                {
                    techData.isUnlock = data.CheckUnlockConditionPreTech(techData);
                }
                if (techData.isUnlock)
                {
                    unlockedTechIds.Add(techData.techID);
                }
            }
            CheckCanUpgradeTips();
            if(OnTechDataChanged != null)
            {
                OnTechDataChanged(unlockedTechIds);
            }
        }

        /// <summary>
        /// Adds the attribute pack of each tech that returns one; the list comes from
        /// TempList.Alloc and is handed to the caller.
        /// </summary>
        public TempList<ConfCommonAttrSetPack> GetFactionResearchAttrPacks()
        {
            var r = TempList<ConfCommonAttrSetPack>.Alloc();

            foreach (var item in data.FactionTeches.Values)
            {
                ConfCommonAttrSetPack pack = item.GetCommonAttrSetPack();
                if (pack != null)
                {
                    r.Add(pack);
                }
            }
            return r;
        }

        public DataFactionTech GetTechDataByID(int id)
        {
            // Returns null for an ID that has no entry instead of throwing.
            if (data.FactionTeches.ContainsKey(id))
            {
                return data.FactionTeches[id];
            }
            return null;
        }

        /// <summary>
        /// Writes nothing when the user has no faction.
        /// </summary>
        void CheckCanUpgradeTips()
        {
            if(Bean<LocalUserFactionMan>.Instance.MyFaction != null)
            {
                int canUpgradeCount = 0;
                int canNotUplowGradeCount = 0;
                // Walks the unlocked techs that have a next level and stops at the first one whose
                // cost and condition check fails. The mark becomes 1 only when all of them pass,
                // and 0 otherwise, including when none can be upgraded. Example: three upgradable
                // techs where the second fails counts 2 versus 1, which gives 0.
                foreach (DataFactionTech techData in data.FactionTeches.Values)
                {
                    if (techData == null || !techData.isUnlock)
                        continue;
                    ConfFactionResearchTechLevel conf = techData.NextLevelConf;
                    // The pre-increment counts each tech that has a next-level config; the
                    // comparison after it is then true, so the check below runs for each such
                    // tech.
                    if (conf != null&&++canUpgradeCount>0)
                    {
                        if(Singleton<VirtualUIMan>.Instance.CheckCostAndCondition(conf.tech_cost, false, 1))
                        {
                            canNotUplowGradeCount++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                bool canUpGrade = false;
                if (canUpgradeCount != 0 && canUpgradeCount == canNotUplowGradeCount)
                {
                    canUpGrade = true;
                }

                if(canUpGrade)
                {
                    (Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Research as DataFactionFacilityResearch).SetUnHandledEvents(1);
                }
                else
                {
                    (Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Research as DataFactionFacilityResearch).SetUnHandledEvents(0);
                }
            }
        }

        /// <summary>
        /// Both values start at "0". A null currentLevelConf leaves factorFrom as "0", and a null
        /// nextLevelConf leaves factorTo as "0". When both configs exist, the next level's name is
        /// the one kept. Bonus techs get the daily award title put in front of the currency name.
        /// </summary>
        public TechFactorInfo GetTechFactorInfo(ConfFactionResearchTech techConf, ConfFactionResearchTechLevel currentLevelConf, ConfFactionResearchTechLevel nextLevelConf)
        {
            TechFactorInfo info = new TechFactorInfo();
            info.factorName = "";
            info.factorFrom = "0";
            info.factorTo = "0";

            if (techConf.tech_factor_type == FactionTechFactorType.Bonus)
            {
                if (currentLevelConf != null)
                {
                    info.factorName = Bean<CurrencyMan>.Instance.GetCurrencyName(currentLevelConf.tech_factor_bonus.bonus_type);
                    info.factorFrom = currentLevelConf.tech_factor_bonus.bonus_count.ToString();
                }

                if (nextLevelConf != null)
                {
                    info.factorName = Bean<CurrencyMan>.Instance.GetCurrencyName(nextLevelConf.tech_factor_bonus.bonus_type);
                    info.factorTo = nextLevelConf.tech_factor_bonus.bonus_count.ToString();
                }

                info.factorName = Locale.L(LocaleDailyTitle) + info.factorName;
            }
            else
            {
                if (currentLevelConf != null)
                {
                    info.factorName = currentLevelConf.tech_factor_attrset_pack.AttrSetName;
                    info.factorFrom = currentLevelConf.tech_factor_attrset_pack.AttrSetValue;
                }

                if (nextLevelConf != null)
                {
                    info.factorName = nextLevelConf.tech_factor_attrset_pack.AttrSetName;
                    info.factorTo = nextLevelConf.tech_factor_attrset_pack.AttrSetValue;
                }

                // When only the target value carries a percent sign, one is added to the start
                // value too, so "0" to "5%" is shown as "0%" to "5%".
                if (info.factorTo.EndsWith("%") && !info.factorFrom.EndsWith("%"))
                {
                    info.factorFrom += "%";
                }
            }
            return info;
        }

        /// <summary>
        /// Builds the research level line, and when the tech lists pre-techs, adds a newline and
        /// the pre-tech line in its met or unmet wording. The pooled StringBuilder is emptied first
        /// because a reused instance can still hold text, and it is returned to the pool after
        /// ToString.
        /// </summary>
        public string GetTechUnlockStr(DataFactionTech techData, ConfFactionResearchTech techConf)
        {
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            int researchCurrentLevel = ResearchCurrentLevel;
            if (techConf.unlock_research_level > researchCurrentLevel)
            {
                sb.Append(Locale.L(LocaleLimitResearchLevel, techConf.unlock_research_level, researchCurrentLevel, techConf.unlock_research_level));
            }
            else
            {
                sb.Append(Locale.L(LocaleLimitResearchLevelEnough, techConf.unlock_research_level));
            }

            if (techConf.unlock_pre_techs != null)
            {
                sb.Append("\n");
                if (!CheckUnlockConditionPreTech(techData))
                {
                    sb.Append(Locale.L(LocaleLimitPreTech, GetPreTechNames(techData), techData.PreTechLevel));
                }
                else
                {
                    sb.Append(Locale.L(LocaleLimitPreTechEnough, GetPreTechNames(techData), techData.PreTechLevel));
                }
            }
            string result = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);
            return result;
        }

        /// <summary>
        /// The localized "or" text is passed to the run data's name builder together with the tech.
        /// </summary>
        public string GetPreTechNames(DataFactionTech techData)
        {
            return data.GetPreTechNameString(techData, Locale.L(LocaleTextConditionOr));
        }
    }
}
