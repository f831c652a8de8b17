/*
 * Collects an ordered list of fight events as FightRecord objects and serializes them to a binary
 * file. Every event method asks FightRecordFactory for a record of one FightRecordType, fills it
 * with the current FightCoreMan time and the given arguments, and passes it to AddRecord.
 * AddRecord appends the record. When FightRecordMan runs in realtime mode, AddRecord also hands
 * the record straight to FightValidationMan, so validation sees records in the order they are
 * stored. ClearRecord returns records to the factory and, in realtime mode, resets the validator
 * to match the empty list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using FFFightServer;

namespace CALTAVIA.Fight
{
    public class FightRecordCore
    {
        public int GetVersion()
        {
            return FightRecord.Version;
        }
        public int GetRecordCount()
        {
            return records.Count;
        }

        /// <summary>
        /// Each record goes back through FightRecordFactory.Recycle, the counterpart of the Create
        /// call that produced it, before the list is emptied.
        /// </summary>
        public void ClearRecord()
        {
            for( int i = 0; i < records.Count; i++ )
            {
                FightRecordFactory.Recycle(records[i]);
            }
            records.Clear();
            // In realtime mode the validator has already seen the discarded records, so its state
            // is reset to match the empty list.
            if (FightRecordMan.Instance.Realtime)
            {
                FightValidationMan.Instance.Reset();
            }
        }

        public void StartFight()
        {
            // The as-cast yields null if the factory returns something other than a
            // FightStartRecord; in that case no start record is added.
            FightStartRecord record = FightRecordFactory.Create(FightRecordType.FightStart) as FightStartRecord;
            if (record != null)
            {
                // The start is pinned to time 0 rather than read from FightCoreMan. The seed is
                // read from the Record generator in FightCommonStatus, which must be seeded before
                // this call for the record to hold this fight's seed.
                record.Time = 0f;
                record.DungeonId = FightCommonStatus.Instance.DungeonId;
                record.Seed =  FightCommonStatus.Instance.GetSeed( RandomStatus.Record );
                record.IsPVP = FightCommonStatus.Instance.IsPVP;
                record.IsStripped = FightCommonStatus.Instance.IsStripped;
                // The format version is stored in the stream itself, the same value GetVersion
                // reports.
                record.Ver = FightRecord.Version;
                AddRecord(record);
            }
        }

        /// <summary>
        /// Unlike StartFight, the seed here comes from the caller rather than from
        /// FightCommonStatus.
        /// </summary>
        public void EndFight(int seed, bool finished, bool win)
        {
            FightEndRecord record = FightRecordFactory.Create(FightRecordType.FightEnd) as FightEndRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.Seed = seed;
                record.Finished = finished;
                record.Win = win;
                AddRecord(record);
            }
        }

        public void AddCharacter(Client.Character.CharacterBaseData data)
        {
            // A null character is skipped silently and no record is written.
            if (data == null) return;
            InitCharacterRecord record = FightRecordFactory.Create(FightRecordType.InitCharacter) as InitCharacterRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.Data.CopyFrom(data);
                AddRecord(record);
            }
        }

        public void RemoveCharacter(int characterId)
        {

        }

        public void AddSkill(int characterId, int skillId, int level)
        {
            AddSkillRecord record = FightRecordFactory.Create(FightRecordType.AddSkill) as AddSkillRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CharacterId = characterId;
                record.SkillId = skillId;
                record.SkillLevel = level;
                AddRecord(record);
            }
        }

        public void AddBuff(int characterId, int buffId, double baseDamage)
        {
            AddBuffRecord record = FightRecordFactory.Create(FightRecordType.AddBuff) as AddBuffRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CharacterId = characterId;
                record.BuffId = buffId;
                record.BaseDamage = baseDamage;
                AddRecord(record);
            }
        }

        public void RemoveBuff(int characterId, int buffId, double baseDamage)
        {
            RemoveBuffRecord record = FightRecordFactory.Create(FightRecordType.RemoveBuff) as RemoveBuffRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CharacterId = characterId;
                record.BuffId = buffId;
                record.BaseDamage = baseDamage;
                AddRecord(record);
            }
        }

        /// <summary>
        /// verifyValue is stored as ClientValue, a double here, while ValidateDamage stores a long.
        /// </summary>
        public void ValidateBuff(int casterId, int receiverId, int numericalCasterId, int skillId, int skillLevel, int effectFightDataId, double verifyValue)
        {
            BuffVerifyRecord record = FightRecordFactory.Create(FightRecordType.BuffVerify) as BuffVerifyRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CasterId = casterId;
                record.ReceiverId = receiverId;
                record.SkillId = skillId;
                record.SkillLevel = skillLevel;
                record.EffectFightDataId = effectFightDataId;
                record.ClientValue = verifyValue;
                AddRecord(record);
            }
        }

        public void ValidateDamage(int casterId, int receiverId, int skillId, int skillLevel, int effectFightDataId, long verifyValue)
        {
            DamageVerifyRecord record = FightRecordFactory.Create(FightRecordType.DamageVerify) as DamageVerifyRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CasterId = casterId;
                record.ReceiverId = receiverId;
                record.SkillId = skillId;
                record.SkillLevel = skillLevel;
                record.EffectFightDataId = effectFightDataId;
                record.ClientValue = verifyValue;
                AddRecord(record);
            }
        }

        /// <summary>
        /// casterId is stored as the record's CharacterId. min, max and the relative and absolute
        /// bounds are copied as given, with no range checks.
        /// </summary>
        public void SyncHP(int casterId, double min, double max, long value,float minRelative,double minAbsolute,float maxRelative,double maxAbsolute)
        {
            SyncHPRecord record = FightRecordFactory.Create(FightRecordType.SyncHP) as SyncHPRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CharacterId = casterId;
                record.Min = min;
                record.Max = max;
                record.Value = value;
                record.MinRelative = minRelative;
                record.MinAbsolute = minAbsolute;
                record.MaxRelative = maxRelative;
                record.MaxAbsolute = maxAbsolute;
                AddRecord(record);
            }
        }

        public void ApplyFightPowerSuppress(int casterId, float damageAddRate, float damageReduceRate, float shieldDamageAddRate, float shieldDamageReduceRate)
        {
            FightPowerSuppressRecord record = FightRecordFactory.Create(FightRecordType.FightPowerSuppress) as FightPowerSuppressRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.CharacterId = casterId;
                record.DamageAddRate = damageAddRate;
                record.DamageReduceRate = damageReduceRate;
                record.ShieldDamageAddRate = shieldDamageAddRate;
                record.ShieldDamageReduceRate = shieldDamageReduceRate;
                AddRecord(record);
            }
        }

        public void ChangeAttribute(int casterId, int receiverId, int skillId, int skillLevel, int effectFightDataId, bool isStart)
        {
            ChangeAttributeRecord record = FightRecordFactory.Create(FightRecordType.ChangeAttribute) as ChangeAttributeRecord;
            if (record != null)
            {
                record.Time = FightCoreMan.Instance.Time;
                record.ReceiverId = receiverId;
                record.SkillId = skillId;
                record.SkillLevel = skillLevel;
                record.EffectFightDataId = effectFightDataId;
                record.IsStart = isStart;
                AddRecord(record);
            }
        }

        /// <summary>
        /// Serializes into an in-memory stream first, then exports the complete byte array to path
        /// in one ExportTools call.
        /// </summary>
        public void WriteBinary(string path)
        {
            using (Unique.MemoryTributary stream = new Unique.MemoryTributary())
            {
                WriteBinary(stream);

                byte[] bs = stream.ToArray();
                Unique.ExportTools.ExportBytes(bs, path);
            }
        }

        /// <summary>
        /// Layout: a 32-bit record count, written little-endian by BinaryWriter, followed by each
        /// record's own WriteBinary output in list order. An empty list yields only the count 0.
        /// </summary>
        void WriteBinary(Stream stream)
        {
            using (BinaryWriter bw = new BinaryWriter(stream))
            {
                bw.Write(records.Count);
                foreach (FightRecord record in records)
                {
                    record.WriteBinary(bw);
                }
            }
        }

        void AddRecord(FightRecord record)
        {
            // Null records are ignored, which keeps nulls out of the list that ClearRecord and
            // WriteBinary iterate.
            if (record == null) return;
            records.Add(record);
            // In realtime mode each record is validated as soon as it is appended, so validation
            // order matches list order.
            if (FightRecordMan.Instance.Realtime)
            {
                FightValidationMan.Instance.Validate(record);
            }
        }

        /// <summary>
        /// Kept in insertion order, which is also the order of serialization.
        /// </summary>
        private List<FightRecord> records = new List<FightRecord>();
    }
}
