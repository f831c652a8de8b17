/*
 * Provides a debug console page for adding heroes, eidolons and fashions and for showing a
 * dialogue. It also holds public static helpers that change hero level, grade, skills, troop
 * layout, potential slots and eidolons. The drawing methods keep entered numbers in instance
 * fields between frames and hand them to the static helpers when a button is pressed. Most helpers
 * that add items or experience queue requests on a TaskDebugCommand and send them with one
 * NetworkMan SyncCommit, while the others call HeroMan, EidolonMan, FurnaceMan or a Lua function
 * directly. Positions given by callers are 1-based and are turned into 0-based troop or skill
 * indices here.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ConsolePageHero : CALTAVIA.Unity.ConsolePage
    {
        private int heroId;
        private int heroGrade;
        private int heroIdFrom;
        private int heroIdTo;
        private int heroGradeFromTo;
        private int eidolonId;
        private int dialogueId;
        private int fashionId;
        private int strengthenLevel;
        /// <summary>
        /// Starts at 1 so the range form adds one copy per hero unless changed; AddHeroRange sends
        /// nothing for a count below 1.
        /// </summary>
        private int count = 1;

        public ConsolePageHero()
            : base("hero")
        {
        }

        public override void OnGUI()
        {
            GUILayout.BeginVertical("box");
            this.DrawAddAllHeroes();
            this.DrawAddHero();
            this.DrawAddHeroFromTo();
            this.DrawAddEidolon();
            this.DrawShowDialogue();
            this.DrawAddHeroFashion();
            GUILayout.EndVertical();
        }
        private void DrawAddAllHeroes()
        {
            using (new GUILayout.HorizontalScope())
            {
                Button("Quick Add", delegate()
                {
                    this.AddPartenerAllHeroes();
                });
                Button("Show Potential", delegate()
                {
                    CALTAVIA.Unity.UIMan instance = Bean<CALTAVIA.Unity.UIMan>.Instance;
                    CALTAVIA.Unity.CmdBase navigateCmd= new CALTAVIA.Unity.CmdUniversal(CmdID.CmdHeroPotentialGroup);
                    CALTAVIA.Unity.UINodeEventListener afterShow = null;
                    bool needRecord = false;
                    bool canRefresh = false;
                    // Opens the hero potential view through the UI manager with no after-show
                    // callback, without recording it and without refresh.
                    instance.NavigateShow(navigateCmd, afterShow, needRecord, default(Vector3), canRefresh);
                });
            }
        }
        private void DrawAddHero()
        {
            using (new GUILayout.HorizontalScope())
            {
                heroId = IntField("Hero Id", heroId);
                heroGrade = IntField("Grade", heroGrade);
                Button("Add", delegate()
                {
                    this.AddPartenerHero();
                });
            }
        }
        private void DrawAddHeroFromTo()
        {
            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    heroIdFrom = IntField("Hero Id From", heroIdFrom);
                    heroIdTo = IntField("Id To", heroIdTo);
                }
                using (new GUILayout.HorizontalScope())
                {
                    heroGradeFromTo = IntField("Grade", heroGradeFromTo);
                    count = IntField("Count", count);
                }
                Button("Add", delegate()
                {
                    this.AddPartenerHeroFromTo();
                });
            }
        }
        private void DrawAddEidolon()
        {
            using (new GUILayout.HorizontalScope())
            {
                eidolonId = IntField("EidolonId", eidolonId);
                Button("Add", delegate()
                {
                    this.AddEidolon();
                });
            }
        }
        private void DrawShowDialogue()
        {
            using (new GUILayout.HorizontalScope())
            {
                dialogueId = IntField("Dialog Id", dialogueId);
                Button("Show", delegate()
                {
                    this.ShowDialogue();
                });
            }
        }
        private void AddPartenerAllHeroes()
        {
            // Every id from 10 through 200 that exists in the hero config is added once, at grade
            // 99 or at the hero's highest grade if that is lower.
            ConsolePageHero.AddHeroRange(10, 200, 99, 1);
        }
        private void DrawAddHeroFashion()
        {
            using (new GUILayout.HorizontalScope())
            {
                fashionId = IntField("fashion id", fashionId);
                strengthenLevel = IntField("strengthen lv", strengthenLevel);
                Button("Add", delegate()
                {
                    this.AddHeroFashion();
                });
            }
        }
        private void AddPartenerHero()
        {
            // A single-id range: from and to are both heroId, and one copy is added.
            ConsolePageHero.AddHeroRange(heroId, heroId, heroGrade, 1);
        }
        private void AddPartenerHeroFromTo()
        {
            ConsolePageHero.AddHeroRange(heroIdFrom, heroIdTo, heroGradeFromTo, count);
        }
        private void AddEidolon()
        {
            // A single-id range that adds the eidolon once.
            ConsolePageHero.AddEidolonRange(eidolonId, eidolonId, 1);
        }
        private void AddHeroFashion()
        {
            ConsolePageHero.AddHeroFashion(fashionId, strengthenLevel);
        }
        private void ShowDialogue()
        {
            this.ShowDialogue(dialogueId);
        }
        public static void AddHeroExp(int heropos, int value)
        {
            // heropos is 1-based; a value of 0 or one past hero_count_per_troop does nothing.
            int troopIndex = heropos - 1;
            if (0 <= troopIndex && troopIndex < Config.heroconst.hero_count_per_troop)
            {
                DataHero troopHero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
                if (troopHero != null)
                {
                    TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
                    // Troop slot 0 is treated as the role itself: heropos 1 adds role experience,
                    // while heropos 2 adds hero experience to the hero in slot 1 by uuid.
                    if (troopIndex > 0)
                    {
                        taskDebugCommand.QueueAddHeroExp(troopHero.uuid, value);
                    }
                    else
                    {
                        taskDebugCommand.QueueAddRoleExp(value);
                    }
                    Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
                }
            }
        }
        public static void SetAllHeroesLevel(int level)
        {
            TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
            // All non-main heroes are queued on one command, so the whole change goes out in a
            // single SyncCommit.
            Dictionary<long, DataHero>.Enumerator heroEnumerator = Bean<HeroMan>.Instance.GetHeroEnumerator();
            while (heroEnumerator.MoveNext())
            {
                DataHero value = heroEnumerator.Current.Value;
                if (value != null && !value.IsMainHero)
                {
                    ConsolePageHero.SetHeroLevel(value.uuid, level, taskDebugCommand);
                }
            }
            Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
        }
        public static void SetCurrentHeroLevel(int level)
        {
            ConsolePageHero.SetHeroLevel(Bean<HeroMan>.Instance.CurrentViewHeroUUID, level);
        }
        public static void SetHeroLevel(int heropos, int level)
        {
            DataHero troopHero = Bean<HeroMan>.Instance.GetTroopHero(heropos - 1);
            if (troopHero != null)
            {
                ConsolePageHero.SetHeroLevel(troopHero.uuid, level);
            }
        }
        private static void SetHeroLevel(long uuid, int level)
        {
            TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
            ConsolePageHero.SetHeroLevel(uuid, level, taskDebugCommand);
            Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
        }
        /// <summary>
        /// Queues the experience still missing to reach level; nothing is queued when
        /// CalcRequiredExp gives 0, for example when the hero is already at or above level.
        /// </summary>
        private static void SetHeroLevel(long uuid, int level, TaskDebugCommand debug)
        {
            int requiredExp = ConsolePageHero.CalcRequiredExp(uuid, level);
            if (requiredExp > 0)
            {
                DataHero heroFromUUID = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
                // This assumes the uuid resolves to a hero. CalcRequiredExp returns 0 for an
                // unknown uuid, so a positive requiredExp means the hero was found.
                if (heroFromUUID.IsMainHero)
                {
                    debug.QueueAddRoleExp(requiredExp);
                }
                else
                {
                    debug.QueueAddHeroExp(heroFromUUID.uuid, requiredExp);
                }
            }
        }
        public static void SetHeroGrade(int heropos, int grade)
        {
            DataHero troopHero = Bean<HeroMan>.Instance.GetTroopHero(heropos - 1);
            if (troopHero != null)
            {
                ConsolePageHero.SetHeroGrade(troopHero.uuid, grade);
            }
        }
        public static void SetCurrentHeroGrade(int grade)
        {
            ConsolePageHero.SetHeroGrade(Bean<HeroMan>.Instance.CurrentViewHeroUUID, grade);
        }
        /// <summary>
        /// Grades only go up: the target is clamped to 0..hero_grade_ids.Length - 1 and one evolve
        /// is committed per step, so going from grade 2 to 5 makes three evolve commits, and a
        /// target of 1 makes none.
        /// </summary>
        private static void SetHeroGrade(long uuid, int grade)
        {
            DataHero heroFromUUID = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            if (heroFromUUID != null)
            {
                int maxGrade = heroFromUUID.Conf.hero_grade_ids.Length - 1;
                grade = FFMathf.Clamp(grade, 0, maxGrade);
                int gradeSteps = grade - heroFromUUID.grade;
                int i = 1;
                while (i <= gradeSteps)
                {
                    Bean<HeroMan>.Instance.CommitHeroEvolve(heroFromUUID.uuid, heroFromUUID.grade + i);
                    i++;
                }
            }
        }
        public static void SetHeroSkillLevel(int heropos, int skillpos, int level)
        {
            DataHero troopHero = Bean<HeroMan>.Instance.GetTroopHero(heropos - 1);
            if (troopHero != null)
            {
                ConsolePageHero.SetHeroSkillLevel(troopHero.uuid, skillpos - 1, level);
            }
        }
        public static void SetCurrentSkillLevel(int skillpos, int level)
        {
            ConsolePageHero.SetHeroSkillLevel(Bean<HeroMan>.Instance.CurrentViewHeroUUID, skillpos - 1, level);
        }
        /// <summary>
        /// Unlike SetAllHeroesLevel, this walk does not skip the main hero.
        /// </summary>
        public static void SetAllHeroesSkillLevel(int skillpos, int level)
        {
            Dictionary<long, DataHero>.Enumerator heroEnumerator = Bean<HeroMan>.Instance.GetHeroEnumerator();
            while (heroEnumerator.MoveNext())
            {
                ConsolePageHero.SetHeroSkillLevel(heroEnumerator.Current.Value.uuid, skillpos - 1, level);
            }
        }
        /// <summary>
        /// skill_index is already 0-based; out-of-range indices, unknown uuids and null skill data
        /// are ignored.
        /// </summary>
        private static void SetHeroSkillLevel(long uuid, int skill_index, int level)
        {
            DataHero heroFromUUID = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            if (!(heroFromUUID == null))
            {
                List<HeroSkillData> allSkillData = heroFromUUID.AllSkillData;
                if (0 <= skill_index && skill_index < allSkillData.Count)
                {
                    HeroSkillData skill_data = allSkillData[skill_index];
                    if (skill_data != null)
                    {
                        // Clamped to 1..MaxLevel, so levelCount is zero or negative, and nothing
                        // is scheduled, when the skill is already at or above the target.
                        level = FFMathf.Clamp(level, 1, skill_data.MaxLevel);
                        int levelCount = level - skill_data.SkillLevel;
                        float interval = 0.03f;
                        float delay = 0f;
                        // Each upgrade runs as a delayed TimeMan action 0.03 s after the previous
                        // one, so going from level 1 to 4 schedules three actions at 0, 0.03 and
                        // 0.06 s.
                        for (int i = 0; i < levelCount; i++)
                        {
                            Bean<TimeMan>.Instance.AddWaitTimeAction(delay, delegate
                            {
                                // The upgrade condition is checked when the action runs, not when
                                // it is scheduled; a failing check shows the message and skips
                                // that step, while later scheduled steps still run.
                                string upgradeErrorInfo = skill_data.GetUpgradeErrorInfo();
                                if (string.IsNullOrEmpty(upgradeErrorInfo))
                                {
                                    Bean<HeroMan>.Instance.CommitSkillLevelUp(uuid, skill_index);
                                }
                                else
                                {
                                    UIUtils.ShowSystemErrorMessage(upgradeErrorInfo);
                                }
                            }, true);
                            delay += interval;
                        }
                    }
                }
            }
        }
        public static void SetBattleHero(int heropos, int id)
        {
            // Working copies of the current troop and assist lists; SwitchHero receives them and
            // they are committed only if it reports a switch.
            long[] troop = Bean<HeroMan>.Instance.GetTroopHeroUUIDs().ToArray();
            long[] assist = Bean<HeroMan>.Instance.GetAssistHeroUUIDs().ToArray();
            if (ConsolePageHero.SwitchHero(heropos, id, troop, assist))
            {
                Bean<HeroMan>.Instance.CommitTroops(troop, assist);
            }
        }
        public static void SetBattleHeroes(int id0, int id1, int id2, int id3, int id4)
        {
            int[] ids = new int[] { id0, id1, id2, id3, id4 };
            int slotCount = ids.Length;
            int start = 0;

            // start is the index of the first negative id, or 0 if no id is negative.
            for (int i = 0; i < slotCount; i++)
            {
                if (ids[i] < 0)
                {
                    start = i;
                    break;
                }
            }

            long[] troopHeroUUIDs = Bean<HeroMan>.Instance.GetTroopHeroUUIDs().ToArray();
            long[] assistHeroUUIDs = Bean<HeroMan>.Instance.GetAssistHeroUUIDs().ToArray();
            // All five switches share the same arrays, so later slots see the arrays as earlier
            // switches left them, and a single CommitTroops sends the result.
            bool changed = false;
            for (int j = 0; j < slotCount; j++)
            {
                // The loop wraps around. With start = 2 the slots are visited in the order 3, 4, 5,
                // 1, 2.
                int slot = (start + j) % slotCount;
                changed |= ConsolePageHero.SwitchHero(slot + 1, ids[slot], troopHeroUUIDs, assistHeroUUIDs);
            }
            if (changed)
            {
                Bean<HeroMan>.Instance.CommitTroops(troopHeroUUIDs, assistHeroUUIDs);
            }
        }
        public static void SetPotentialHero(int slotpos, int id)
        {
            ConsolePageHero.SwitchPotential(slotpos, id);
        }
        private static void SwitchPotential(int slotpos, int id)
        {
            // Slot positions are 1-based; 0 and below are ignored.
            if (!(slotpos <= 0))
            {
                // Candidates are heroes whose cfgId equals id, sorted with SortMan.SortInHeroList;
                // the first one is used.
                TempList<DataHero> heroes = Bean<HeroMan>.Instance.GetHeroes((DataHero x) => x.cfgId == id, new Comparison<DataHero>(Bean<SortMan>.Instance.SortInHeroList));
                // With no match, a negative id selects the main hero's uuid and an id of 0 leaves
                // uuid at 0; a positive id with no match only logs a warning.
                if (heroes.Count > 0 || id <= 0)
                {
                    long uuid = 0L;
                    if (heroes.Count > 0)
                    {
                        uuid = heroes[0].uuid;
                    }
                    else
                    {
                        if (id < 0)
                        {
                            uuid = Bean<HeroMan>.Instance.GetMainUUID();
                        }
                    }
                    // The choice is sent through the Lua function SendReplaceHero on
                    // CALTAVIA.HeroPotentialMan, with the slot and uuid as arguments.
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.HeroPotentialMan", "SendReplaceHero", new object[]
                    {
                        slotpos,
                        uuid
                    });
                }
                else
                {
                    LogMan.Warning("id = " + id + "，背包里没有这类英雄啦>_<");
                }
                // The temporary list is disposed on both branches.
                heroes.Dispose();
            }
        }
        private static bool SwitchHero(int heropos, int id, long[] troop, long[] assist)
        {
            // heropos must lie in 1..hero_count_per_troop; otherwise false is returned without
            // looking up any heroes.
            bool flag = heropos <= 0 || heropos > Config.heroconst.hero_count_per_troop;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool switched = false;
                TempList<DataHero> heroes = Bean<HeroMan>.Instance.GetHeroes((DataHero x) => x.cfgId == id, new Comparison<DataHero>(Bean<SortMan>.Instance.SortInHeroList));
                if (heroes.Count > 0 || id <= 0)
                {
                    long uuid = 0L;
                    int realPosFromUI = heropos - 1;
                    if (heroes.Count > 0)
                    {
                        uuid = heroes[0].uuid;
                    }
                    else
                    {
                        if (id < 0)
                        {
                            uuid = Bean<HeroMan>.Instance.GetMainUUID();
                        }
                    }
                    // Passes the 0-based slot, the chosen uuid and the caller's arrays to
                    // HeroUtils.GetSwitchedHeroTroop; its result becomes the return value.
                    switched = HeroUtils.GetSwitchedHeroTroop(realPosFromUI, uuid, troop, assist);
                }
                else
                {
                    LogMan.Warning("id = " + id + "，背包里没有这类英雄啦>_<");
                }
                heroes.Dispose();
                result = switched;
            }
            return result;
        }
        public static void SetBattleHeroIndices(int p0, int p1, int p2, int p3, int p4, int type)
        {
            List<int> list = new List<int>();
            list.Add(p0);
            list.Add(p1);
            list.Add(p2);
            list.Add(p3);
            list.Add(p4);
            // The five values are passed in order, and type is cast to BattlePositionType without
            // any range check.
            Bean<HeroMan>.Instance.CommitHeroWarTroopsSwitch((BattlePositionType)type, list);
        }
        /// <summary>
        /// Resolves through FurnaceMan every hero whose Quality is at most quality, except the main
        /// hero, troop and assist members, and heroes listed by HeroPotentialMan.
        /// </summary>
        public static void RemoveHeroes(int quality)
        {
            List<DataHero> sortedAll = Bean<HeroMan>.Instance.GetSortedAll();
            List<long> potentialHeroUUIDs = Bean<HeroPotentialMan>.Instance.GetPotentialHeroUUIDs(false);
            int count = sortedAll.Count;
            List<long> uuids = new List<long>(5);
            for (int i = 0; i < count; i++)
            {
                DataHero dataHero = sortedAll[i];
                if (!dataHero.IsMainHero && !Bean<HeroMan>.Instance.IsInTroopOrAssist(dataHero) && !potentialHeroUUIDs.Contains(dataHero.uuid) && dataHero.Quality <= quality)
                {
                    uuids.Add(dataHero.uuid);
                }
                // Requests go out in batches of five, so twelve matching heroes give batches of 5,
                // 5 and 2, with the last batch sent after the loop.
                if (uuids.Count >= 5)
                {
                    Bean<FurnaceMan>.Instance.CommitHeroResolve(uuids.ToArray());
                    uuids.Clear();
                }
            }
            if (uuids.Count > 0)
            {
                Bean<FurnaceMan>.Instance.CommitHeroResolve(uuids.ToArray());
                uuids.Clear();
            }
        }
        /// <summary>
        /// Returns how much experience the hero still needs to reach level, after spending its
        /// current exp on the levels in between. Returns 0 for an unknown uuid, for a hero already
        /// at level, or when the quality rule is missing.
        /// </summary>
        private static int CalcRequiredExp(long uuid, int level)
        {
            // The target is first capped at roleconst.max_level.
            level = System.Math.Min(Config.roleconst.max_level, level);
            DataHero heroFromUUID = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            int requiredExp = 0;
            if (heroFromUUID != null)
            {
                int currentLevel = heroFromUUID.level;
                if (currentLevel >= level)
                {
                    return 0;
                }
                int heldExp = (int)heroFromUUID.exp;
                if (heroFromUUID.IsMainHero)
                {
                    // The main hero uses the role level table keyed by level, and a missing row
                    // counts as 0. Example: going from level 3 to 5 with exp 50 and rows of 100
                    // and 200 gives 50 + 200 = 250.
                    for (int i = currentLevel; i < level; i++)
                    {
                        ConfRoleLevelExp confRoleLevelExp = Config.Get<ConfRoleLevelExp>(i, true);
                        int levelExp = (confRoleLevelExp != null) ? (int)confRoleLevelExp.exp : 0;
                        if (heldExp >= levelExp)
                        {
                            heldExp -= levelExp;
                        }
                        else
                        {
                            requiredExp += levelExp - heldExp;
                            heldExp = 0;
                        }
                    }
                }
                else
                {
                    ConfHeroQualityRule confHeroQualityRule = Config.Get<ConfHeroQualityRule>(heroFromUUID.Conf.InitQuality, true);
                    if (confHeroQualityRule == null)
                    {
                        return 0;
                    }
                    // req_exps[i] is read as the cost of leaving level i+1, so a table of length 4
                    // caps the target at level 5; the target is also capped at the role's current
                    // level from RoleMan.
                    int[] req_exps = confHeroQualityRule.req_exps;
                    int costCount = req_exps.Length;
                    level = System.Math.Min(level, costCount + 1);
                    if (!heroFromUUID.IsMainHero)
                    {
                        level = System.Math.Min(level, Bean<RoleMan>.Instance.GetLevel());
                    }
                    for (int i = currentLevel - 1; i < level - 1; i++)
                    {
                        int levelExp = req_exps[i];
                        if (heldExp >= levelExp)
                        {
                            heldExp -= levelExp;
                        }
                        else
                        {
                            requiredExp += levelExp - heldExp;
                            heldExp = 0;
                        }
                    }
                }
            }
            return requiredExp;
        }
        public static void AddHeroRange(int from, int to, int grade, int count)
        {
            // Any invalid argument sends nothing; a range with no valid ids still commits a
            // command with nothing queued.
            if (from > 0 && to > 0 && from <= to && grade >= 0 && count > 0)
            {
                TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
                for (int i = from; i <= to; i = i + 1)
                {
                    // An id is queued only if it is among the ConfHero keys and Config.Get also
                    // returns an entry for it.
                    ConfHero confHero = (ConsolePageHero.IsValidHeroId(i) ? Config.Get<ConfHero>(i, true) : null);
                    if (confHero != null)
                    {
                        int maxGrade = confHero.hero_grade_ids.Length - 1;
                        // A grade above the hero's top grade is lowered to hero_grade_ids.Length -
                        // 1.
                        int heroGrade = System.Math.Min(grade, maxGrade);
                        taskDebugCommand.QueueAddPartener(i, heroGrade, count);
                    }
                }
                Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
            }
        }
        /// <summary>
        /// Builds the id list once from the full ConfHero dictionary and keeps it in ValidHeroIds_
        /// for later calls; the size warning is paused only around that read. Each lookup is a
        /// linear FindIndex.
        /// </summary>
        private static bool IsValidHeroId(int id)
        {
            if (ConsolePageHero.ValidHeroIds_ == null)
            {
                ConfigStreamReader.PauseSizeWarning(ConfigStreamReader.Reasons.GUI);
                ObjectDictionary<int, ConfHero> objectDictionary = Config.ReadFullDict<ConfHero>();
                ConfigStreamReader.ResumeSizeWarning(ConfigStreamReader.Reasons.GUI);
                ConsolePageHero.ValidHeroIds_ = new List<int>(objectDictionary.Count);
                foreach (int current in objectDictionary.Keys)
                {
                    ConsolePageHero.ValidHeroIds_.Add(current);
                }
            }
            return ConsolePageHero.ValidHeroIds_?.FindIndex((int x) => x == id) >= 0;
        }
        /// <summary>
        /// Each eidolon id in from..to that has a config is queued repeat_count times; ids without
        /// a config are skipped.
        /// </summary>
        public static void AddEidolonRange(int from, int to, int repeat_count = 1)
        {
            if (from > 0 && to > 0 && from <= to && repeat_count > 0)
            {
                TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
                for (int i = from; i <= to; i = i + 1)
                {
                    ConfEidolon confEidolon = Config.Get<ConfEidolon>(i, true);
                    if (confEidolon != null)
                    {
                        for (int j = 0; j < repeat_count; j = j + 1)
                        {
                            taskDebugCommand.QueueAddEidolon(i);
                        }
                    }
                }
                Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
            }
        }
        public void ShowDialogue(int id)
        {
            Singleton<DialogueMan>.Instance.ShowDialogue(id, null, null);
        }
        public static void SetEidolonLevel(int id, int level)
        {
            DataEidolon eidolonById = Bean<EidolonMan>.Instance.GetEidolonById(id);
            // A missing eidolon only logs a warning.
            if (eidolonById == null)
            {
                LogMan.Warning("id = " + id + ", 找不到相应的军神啦>_<");
            }
            else
            {
                // Level is clamped to 1..MaxLevel and Upgrade is called once per missing level,
                // all within this call; a lower target does nothing.
                level = FFMathf.Clamp(level, 1, eidolonById.MaxLevel);
                int levelCount = level - eidolonById.Level;
                for (int i = 0; i < levelCount; i++)
                {
                    Bean<EidolonMan>.Instance.Upgrade(eidolonById);
                }
            }
        }
        public static void SetBattleEidolon(int id)
        {
            DataEidolon eidolonById = Bean<EidolonMan>.Instance.GetEidolonById(id);
            if (eidolonById == null)
            {
                LogMan.Warning("id = " + id + ", 找不到相应的军神啦>_<");
            }
            else
            {
                Bean<EidolonMan>.Instance.Activate(eidolonById);
            }
        }
        public static void AddHeroFashion(int id, int strengthen_level)
        {
            ConfHeroFashion confHeroFashion = Config.Get<ConfHeroFashion>(id, true);
            // Nothing is sent when the fashion config is missing or strengthen_level is negative.
            if (!(confHeroFashion == null || strengthen_level < 0))
            {
                TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
                taskDebugCommand.QueueAddHeroFashion(id, strengthen_level);
                Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
            }
        }
        public static void AddHeroFashionRange(int from, int to, int strengthen_level)
        {
            // Ids without a config are skipped; from and to are not compared, so with from > to a
            // command with nothing queued is committed.
            if (!(strengthen_level < 0))
            {
                TaskDebugCommand taskDebugCommand = new TaskDebugCommand();
                for (int i = from; i <= to; i++)
                {
                    ConfHeroFashion confHeroFashion = Config.Get<ConfHeroFashion>(i, true);
                    if (!(confHeroFashion == null))
                    {
                        taskDebugCommand.QueueAddHeroFashion(i, strengthen_level);
                    }
                }
                Bean<NetworkMan>.Instance.SyncCommit(taskDebugCommand);
            }
        }
        /// <summary>
        /// Null until the first IsValidHeroId call, and never rebuilt after that.
        /// </summary>
        private static List<int> ValidHeroIds_ = null;
    }
}
