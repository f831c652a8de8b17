/*
 * Base types and pooled factory for fight log records. Every record is written as its type id,
 * then Time, then its own fields. CreateReadBinary reads the id, takes a pooled instance of the
 * matching class and lets ReadBinary read the rest. ProcessRecord entries change server state, and
 * VerifyRecord entries report whether the client agrees with the server's replay. Records are
 * spawned from per-type pools and are returned through Recycle.
 */
using System;
using System.IO;
using System.Collections.Generic;
using CALTAVIA;
using Unique;

namespace FFFightServer
{
	public abstract class FightRecord : Unique.IPoolItem, IDisposable
	{
		public FightRecordType RecordType;
		public float Time;
		/// <summary>
		/// Log format version; FightStartRecord rejects a log whose Ver differs.
		/// </summary>
		public static int Version = 9;

		protected FightRecord(FightRecordType recordType)
		{
			this.RecordType = recordType;
		}

		/// <summary>
		/// Does not read the type id, because the factory has already read it to choose the
		/// subclass.
		/// </summary>
		public virtual void ReadBinary(BinaryReader reader)
		{
			this.Time = reader.ReadSingle();
		}

		/// <summary>
		/// Writes the type id first, which is what CreateReadBinary expects to read.
		/// </summary>
		public virtual void WriteBinary(BinaryWriter writer)
		{
			writer.Write((int)this.RecordType);
			writer.Write(this.Time);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Empty, so a recycled record keeps its old field values until the next ReadBinary
		/// overwrites them.
		/// </summary>
		public void OnPreRecycle()
		{
		}
	}
	abstract class ProcessRecord : FightRecord
	{
		public abstract void Process(FightValidationCore core);
		
		protected ProcessRecord(FightRecordType recordType) : base(recordType)
		{			
		}
	}

	abstract class VerifyRecord : FightRecord
	{
		public abstract bool Verify(FightValidationCore core);
		
		protected VerifyRecord(FightRecordType recordType):base(recordType)
		{			
		}
	}

	static class FightRecordFactory
	{
		/// <summary>
		/// One pool per concrete record type, keyed by the int value of FightRecordType.
		/// </summary>
		private static readonly Dictionary<int, Unique.Pool<FightRecord>> _pools;

		static FightRecordFactory()
		{
			_pools = new Dictionary<int, Unique.Pool<FightRecord>>();
			Init();
		}

		/// <summary>
		/// A new record type needs an entry here, or Create and Recycle log an error for it.
		/// </summary>
		private static void Init()
		{
			_pools.Add((int)FightRecordType.FightStart, new Unique.Pool<FightRecord>(() => new FightStartRecord()));
			_pools.Add((int)FightRecordType.FightEnd, new Unique.Pool<FightRecord>(() => new FightEndRecord()));
			_pools.Add((int)FightRecordType.InitCharacter, new Unique.Pool<FightRecord>(() => new InitCharacterRecord()));
			_pools.Add((int)FightRecordType.AddSkill, new Unique.Pool<FightRecord>(() => new AddSkillRecord()));
			_pools.Add((int)FightRecordType.AddBuff, new Unique.Pool<FightRecord>(() => new AddBuffRecord()));
			_pools.Add((int)FightRecordType.RemoveBuff, new Unique.Pool<FightRecord>(() => new RemoveBuffRecord()));
			_pools.Add((int)FightRecordType.BuffVerify, new Unique.Pool<FightRecord>(() => new BuffVerifyRecord()));
			_pools.Add((int)FightRecordType.DamageVerify, new Unique.Pool<FightRecord>(() => new DamageVerifyRecord()));
			_pools.Add((int)FightRecordType.FightPowerSuppress, new Unique.Pool<FightRecord>(() => new FightPowerSuppressRecord()));
			_pools.Add((int)FightRecordType.ChangeAttribute, new Unique.Pool<FightRecord>(() => new ChangeAttributeRecord()));
			_pools.Add((int)FightRecordType.SyncHP, new Unique.Pool<FightRecord>(() => new SyncHPRecord()));
		}

		/// <summary>
		/// Returns null for an unregistered type id, with the reader left just after the id, so the
		/// remaining bytes cannot be parsed.
		/// </summary>
		public static FightRecord CreateReadBinary(BinaryReader reader)
		{
			FightRecordType recordType = (FightRecordType) reader.ReadInt32();
			FightRecord result = Create(recordType);
			if(result != null){
				result.ReadBinary(reader);
			}
			return result;
		}

		public static FightRecord Create(FightRecordType recordType)
		{
			int idx = (int) recordType;
			Unique.Pool<FightRecord> pool = _pools.GetEx(idx);
			if (pool != null) {
                return pool.Spawn();
			} else {
				LogMan.Error("FightRecordFactory: no pool of {0}", recordType);
				return null;
			}
		}

		/// <summary>
		/// The pool is chosen by the record's own RecordType.
		/// </summary>
		public static void Recycle(FightRecord record)
		{
			int idx = (int) record.RecordType;
			Unique.Pool<FightRecord> pool = _pools.GetEx(idx);
			if (pool != null) {
				pool.Recycle(record);
			} else {
				LogMan.Error("FightRecordFactory: no pool of {0}", record.RecordType);
			}
		}
	}
}
