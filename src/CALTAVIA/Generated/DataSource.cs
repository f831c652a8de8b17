/*
 * Converts fight-related configuration records to and from a binary stream. Each class pairs a
 * static Read with a static Write that handle the same fields in the same order. Every record
 * starts with a boolean presence flag, so a null reference costs one byte and comes back as null.
 * Fixed-size fields are read and written directly, while strings, vectors, ranges, colours, arrays
 * and nested records are passed to other serializers that use the same stream. The explicit
 * IConfigSerializer members let untyped callers reach these typed statics, and the Fields property
 * of each class returns null.
 */
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Stores a fight power to monster level mapping. BinaryWriter writes a bool as one byte, a
    /// long as eight bytes and an int as four, so a non-null record takes 1 + 8 + 4 + 4 = 17 bytes
    /// and a null one takes 1 byte.
    /// </summary>
    public class ConfFightPowerToMonsterLevelSerializer : IConfigSerializer
    {
        /// <summary>
        /// Explicit interface member: a caller that only holds an IConfigSerializer gets the typed
        /// static Read result back as object.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        /// <summary>
        /// The cast throws InvalidCastException for an object of another type. A null reference
        /// casts without error and reaches Write, which then emits only a false flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFightPowerToMonsterLevel)o);
        }
        public static Metadata.ConfFightPowerToMonsterLevel Read(System.IO.BinaryReader o)
        {
            // A false flag means the writer was given null. Nothing else follows for this record,
            // so returning here keeps the reader in step with Write's early return.
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFightPowerToMonsterLevel v = new Metadata.ConfFightPowerToMonsterLevel();
            // fight_power is an Int64 and must be read with ReadInt64. Reading it as Int32 would
            // leave four bytes behind and shift every later field.
            v.fight_power = o.ReadInt64();
            // id and monster_level are both Int32, so reading them in the opposite order would not
            // fail. It would silently swap their values, which is why this order must match Write
            // exactly.
            v.id = o.ReadInt32();
            v.monster_level = o.ReadInt32();
            return v;
        }
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFightPowerToMonsterLevel d)
        {
            // The flag is written before the null check so the reader can always tell an absent
            // record from a present one.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.fight_power);
            o.Write(d.id);
            o.Write(d.monster_level);
        }
        /// <summary>
        /// Returns null instead of field metadata, so any caller that walks Fields has to allow for
        /// null.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores a weekly ranking award row: a nested bonus array followed by two ints. The bytes of
    /// the array itself are defined by ArrayConfBonusSerializer.
    /// </summary>
    public class ConfFightPowerWeeklyRankingAwardSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfFightPowerWeeklyRankingAward)o);
        }
        public static ConfFightPowerWeeklyRankingAward Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfFightPowerWeeklyRankingAward v = new ConfFightPowerWeeklyRankingAward();
            // Bonuses come first, so the position of id in the stream depends on how many bytes
            // the bonus array takes. Any change to the bonus encoding moves id and max_rank.
            v.bonuses = ArrayConfBonusSerializer.Read(o);
            v.id = o.ReadInt32();
            v.max_rank = o.ReadInt32();
            return v;
        }
        /// <summary>
        /// Must write bonuses, id and max_rank in the same order that Read consumes them.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfFightPowerWeeklyRankingAward d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.max_rank);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        /// <summary>
        /// Uses the same outer layout as Write: flag, bonuses, id, max_rank. The only difference is
        /// that the bonus array goes through ArrayConfBonusSerializer.LuaWrite, so any change in
        /// the bytes comes from that call alone.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFightPowerWeeklyRankingAward d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.max_rank);
        }
    }
    /// <summary>
    /// Builds the top-level fight configuration from 18 sub-sections. Each sub-section is handled
    /// by its own serializer and carries its own presence flag.
    /// </summary>
    public class ConfFightSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight)o);
        }
        public static Metadata.ConfFight Read(System.IO.BinaryReader o)
        {
            // If the outer flag is false, none of the 18 sub-sections is present in the stream.
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight v = new Metadata.ConfFight();
            // Sections have no length prefix. Each sub-reader must consume exactly what its writer
            // produced, so a format change in any one section shifts every section after it. For
            // the same reason a reader cannot skip a section.
            v.arena = ConfFight_ArenaSerializer.Read(o);
            v.assistantHero = ConfFight_AssistantHeroSerializer.Read(o);
            v.audio = ConfFight_AudioSerializer.Read(o);
            v.camera = ConfFight_CameraSerializer.Read(o);
            v.combo = ConfFight_ComboSerializer.Read(o);
            v.coopBoss = ConfFight_CoopBossConstSerializer.Read(o);
            v.endEffect = ConfFight_EndEffectSerializer.Read(o);
            v.gadget = ConfFight_GadgetColorSerializer.Read(o);
            v.gfx = ConfFight_GfxSerializer.Read(o);
            // hero, hint, loot, npc, preload, reward, ui and unit are read by serializers whose
            // layouts are defined in their own classes.
            v.hero = ConfFight_HeroSerializer.Read(o);
            v.hint = ConfFight_HintSerializer.Read(o);
            v.loot = ConfFight_LootSerializer.Read(o);
            v.minimap = ConfFight_MiniMapSerializer.Read(o);
            v.npc = ConfFight_NPCSerializer.Read(o);
            v.preload = ConfFight_PreloadSerializer.Read(o);
            v.reward = ConfFight_RewardConstSerializer.Read(o);
            v.ui = ConfFight_UISerializer.Read(o);
            v.unit = ConfFight_UnitSerializer.Read(o);
            return v;
        }
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight d)
        {
            // A null ConfFight writes one false byte. A non-null one with every section null
            // writes 1 + 18 = 19 bytes, because each section writes its own false flag.
            o.Write(d != null);
            if (d == null) return;
            // These calls must stay in the same order as the reads in Read. Moving one line here
            // without moving its partner there would give sections the bytes of their neighbours.
            ConfFight_ArenaSerializer.Write(o, d.arena);
            ConfFight_AssistantHeroSerializer.Write(o, d.assistantHero);
            ConfFight_AudioSerializer.Write(o, d.audio);
            ConfFight_CameraSerializer.Write(o, d.camera);
            ConfFight_ComboSerializer.Write(o, d.combo);
            ConfFight_CoopBossConstSerializer.Write(o, d.coopBoss);
            ConfFight_EndEffectSerializer.Write(o, d.endEffect);
            ConfFight_GadgetColorSerializer.Write(o, d.gadget);
            ConfFight_GfxSerializer.Write(o, d.gfx);
            ConfFight_HeroSerializer.Write(o, d.hero);
            ConfFight_HintSerializer.Write(o, d.hint);
            ConfFight_LootSerializer.Write(o, d.loot);
            ConfFight_MiniMapSerializer.Write(o, d.minimap);
            ConfFight_NPCSerializer.Write(o, d.npc);
            ConfFight_PreloadSerializer.Write(o, d.preload);
            ConfFight_RewardConstSerializer.Write(o, d.reward);
            ConfFight_UISerializer.Write(o, d.ui);
            ConfFight_UnitSerializer.Write(o, d.unit);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Groups three nested parameter blocks, each stored with its own flag and format.
    /// </summary>
    public class ConfFightSettingConstSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfFightSettingConst)o);
        }
        public static ConfFightSettingConst Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfFightSettingConst v = new ConfFightSettingConst();
            // Each block is read by its own serializer. If crystalExport's bytes change length,
            // the factionBattle and tower blocks that follow are read from the wrong offsets.
            v.crystalExport = CrystalExploreSettingParamsSerializer.Read(o);
            v.factionBattle = FactionBattleSettingParamsSerializer.Read(o);
            v.tower = TowerettingParamsSerializer.Read(o);
            return v;
        }
        /// <summary>
        /// Mirrors Read: the flag first, then the three blocks in the same order.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfFightSettingConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            CrystalExploreSettingParamsSerializer.Write(o, d.crystalExport);
            FactionBattleSettingParamsSerializer.Write(o, d.factionBattle);
            TowerettingParamsSerializer.Write(o, d.tower);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores a tutorial definition that mixes booleans, ints, two nested arrays and four enum
    /// fields. The enums are stored as their Int32 values.
    /// </summary>
    public class ConfFightTutorialSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfFightTutorial)o);
        }
        public static ConfFightTutorial Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfFightTutorial v = new ConfFightTutorial();
            // Each boolean takes a single byte. Because of this the following Int32 does not start
            // on a four-byte boundary, which BinaryReader does not require.
            v.finish_to_trigger = o.ReadBoolean();
            v.id = o.ReadInt32();
            v.once = o.ReadBoolean();
            // The preconditions array sits between once and step_can_stop. Its length decides
            // where every later field begins.
            v.preconditions = ArrayConfTutorial_ConfTutorialPreconditionSerializer.Read(o);
            v.step_can_stop = o.ReadInt32();
            v.steps = ArrayConfTutorialStepSerializer.Read(o);
            v.terminate_when_precondition_unsatisfied = o.ReadBoolean();
            // Casting an int to an enum does not check that the value is a defined member, so any
            // stored number is accepted. Write casts it back to int, so an undefined value still
            // round-trips unchanged.
            v.trigger_module = (ModuleName)o.ReadInt32();
            v.trigger_param1 = o.ReadInt32();
            v.trigger_param2 = o.ReadInt32();
            v.trigger_type = (TutorialTrigger)o.ReadInt32();
            v.tutorial_force = o.ReadBoolean();
            // ui is typed CmdID but is stored as a plain Int32 like the other enum fields.
            v.ui = (CmdID)o.ReadInt32();
            v.ui_event = (TutorialTriggerUIEvent)o.ReadInt32();
            return v;
        }
        /// <summary>
        /// Must write the fields in the order Read expects. For example, if trigger_param1 and
        /// trigger_param2 were swapped, both are Int32 and the swap would go unnoticed.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfFightTutorial d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.finish_to_trigger);
            o.Write(d.id);
            o.Write(d.once);
            ArrayConfTutorial_ConfTutorialPreconditionSerializer.Write(o, d.preconditions);
            o.Write(d.step_can_stop);
            ArrayConfTutorialStepSerializer.Write(o, d.steps);
            o.Write(d.terminate_when_precondition_unsatisfied);
            // The explicit (int) cast makes BinaryWriter pick its four-byte int overload, which
            // matches ReadInt32 on the other side.
            o.Write((int)d.trigger_module);
            o.Write(d.trigger_param1);
            o.Write(d.trigger_param2);
            o.Write((int)d.trigger_type);
            o.Write(d.tutorial_force);
            o.Write((int)d.ui);
            o.Write((int)d.ui_event);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Arena holds one field, an array of floats, handled by ArraySingleSerializer.
    /// </summary>
    public class ConfFight_ArenaSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.Arena)o);
        }
        public static Metadata.ConfFight.Arena Read(System.IO.BinaryReader o)
        {
            // A null Arena consumes one byte. A present one consumes one byte plus whatever the
            // float array writer produced.
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.Arena v = new Metadata.ConfFight.Arena();
            v.speed = ArraySingleSerializer.Read(o);
            return v;
        }
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.Arena d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArraySingleSerializer.Write(o, d.speed);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores assistant hero tuning values. Most are floats, two are ints, three are ranges and one
    /// is a nested list of 2D vector lists.
    /// </summary>
    public class ConfFight_AssistantHeroSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.AssistantHero)o);
        }
        public static Metadata.ConfFight.AssistantHero Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.AssistantHero v = new Metadata.ConfFight.AssistantHero();
            // ReadSingle reads four bytes as an IEEE 754 single, the same size
            // BinaryWriter.Write(float) produces.
            v.assistantHeroTransmitDistance = o.ReadSingle();
            v.assistantRoleAttackCoefficient = o.ReadSingle();
            v.assistantRoleInjuredCofficient = o.ReadSingle();
            v.assistantRoleRageCofficient = o.ReadSingle();
            v.clearEnemyWaitTime = o.ReadSingle();
            v.clearEnemyWaitTimeWhenHideSkill = o.ReadSingle();
            // farSectorRadius, nearSectorRadius and sectorAngel are read with RangeSerializer, so
            // their size is defined there, not in this class.
            v.farSectorRadius = RangeSerializer.Read(o);
            v.fightWaitTime = o.ReadSingle();
            v.nearSectorRadius = RangeSerializer.Read(o);
            v.pve_shield_damage_factor = o.ReadSingle();
            v.rollCommandCacheTime = o.ReadSingle();
            v.sectorAngel = RangeSerializer.Read(o);
            // speedUpBuff and switchOnBattleSkill are Int32 among floats. Reading one with
            // ReadSingle would keep the offsets right, since both are four bytes, but would
            // reinterpret its bits as a different number.
            v.speedUpBuff = o.ReadInt32();
            v.speedUpDistance = o.ReadSingle();
            v.switchOnBattleSkill = o.ReadInt32();
            v.switchPartnerCoolTime = o.ReadSingle();
            v.switchPartnerInitCoolTime = o.ReadSingle();
            // team_position_pvp is a list of lists. Its encoding, including any counts, comes from
            // ListListFFVector2Serializer.
            v.team_position_pvp = ListListFFVector2Serializer.Read(o);
            v.withDrawCoolTime = o.ReadSingle();
            v.withDrawHPRate = o.ReadSingle();
            v.withDrawLastTime = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// Mirrors Read field by field. Any field added to the record must be added in the same
        /// position in both methods.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.AssistantHero d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.assistantHeroTransmitDistance);
            o.Write(d.assistantRoleAttackCoefficient);
            o.Write(d.assistantRoleInjuredCofficient);
            o.Write(d.assistantRoleRageCofficient);
            o.Write(d.clearEnemyWaitTime);
            o.Write(d.clearEnemyWaitTimeWhenHideSkill);
            RangeSerializer.Write(o, d.farSectorRadius);
            o.Write(d.fightWaitTime);
            RangeSerializer.Write(o, d.nearSectorRadius);
            o.Write(d.pve_shield_damage_factor);
            o.Write(d.rollCommandCacheTime);
            RangeSerializer.Write(o, d.sectorAngel);
            o.Write(d.speedUpBuff);
            o.Write(d.speedUpDistance);
            o.Write(d.switchOnBattleSkill);
            o.Write(d.switchPartnerCoolTime);
            o.Write(d.switchPartnerInitCoolTime);
            ListListFFVector2Serializer.Write(o, d.team_position_pvp);
            o.Write(d.withDrawCoolTime);
            o.Write(d.withDrawHPRate);
            o.Write(d.withDrawLastTime);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores fight audio settings: five strings and one float.
    /// </summary>
    public class ConfFight_AudioSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.Audio)o);
        }
        public static Metadata.ConfFight.Audio Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.Audio v = new Metadata.ConfFight.Audio();
            // Each string goes through StringSerializer, whose byte layout is defined by that
            // class.
            v.bossState = StringSerializer.Read(o);
            v.exploreState = StringSerializer.Read(o);
            v.failState = StringSerializer.Read(o);
            // minorCharacterVolume sits between the strings, so the reader must handle exactly one
            // float after failState and before stressState.
            v.minorCharacterVolume = o.ReadSingle();
            v.stressState = StringSerializer.Read(o);
            v.victoryState = StringSerializer.Read(o);
            return v;
        }
        /// <summary>
        /// Write must keep the float between failState and stressState, as Read does.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.Audio d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.bossState);
            StringSerializer.Write(o, d.exploreState);
            StringSerializer.Write(o, d.failState);
            o.Write(d.minorCharacterVolume);
            StringSerializer.Write(o, d.stressState);
            StringSerializer.Write(o, d.victoryState);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores camera tuning values. Almost every field is a float; noTargetMonsterMaxCount is an
    /// Int32, and the two NPC talk offsets are 3D vectors.
    /// </summary>
    public class ConfFight_CameraSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.Camera)o);
        }
        public static Metadata.ConfFight.Camera Read(System.IO.BinaryReader o)
        {
            // A false flag leaves every camera field unread and returns null, matching the single
            // byte Write emits for null.
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.Camera v = new Metadata.ConfFight.Camera();
            v.autoFightFollowSmoothTime = o.ReadSingle();
            v.autoFightMoveSpeed = o.ReadSingle();
            v.autoFightRecoverTime = o.ReadSingle();
            v.autoRotateCameraSpeed = o.ReadSingle();
            v.cameraColliderAscentRatio = o.ReadSingle();
            v.changeHeroSmoothTime = o.ReadSingle();
            v.checkCD = o.ReadSingle();
            v.followDistanceChangeRatio = o.ReadSingle();
            v.followDistanceMax = o.ReadSingle();
            v.followDistanceMin = o.ReadSingle();
            v.followPositionYChangeRatio = o.ReadSingle();
            v.followPositionYMax = o.ReadSingle();
            v.followPositionYMin = o.ReadSingle();
            v.followRotationXAngleMax = o.ReadSingle();
            v.followRotationXAngleMin = o.ReadSingle();
            v.hostPlayerWeight = o.ReadSingle();
            v.leaderCommonCameraDumpingCD = o.ReadSingle();
            v.manual_fight_follow_smooth_time = o.ReadSingle();
            v.maxDistanceFromHost = o.ReadSingle();
            v.maxFOV = o.ReadSingle();
            v.minFOV = o.ReadSingle();
            v.monsterRestrictedZoneAngel = o.ReadSingle();
            v.monsterRestrictedZoneRadius = o.ReadSingle();
            // This is the only Int32 in the camera record. Its four bytes must be read with
            // ReadInt32 to get the value back.
            v.noTargetMonsterMaxCount = o.ReadInt32();
            v.noTargetMonsterWeight = o.ReadSingle();
            v.npcTalkAngelWithGround = o.ReadSingle();
            v.npcTalkCameraDistance = o.ReadSingle();
            v.npcTalkCameraFacingAngelMax = o.ReadSingle();
            v.npcTalkCameraFacingAngelMin = o.ReadSingle();
            // FFVector3Serializer decides how many bytes each offset takes, so every field after
            // it depends on that layout.
            v.npcTalkCentralPosOffset = FFVector3Serializer.Read(o);
            v.npcTalkNoSelectionAngelWithGround = o.ReadSingle();
            v.npcTalkNoSelectionCameraDistance = o.ReadSingle();
            v.npcTalkNoSelectionCameraFacingAngelMax = o.ReadSingle();
            v.npcTalkNoSelectionCameraFacingAngelMin = o.ReadSingle();
            // The no-selection offset uses the same vector serializer and must stay after
            // npcTalkNoSelectionCameraFacingAngelMin, as it is in Write.
            v.npcTalkNoSelectionCentralPosOffset = FFVector3Serializer.Read(o);
            v.resetCameraTime = o.ReadSingle();
            v.resetCameraWaitTime = o.ReadSingle();
            v.rotateSpeed = o.ReadSingle();
            v.rotationReboundAngel = o.ReadSingle();
            v.rotationReboundTime = o.ReadSingle();
            v.scaleTime = o.ReadSingle();
            v.searchMonsterRadius = o.ReadSingle();
            v.startScaleThresholdValue = o.ReadSingle();
            v.targetMonsterWeight = o.ReadSingle();
            v.zoomIn = o.ReadSingle();
            v.zoomOut = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// Mirrors Read. Min/max pairs are written in the order they appear here, not in any
        /// min-then-max pattern, so both methods must keep this exact order.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.Camera d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.autoFightFollowSmoothTime);
            o.Write(d.autoFightMoveSpeed);
            o.Write(d.autoFightRecoverTime);
            o.Write(d.autoRotateCameraSpeed);
            o.Write(d.cameraColliderAscentRatio);
            o.Write(d.changeHeroSmoothTime);
            o.Write(d.checkCD);
            o.Write(d.followDistanceChangeRatio);
            o.Write(d.followDistanceMax);
            o.Write(d.followDistanceMin);
            o.Write(d.followPositionYChangeRatio);
            o.Write(d.followPositionYMax);
            o.Write(d.followPositionYMin);
            o.Write(d.followRotationXAngleMax);
            o.Write(d.followRotationXAngleMin);
            o.Write(d.hostPlayerWeight);
            o.Write(d.leaderCommonCameraDumpingCD);
            o.Write(d.manual_fight_follow_smooth_time);
            o.Write(d.maxDistanceFromHost);
            o.Write(d.maxFOV);
            o.Write(d.minFOV);
            o.Write(d.monsterRestrictedZoneAngel);
            o.Write(d.monsterRestrictedZoneRadius);
            // Written through the int overload because the field is an int, matching the ReadInt32
            // in Read.
            o.Write(d.noTargetMonsterMaxCount);
            o.Write(d.noTargetMonsterWeight);
            o.Write(d.npcTalkAngelWithGround);
            o.Write(d.npcTalkCameraDistance);
            o.Write(d.npcTalkCameraFacingAngelMax);
            o.Write(d.npcTalkCameraFacingAngelMin);
            FFVector3Serializer.Write(o, d.npcTalkCentralPosOffset);
            o.Write(d.npcTalkNoSelectionAngelWithGround);
            o.Write(d.npcTalkNoSelectionCameraDistance);
            o.Write(d.npcTalkNoSelectionCameraFacingAngelMax);
            o.Write(d.npcTalkNoSelectionCameraFacingAngelMin);
            FFVector3Serializer.Write(o, d.npcTalkNoSelectionCentralPosOffset);
            o.Write(d.resetCameraTime);
            o.Write(d.resetCameraWaitTime);
            o.Write(d.rotateSpeed);
            o.Write(d.rotationReboundAngel);
            o.Write(d.rotationReboundTime);
            o.Write(d.scaleTime);
            o.Write(d.searchMonsterRadius);
            o.Write(d.startScaleThresholdValue);
            o.Write(d.targetMonsterWeight);
            o.Write(d.zoomIn);
            o.Write(d.zoomOut);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores one combo deduction entry as three floats. A present entry takes 1 + 3 × 4 = 13
    /// bytes.
    /// </summary>
    public class ConfFight_ComboDeductionSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.ComboDeduction)o);
        }
        public static Metadata.ConfFight.ComboDeduction Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.ComboDeduction v = new Metadata.ConfFight.ComboDeduction();
            // count is stored as a float, not an int, so it is read with ReadSingle.
            v.count = o.ReadSingle();
            v.interval = o.ReadSingle();
            v.percent = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// Writes count, interval and percent in the same order Read expects them.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.ComboDeduction d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.count);
            o.Write(d.interval);
            o.Write(d.percent);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores combo settings: a float interval followed by an array of deduction entries.
    /// </summary>
    public class ConfFight_ComboSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.Combo)o);
        }
        public static Metadata.ConfFight.Combo Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.Combo v = new Metadata.ConfFight.Combo();
            v.deductComboIntervalTime = o.ReadSingle();
            // ArrayConfFight_ComboDeductionSerializer reads the array. Its entries presumably use
            // ConfFight_ComboDeductionSerializer's layout, with one flag each.
            v.deduction = ArrayConfFight_ComboDeductionSerializer.Read(o);
            return v;
        }
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.Combo d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.deductComboIntervalTime);
            ArrayConfFight_ComboDeductionSerializer.Write(o, d.deduction);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores co-op boss constants: a model string, a radius, three hero limits as ints and a time
    /// as a float.
    /// </summary>
    public class ConfFight_CoopBossConstSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.CoopBossConst)o);
        }
        public static Metadata.ConfFight.CoopBossConst Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.CoopBossConst v = new Metadata.ConfFight.CoopBossConst();
            // The string comes first, so the offsets of the numeric fields depend on the string's
            // encoded length.
            v.exit_unit_model = StringSerializer.Read(o);
            v.exit_unit_radius = o.ReadSingle();
            v.high_quality_limit_heros = o.ReadInt32();
            v.low_quality_limit_heros = o.ReadInt32();
            v.medium_quality_limit_heros = o.ReadInt32();
            v.not_damagable_time = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// The three quality limits are written as ints in high, low, medium order. Read takes them
        /// in that same order.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.CoopBossConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.exit_unit_model);
            o.Write(d.exit_unit_radius);
            o.Write(d.high_quality_limit_heros);
            o.Write(d.low_quality_limit_heros);
            o.Write(d.medium_quality_limit_heros);
            o.Write(d.not_damagable_time);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores one keyframe of the death effect: an audio string followed by five floats.
    /// </summary>
    public class ConfFight_DeadEffectKeyFrameSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.DeadEffectKeyFrame)o);
        }
        /// <summary>
        /// For a present keyframe, the five floats take 20 bytes after the flag and the string.
        /// </summary>
        public static Metadata.ConfFight.DeadEffectKeyFrame Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.DeadEffectKeyFrame v = new Metadata.ConfFight.DeadEffectKeyFrame();
            v.audio = StringSerializer.Read(o);
            v.blurAmount = o.ReadSingle();
            v.blurCenterX = o.ReadSingle();
            v.blurCenterY = o.ReadSingle();
            v.slowMotionRate = o.ReadSingle();
            v.startTime = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// Writes audio first, then the blur and timing floats in the order Read consumes them.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.DeadEffectKeyFrame d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.audio);
            o.Write(d.blurAmount);
            o.Write(d.blurCenterX);
            o.Write(d.blurCenterY);
            o.Write(d.slowMotionRate);
            o.Write(d.startTime);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores end-of-fight effect settings. Animation ids are ints, camera values are floats,
    /// offsets are vectors, there is one boolean, and there is an array of death effect keyframes.
    /// </summary>
    public class ConfFight_EndEffectSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.EndEffect)o);
        }
        public static Metadata.ConfFight.EndEffect Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.EndEffect v = new Metadata.ConfFight.EndEffect();
            v.arenaDeadAnimID = o.ReadInt32();
            v.arenaFailAnimID = o.ReadInt32();
            v.deadAnimID = o.ReadInt32();
            v.deadCameraDistance = o.ReadSingle();
            v.deadCameraOffsetPosition = FFVector3Serializer.Read(o);
            v.deadCameraRotationX = o.ReadSingle();
            // The keyframe array sits between deadCameraRotationX and failAnimID. Its size sets
            // the offset of every field that follows.
            v.deadEffectKeyFrames = ArrayConfFight_DeadEffectKeyFrameSerializer.Read(o);
            v.failAnimID = o.ReadInt32();
            v.fov = o.ReadSingle();
            v.mvpDamageRadio = o.ReadSingle();
            v.mvpHealRadio = o.ReadSingle();
            v.mvpHurtRadio = o.ReadSingle();
            v.slowMotionRate = o.ReadSingle();
            v.slowMotionTime = o.ReadSingle();
            // useNewMvpAnim is a single byte. Reading it with anything other than ReadBoolean
            // would shift every later field.
            v.useNewMvpAnim = o.ReadBoolean();
            v.victoryActionTime = o.ReadSingle();
            v.waitForDropItemTime = o.ReadSingle();
            v.winAnimID = o.ReadInt32();
            v.winCameraDistance = o.ReadSingle();
            // winCameraOffsetPosition is the second vector in this record. Like the first, its
            // size comes from FFVector3Serializer.
            v.winCameraOffsetPosition = FFVector3Serializer.Read(o);
            v.winCameraRotationX = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// Mirrors Read. Any field added must go into the same position in both methods, or records
        /// written by one will not load with the other.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.EndEffect d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.arenaDeadAnimID);
            o.Write(d.arenaFailAnimID);
            o.Write(d.deadAnimID);
            o.Write(d.deadCameraDistance);
            FFVector3Serializer.Write(o, d.deadCameraOffsetPosition);
            o.Write(d.deadCameraRotationX);
            ArrayConfFight_DeadEffectKeyFrameSerializer.Write(o, d.deadEffectKeyFrames);
            o.Write(d.failAnimID);
            o.Write(d.fov);
            o.Write(d.mvpDamageRadio);
            o.Write(d.mvpHealRadio);
            o.Write(d.mvpHurtRadio);
            o.Write(d.slowMotionRate);
            o.Write(d.slowMotionTime);
            o.Write(d.useNewMvpAnim);
            o.Write(d.victoryActionTime);
            o.Write(d.waitForDropItemTime);
            o.Write(d.winAnimID);
            o.Write(d.winCameraDistance);
            FFVector3Serializer.Write(o, d.winCameraOffsetPosition);
            o.Write(d.winCameraRotationX);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores gadget highlight settings: a fade float, a colour handled by FFColorSerializer, and
    /// an outline width float.
    /// </summary>
    public class ConfFight_GadgetColorSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.GadgetColor)o);
        }
        public static Metadata.ConfFight.GadgetColor Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.GadgetColor v = new Metadata.ConfFight.GadgetColor();
            v.hightlightFadeEscape = o.ReadSingle();
            // The colour's byte size is set by FFColorSerializer, so the outline width is read
            // only after that serializer has consumed its bytes.
            v.noneInteractiveColor = FFColorSerializer.Read(o);
            v.noneInteractiveOutlineWidth = o.ReadSingle();
            return v;
        }
        /// <summary>
        /// Writes the fade value, then the colour, then the width, matching Read.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.GadgetColor d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.hightlightFadeEscape);
            FFColorSerializer.Write(o, d.noneInteractiveColor);
            o.Write(d.noneInteractiveOutlineWidth);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
    /// <summary>
    /// Stores a single string path, so a present record is one flag byte followed by
    /// StringSerializer's encoding.
    /// </summary>
    public class ConfFight_GfxSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfFight.Gfx)o);
        }
        public static Metadata.ConfFight.Gfx Read(System.IO.BinaryReader o)
        {
            // Returns null on a false flag without calling StringSerializer, matching Write's
            // early return.
            if (!o.ReadBoolean()) return null;
            Metadata.ConfFight.Gfx v = new Metadata.ConfFight.Gfx();
            v.attackEnemyGfxPath = StringSerializer.Read(o);
            return v;
        }
        /// <summary>
        /// Writes the flag first, then the path only when the record is not null.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.Gfx d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.attackEnemyGfxPath);
        }
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
    }
}
