/*
 * Feeds one FightRecordCore with what happens in a running fight so it can later be written out as
 * a binary record. OnWillStartFight and OnWillEndFight bracket each fight: start sets isFighting
 * and, only when Recording is on, clears the record, starts it and subscribes to stage events and
 * battle completion, while end unsubscribes the same handlers. Event handlers and the public On...
 * methods called from combat code reduce game objects to ids, skill levels, effect ids and numbers
 * handed to the core. Recording can change only while no fight runs, and switching it off also
 * switches off Realtime and, through that, pauseWhenError.
 */
using FFFightServer;
using Client;
using Client.Character;

namespace CALTAVIA.Fight
{
    // 录像管理器
    public class FightRecordMan : Singleton<FightRecordMan>
    {
        /// <summary>
        /// Set by OnWillStartFight even when not recording, so the Recording switch is locked
        /// during every fight.
        /// </summary>
        public bool isFighting;
        /// <summary>
        /// Forced to false whenever Realtime is set to false.
        /// </summary>
        public bool pauseWhenError;
        /// <summary>
        /// One core for the singleton's lifetime; ClearRecord empties it rather than replacing it,
        /// so references returned by GetCore stay valid.
        /// </summary>
        private readonly FightRecordCore fightRecord = new FightRecordCore();
        private bool recording = false;
        private bool realtime = false;

        public FightRecordCore GetCore()
        {
            return fightRecord;
        }

        public int GetVersion()
        {
            return fightRecord.GetVersion();
        }

        #region 属性

        // 录像开关，可以在战斗开始前设置，此时UI显示为On/Off模式
        // 战斗开始后，判定时则显示为Realtime模式（录像开关关闭时显示Off）
        // 此开关不影响记录用的内存申请和GC，若需要物理关闭，使用“打开FightPlayer的第一个Update时调用FightRecordMan.Instance.ClearRecord()

        public bool Recording
        {
            get { return recording; }
            // During a fight the assignment is ignored, but the check below still runs on the
            // unchanged value. Example: mid-fight with recording true, setting false leaves
            // recording true and Realtime untouched.
            set
            {
                if (!isFighting)
                    recording = value;

                if (!recording)
                    Realtime = false;
            }
        }

        public bool Realtime
        {
            get { return realtime; }
            set
            {
                // Setting true is accepted even while Recording is false.
                realtime = value;

                if (!realtime)
                    pauseWhenError = false;
            }
        }

        #endregion

        #region 公用API

        // 打开FightPlayer的第一个Update时调用，记录只存储最后一场战斗。
        // 请在这之后添加需要验证的数据。
        public void ClearRecord()
        {
            fightRecord.ClearRecord();
        }

        #endregion

        #region 操作

        // 战斗开始和结束时调用

        // 初始化记录
        public void OnWillStartFight()
        {
            isFighting = true;

            // Returns after isFighting is set, so unrecorded fights still lock the Recording
            // switch.
            if (!Recording)
                return;

            // Clearing before StartFight keeps only the fight that is starting in the record.
            fightRecord.ClearRecord();
            fightRecord.StartFight();

            // Handlers are added on every recorded start, so each start must be matched by
            // OnWillEndFight before the next one.
            StageManager.Instance.OnBattleComplete += OnBattleComplete;

            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.HeroSpawn, OnHeroSpawn);
            // HeroDead shares OnHeroDispose, which tells the two event types apart.
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.HeroDead, OnHeroDispose);        //※新添加
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.HeroDispose, OnHeroDispose);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.MonsterSpawn, OnMonsterSpawn);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.MonsterDead, OnMonsterDead);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.WarmUpSubstituteLeader, OnWarmUpSubstituteLeader);

            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.CreateSkill, OnSkillCreated);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.AddBuff, OnAddBuff);
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.RemoveBuff, OnRemoveBuff);
        }

        // 战斗完成事件
        void OnBattleComplete(bool finished, bool win)
        {
            // Closes the record with the seed held by FightCommonStatus under RandomStatus.Record
            // and the finished and win flags.
            fightRecord.EndFight(Singleton<FightCommonStatus>.Instance.GetSeed(RandomStatus.Record), finished, win);
        }

        // 战斗结束
        public void OnWillEndFight()
        {
            isFighting = false;

            // Recording cannot change between start and end because the setter ignores writes
            // while isFighting is true, so skipping here matches a fight that never subscribed.
            if (!Recording)
                return;

            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterSpawn, OnMonsterSpawn);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterDead, OnMonsterDead);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.HeroSpawn, OnHeroSpawn);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.HeroDead, OnHeroDispose);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.HeroDispose, OnHeroDispose);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.WarmUpSubstituteLeader, OnWarmUpSubstituteLeader);

            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.CreateSkill, OnSkillCreated);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.AddBuff, OnAddBuff);
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.RemoveBuff, OnRemoveBuff);

            if (StageManager.Instance.OnBattleComplete != null)
                StageManager.Instance.OnBattleComplete -= OnBattleComplete;
        }

        // 写入文件
        public void WriteBinary(string path)
        {
            fightRecord.WriteBinary(path);
        }

        #endregion

        #region 记录战斗数据

        /// <summary>
        /// 修改属性
        /// </summary>
        public void OnChangeAttribute(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, EffectData effectData, bool isStart)
        {
            if (!Recording) return;
            // Any missing argument drops the entry silently rather than throwing.
            if (skill == null || caster == null || receiver == null || effectData == null) return;

            var skillData = skill.Data;
            if (skillData == null) return;

            // Records caster and receiver ids, skill id and level, the effect's base id, and
            // whether the change is starting or ending.
            fightRecord.ChangeAttribute(caster.GetID(), receiver.GetID(), skillData.GetID(), skillData.GetLevel(), effectData.BaseFightData.ID, isStart);
        }

        /// <summary>
        /// 同步HP
        /// </summary>
        /// <param name="characterId"></param>
        public void OnSyncHP(int characterId)
        {
            // Runs whether or not Recording is set; it needs only a character with Hp data.
            var character = Character.GetCharacter(characterId);
            if (character == null || character.GetCharacterBaseData() == null || character.GetCharacterBaseData().Hp == null)
                return;

            var hp = character.GetCharacterBaseData().Hp;
            // Sends the HP value together with its basic, relative and absolute min and max parts.
            fightRecord.SyncHP(character.GetID(), hp.MinBasic, hp.MaxBasic, hp.Value, hp.MinRelative, hp.MinAbsolute, hp.MaxRelative, hp.MaxAbsolute);
        }

        /// <summary>
        /// 验证buff伤害
        /// </summary>
        public void OnValidateBuff(ISkill skill, int casterId, int receiverId, int numericalCasterId, EffectData effectData, double damageValue)
        {
            if (!Recording) return;
            if (skill == null || effectData == null) return;

            var skillData = skill.Data;
            if (skillData == null) return;

            // numericalCasterId is passed separately from casterId; the buff damage travels as a
            // double.
            fightRecord.ValidateBuff(casterId, receiverId, numericalCasterId, skillData.GetID(), skillData.GetLevel(), effectData.BaseFightData.ID, damageValue);
        }

        /// <summary>
        /// 验证伤害
        /// </summary>
        public void OnValidateDamage(ISkill skill, int casterId, int receiverId, EffectData effectData, long damageValue)
        {
            if (!Recording) return;
            if (skill == null || effectData == null) return;

            var skillData = skill.Data;
            if (skillData == null) return;

            // Direct damage is recorded as a long, unlike the double used for buff damage.
            fightRecord.ValidateDamage(casterId, receiverId, skillData.GetID(), skillData.GetLevel(), effectData.BaseFightData.ID, damageValue);
        }

        // 计算战力压制
        public void OnApplyFightPowerSuppress(ISkillCaster caster, float damageAddRate, float damageReduceRate,
            float shieldDamageAddRate, float shieldDamageReduceRate)
        {
            if (!Recording)
                return;

            if (caster == null)
                return;

            // Records the four suppression rates against the caster id.
            fightRecord.ApplyFightPowerSuppress(caster.GetID(), damageAddRate, damageReduceRate, shieldDamageAddRate, shieldDamageReduceRate);
        }

        #endregion

        #region 事件处理

        // 英雄角色出生，实时显示在界面，回放的场景里根据这个角色出生
        void OnHeroSpawn(StageEvent stageEvent)
        {
            HeroSpawnEvent heroSpawnEvent = stageEvent as HeroSpawnEvent;
            if (heroSpawnEvent != null)
            {
                if (heroSpawnEvent.hero != null)
                {
                    // Heroes created by an animation are not added to the record.
                    if (!heroSpawnEvent.hero.CreatedByAnim)
                        AddCharacter(heroSpawnEvent.hero.Character);
                }
            }
        }

        // 英雄角色消失
        void OnHeroDispose(StageEvent stageEvent)
        {
            // Both dispose and death events remove the character by HeroID.
            if (stageEvent is HeroDisposeEvent)
            {
                fightRecord.RemoveCharacter(((HeroDisposeEvent)stageEvent).HeroID);
            }
            else if (stageEvent is HeroDeadEvent)
            {
                fightRecord.RemoveCharacter(((HeroDeadEvent)stageEvent).HeroID);
            }
        }

        // 怪物出生
        void OnMonsterSpawn(StageEvent stageEvent)
        {
            MonsterSpawnEvent monsterSpawnEvent = stageEvent as MonsterSpawnEvent;
            if (monsterSpawnEvent != null)
            {
                if (monsterSpawnEvent.monster != null)
                {
                    // Only units whose type is UnitTypeMonster are recorded; other unit types
                    // spawned through this event are skipped.
                    if (monsterSpawnEvent.monster.type == Unique.StageUnits.UnitType.UnitTypeMonster)
                    {
                        if (!monsterSpawnEvent.monster.CreatedByAnim)
                            AddCharacter(monsterSpawnEvent.monster.Character);
                    }
                }
            }
        }

        // 怪物死亡
        void OnMonsterDead(StageEvent stageEvent)
        {
            MonsterDeadEvent monsterDeadEvent = stageEvent as MonsterDeadEvent;
            if (monsterDeadEvent != null)
            {
                // Removal uses Info.MonsterID as the character id.
                int monsterPosID = monsterDeadEvent.Info.MonsterID;
                fightRecord.RemoveCharacter(monsterPosID);
            }
        }

        // 替补上场
        void OnWarmUpSubstituteLeader(StageEvent stageEvent)
        {
            WarmUpSubstituteLeaderEvent warmUpSubstituteLeaderEvent = stageEvent as WarmUpSubstituteLeaderEvent;
            if (warmUpSubstituteLeaderEvent != null)
            {
                if (warmUpSubstituteLeaderEvent.SubstituteLeader != null)
                {
                    // Substitutes are added without a CreatedByAnim check, unlike spawned heroes
                    // and monsters.
                    AddCharacter(warmUpSubstituteLeaderEvent.SubstituteLeader);
                }
            }
        }

        // 技能创建
        void OnSkillCreated(StageEvent stageEvent)
        {
            CreateSkillEvent createSkillEvent = stageEvent as CreateSkillEvent;
            if (createSkillEvent != null)
            {
                fightRecord.AddSkill(createSkillEvent.characterId, createSkillEvent.skillId, createSkillEvent.skillLevel);
            }
        }

        // buff添加
        void OnAddBuff(StageEvent stageEvent)
        {
            BuffEvent buffEvent = stageEvent as BuffEvent;
            if (buffEvent != null)
            {
                Buff buff = buffEvent.buff;
                if (buff == null)
                    return;

                // Add and remove pass the same three values, receiver id, buff id and BaseDamage,
                // so entries can be paired.
                fightRecord.AddBuff(buff.ReceiverID, buff.ID, buff.BaseDamage);
            }
        }

        // buff删除
        void OnRemoveBuff(StageEvent stageEvent)
        {
            RemoveBuffEvent buffEvent = stageEvent as RemoveBuffEvent;
            if (buffEvent != null)
            {
                Buff buff = buffEvent.buff;
                if (buff == null)
                    return;

                fightRecord.RemoveBuff(buff.ReceiverID, buff.ID, buff.BaseDamage);
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// Skips null characters and passes only the base data on to the core.
        /// </summary>
        void AddCharacter(Character character)
        {
            if (character == null)
                return;

            fightRecord.AddCharacter(character.GetCharacterBaseData());
        }

        #endregion
    }
}
