/*
 * Replays a recorded fight and checks it record by record with a small state machine. ReadBinary
 * loads the record list, AddCharacter and the skill-data loaders fill lookup tables, and Validate
 * then walks the records in order, handing this instance to each record's Verify or Process call.
 * A fight must open with a start record and close with an end record. Any record that does not fit
 * the current state switches the core to Failed, and the first such record is kept in
 * failedRecord. Skill fight data and characters are cached in dictionaries keyed by id.
 */
using System.IO;
using System.Collections.Generic;
using Client.Character;
using CALTAVIA.Fight;

namespace FFFightServer
{
    public class FightValidationCore
    {
        public enum State
        {
            Waiting,
            Fighting,
            Failed
        }

        public int GetVersion()
        {
            return FightRecord.Version;
        }

        public void Reset()
        {
            validateState = State.Waiting;
        }

        /// <summary>
        /// Replays the whole loaded list from a fresh Waiting state, so calling it again gives the
        /// same result for the same records and tables.
        /// </summary>
        public void Validate()
        {
            Reset();
            if (records != null)
            {
                for(int i=0;i<records.Count;++i)
                {
                    Validate(records[i]);
                }
            }
        }
        
        /// <summary>
        /// Waiting accepts only a FightStartRecord that verifies, which moves to Fighting. Fighting
        /// accepts an end record that verifies, which moves back to Waiting, a ProcessRecord, which
        /// is always accepted, or a VerifyRecord that verifies. Anything else falls through to the
        /// failure block.
        /// </summary>
        public void Validate(FightRecord record)
        {
            if (validateState == State.Waiting)
            {
                FightStartRecord startRecord = record as FightStartRecord;
                if (startRecord != null && startRecord.Verify(this))
                {
                    // A new fight clears the failure marker that an earlier fight left behind.
                    // Reset does not clear it.
                    failedRecord = null;
                    validateState = State.Fighting;
                    return;
                }
            }
            else if(validateState == State.Fighting)
            {
                if (record is FightEndRecord)
                {
                    if (((FightEndRecord)record).Verify(this))
                    {
                        validateState = State.Waiting;
                        return;
                    }
                }
                else if (record is ProcessRecord)
                {
                    ((ProcessRecord)record).Process(this);
                    return;
                }
                else if (record is VerifyRecord)
                {
                    if (((VerifyRecord)record).Verify(this))
                    {
                        return;
                    }
                }
            }
            // Failed is sticky: neither branch above matches it, so every later record lands here.
            // The error is logged and failedRecord is set only for the first failing record.
            if (validateState != State.Failed)
            {
                failedRecord = record;
                CALTAVIA.LogMan.Error("战斗验证失败：{0}", record.RecordType);
            }
            validateState = State.Failed;
        }

        public readonly Dictionary<int, SkillFightData> SkillFightDatas = new Dictionary<int, SkillFightData>();
        private readonly Dictionary<int, ServerCharacter> characters = new Dictionary<int, ServerCharacter>();
        /// <summary>
        /// Filled by ReadBinary. Entries are recycled into the factory before the list is replaced.
        /// </summary>
        private readonly List<FightRecord> records = new List<FightRecord>();

        public State validateState { get; private set; } = State.Waiting;
        public FightRecord failedRecord { get; private set; }
       
        
        public void ResetCharacters()
        {
            characters.Clear();
        }

        void RecycleRecords()
        {
            for(int i=0;i< records.Count;++i)
            {
                if (records[i] != null)
                    FightRecordFactory.Recycle(records[i]);
            }
            records.Clear();
        }

        /// <summary>
        /// Creates an empty ServerCharacter for an unknown id, so this never returns null. A lookup
        /// also adds that id to the table.
        /// </summary>
        public ServerCharacter GetCharacter(int characterId)
        {
            if(!characters.ContainsKey(characterId))
            {
                characters[characterId] = new ServerCharacter();
            }
            return characters[characterId];
        }

        /// <summary>
        /// Stores a copy, so later changes to the caller's object do not reach the validator. A
        /// repeated ID replaces the data on the same ServerCharacter.
        /// </summary>
        public void AddCharacter(CharacterBaseData data)
        {
            if (data == null) return;

            CharacterBaseData characterdata = new CharacterBaseData();
            characterdata.CopyFrom(data);
            ServerCharacter serverCharacter = GetCharacter(data.ID);
            serverCharacter.data = characterdata;
        }

        /// <summary>
        /// The format is an Int32 count followed by that many records. A count of zero or less
        /// leaves the list empty. Disposing the BinaryReader also closes the given stream.
        /// </summary>
        public void ReadBinary(Stream stream)
        {
            RecycleRecords();
            using (BinaryReader reader = new BinaryReader(stream))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    FightRecord record = FightRecordFactory.CreateReadBinary(reader);
                    records.Add(record);
                }
            }
        }

        public void ReadBinary(byte[] bytes)
        {
            ReadBinary(new MemoryStream(bytes));
        }

        /// <summary>
        /// A skill whose exporter result is null is not cached, so it is looked up again on the
        /// next call.
        /// </summary>
        public void LoadSkillFightData(int skillId)
        {
            if(!SkillFightDatas.ContainsKey(skillId))
            {
                SkillFightData skillFightData = SkillDataExporter.GetFightData(skillId);
                if (skillFightData != null)
                {
                    SkillFightDatas[skillId] =skillFightData;
                }
            }
        }

        /// <summary>
        /// Uses the same caching as LoadSkillFightData, then does a linear search for the first
        /// effect whose BaseData.ID matches. It returns null when the skill or the effect is
        /// missing.
        /// </summary>
        public EffectFightData GetEffectFightData(int skillId,int effectFightDataId)
        {
            SkillFightData skillFightData = null;
            if(SkillFightDatas.ContainsKey(skillId))
            {
                skillFightData = SkillFightDatas[skillId];
            }
            else
            {
                skillFightData = SkillDataExporter.GetFightData(skillId);
                if (skillFightData != null)
                {
                    SkillFightDatas[skillId] = skillFightData;
                }
            }

            if (skillFightData == null || skillFightData.EffectDatas == null)
                return null;

            for (int i = 0; i < skillFightData.EffectDatas.Count;++i)
            {
                EffectFightData effectFightData = skillFightData.EffectDatas[i];
                if (effectFightData != null && effectFightData.BaseData != null && effectFightData.BaseData.ID == effectFightDataId)
                {
                    
                    return effectFightData;
                }
            }
            return null;
        }

        /// <summary>
        /// Active skill data is tried first, with passive data as the fallback. The result is null
        /// if neither table has this id and level.
        /// </summary>
        public ISkillData GetSkillData(int skillId,int skillLevel)
        {
            ISkillData skillData = SkillDataManager.Instance.GetSkillData(skillId, skillLevel);

            if (skillData == null)
                skillData = SkillDataManager.Instance.GetPassiveSkillData(skillId, skillLevel);

            return skillData;

        }
    }
}
