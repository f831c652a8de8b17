/*
 * Converts arrays of config records to and from a binary stream, one class per element type, and
 * hands each element to that element type's own serializer. Every array is framed the same way: a
 * bool presence flag, then, only when the flag is true, an Int32 count followed by the elements in
 * index order. Read must consume exactly the bytes Write produced, in the same order, or every
 * value after it in the stream shifts. The IConfigSerializer members cast between object and the
 * typed array and forward to the static Read and Write. Two classes also offer LuaWrite, which
 * keeps the same framing but writes elements through the element serializer's LuaWrite.
 */
using System.IO;

using CALTAVIA.Generated;



namespace CALTAVIA.Generated{
	/// <summary>
	/// Serializes ConfCommonAttrSetPack arrays and is one of the two classes here that has both a
	/// Write and a LuaWrite path.
	/// </summary>
	public class ArrayConfCommonAttrSetPackSerializer : IConfigSerializer
	{

		/// <summary>
		/// Writes the same flag and count as Write, so the two outputs differ only in how each
		/// element is encoded. Whatever reads this output must use a matching element reader,
		/// because the Read below always decodes elements through
		/// ConfCommonAttrSetPackSerializer.Read.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfCommonAttrSetPack[] d)
		{
			// The flag comes first so a reader can tell null from empty. A null array costs one
			// byte (00), while an empty array writes 01 followed by a zero count (00 00 00 00).
			o.Write(d != null);
			if (d == null) return;
			// BinaryWriter writes an Int32 as four little-endian bytes. For example, a
			// three-element array starts 01 03 00 00 00 and then holds the three encoded elements
			// back to back.
			int n = d.Length;
			o.Write(n);
			// Elements are written in index order with no separators or per-element lengths. Read
			// recovers the boundaries only because each element reader consumes exactly what its
			// writer emitted.
			for (int i = 0; i < n; ++i) {
				ConfCommonAttrSetPackSerializer.LuaWrite(o, d[i]);
			}
		
		}

		/// <summary>
		/// Array serializers describe no fields and return null here, so any code that walks Fields
		/// must handle null rather than an empty array.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }

		/// <summary>
		/// Lets callers that hold only an IConfigSerializer read this array type. The typed array
		/// comes back as object, or as null when the stream held a false presence flag.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		/// <summary>
		/// A null object casts to a null array and is written as the single false byte. An object
		/// of any other type makes the cast throw InvalidCastException before anything is written.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCommonAttrSetPack[])o);
		}

		/// <summary>
		/// Mirrors Write step by step: it reads the flag, then the count, then that many elements.
		/// </summary>
		public static ConfCommonAttrSetPack[] Read(BinaryReader o)
		{
			// With a false flag, no count follows in the stream, so the method returns at once
			// without reading further.
			if (!o.ReadBoolean()) return null;
			ConfCommonAttrSetPack[] d = null;
					// The count is read directly after the flag. A negative value makes the array
					// creation below throw OverflowException, and a very large one is allocated
					// before any element is read.
					int n = o.ReadInt32();
			d = new ConfCommonAttrSetPack[n];
			for (int i = 0; i < n; ++i) {
				// Any exception from an element reader, such as EndOfStreamException on truncated
				// data, propagates out, and the partly filled array is dropped.
				d[i] = ConfCommonAttrSetPackSerializer.Read(o);
			}
			// For a zero count the loop never runs, and an empty, non-null array is returned. This
			// keeps the null/empty distinction that Write encoded.
			return d;
		
		}

		/// <summary>
		/// Uses the same framing as LuaWrite but encodes elements with
		/// ConfCommonAttrSetPackSerializer.Write, which is the format the Read above expects.
		/// </summary>
		public static void Write(BinaryWriter o, ConfCommonAttrSetPack[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfCommonAttrSetPackSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfCommonIcon arrays. It has only the Read and Write pair and no LuaWrite.
	/// </summary>
	public class ArrayConfCommonIconSerializer : IConfigSerializer
	{

		/// <summary>
		/// Returns null for the same reason as the other array serializers here: the array has no
		/// named fields of its own.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCommonIcon[])o);
		}

		/// <summary>
		/// The result's length equals the count stored in the stream, not any length known
		/// elsewhere, so a stale file yields a differently sized array.
		/// </summary>
		public static ConfCommonIcon[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCommonIcon[] d = null;
					int n = o.ReadInt32();
			d = new ConfCommonIcon[n];
			for (int i = 0; i < n; ++i) {
				// Each slot is filled from ConfCommonIconSerializer.Read, so this method's output
				// depends entirely on that reader's format.
				d[i] = ConfCommonIconSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfCommonIcon[] d)
		{
			// When d is null only the false flag is written, so no count or elements follow for
			// this array.
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfCommonIconSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfCost arrays and, like the ConfCommonAttrSetPack class, provides a LuaWrite path
	/// next to Write.
	/// </summary>
	public class ArrayConfCostSerializer : IConfigSerializer
	{

		/// <summary>
		/// Framing matches Write: a flag, then the count and elements. Only the element encoding
		/// switches to ConfCostSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfCost[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfCostSerializer.LuaWrite(o, d[i]);
			}
		
		}

		/// <summary>
		/// Null field metadata, as for every array serializer in this group.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCost[])o);
		}

		/// <summary>
		/// The elements of the returned array are whatever ConfCostSerializer.Read produces.
		/// </summary>
		public static ConfCost[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCost[] d = null;
					int n = o.ReadInt32();
			d = new ConfCost[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfCostSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfCost[] d)
		{
			// The presence flag is written before the null check, so the stream always gets at
			// least one byte for this array.
			o.Write(d != null);
			if (d == null) return;
			// The count is taken from d.Length at write time, and the loop writes exactly that
			// many elements.
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfCostSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// The element type is nested inside ConfCrystalTransportConst. Its element serializer's name
	/// joins the outer and inner type names with an underscore.
	/// </summary>
	public class ArrayConfCrystalTransportConst_ConfCrystalTransportQualitySerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast needs the nested array type exactly. An array of some other element type
			// throws here.
			Write(writer, (ConfCrystalTransportConst.ConfCrystalTransportQuality[])o);
		}

		public static ConfCrystalTransportConst.ConfCrystalTransportQuality[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCrystalTransportConst.ConfCrystalTransportQuality[] d = null;
					// A stream of n zero-length elements cannot occur, because every element still
					// takes whatever bytes its own reader consumes.
					int n = o.ReadInt32();
			d = new ConfCrystalTransportConst.ConfCrystalTransportQuality[n];
			for (int i = 0; i < n; ++i) {
				// Each element is read by
				// ConfCrystalTransportConst_ConfCrystalTransportQualitySerializer, which must
				// match the element Write used in the method below.
				d[i] = ConfCrystalTransportConst_ConfCrystalTransportQualitySerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfCrystalTransportConst.ConfCrystalTransportQuality[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfCrystalTransportConst_ConfCrystalTransportQualitySerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfCycleTask.Show_Type_Weight type, using the same
	/// flag-count-elements framing.
	/// </summary>
	public class ArrayConfCycleTask_Show_Type_WeightSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCycleTask.Show_Type_Weight[])o);
		}

		public static ConfCycleTask.Show_Type_Weight[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCycleTask.Show_Type_Weight[] d = null;
					// Example: the bytes 01 02 00 00 00 give n = 2, so two Show_Type_Weight
					// elements are then read one after another.
					int n = o.ReadInt32();
			d = new ConfCycleTask.Show_Type_Weight[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfCycleTask_Show_Type_WeightSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfCycleTask.Show_Type_Weight[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				// Index 0 is written first, which Read relies on to restore the original element
				// order.
				ConfCycleTask_Show_Type_WeightSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfCycleTask.Sub_Cycle_Bonuses type.
	/// </summary>
	public class ArrayConfCycleTask_Sub_Cycle_BonusesSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCycleTask.Sub_Cycle_Bonuses[])o);
		}

		public static ConfCycleTask.Sub_Cycle_Bonuses[] Read(BinaryReader o)
		{
			// A zero flag byte ends this array's data at that byte, and the next value in the
			// stream begins immediately after it.
			if (!o.ReadBoolean()) return null;
			ConfCycleTask.Sub_Cycle_Bonuses[] d = null;
					int n = o.ReadInt32();
			d = new ConfCycleTask.Sub_Cycle_Bonuses[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfCycleTask_Sub_Cycle_BonusesSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfCycleTask.Sub_Cycle_Bonuses[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			// The count is written before any element so that Read can allocate the whole array up
			// front.
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfCycleTask_Sub_Cycle_BonusesSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfDataMonsterAttOfLevel arrays.
	/// </summary>
	public class ArrayConfDataMonsterAttOfLevelSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfDataMonsterAttOfLevel[])o);
		}

		public static ConfDataMonsterAttOfLevel[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfDataMonsterAttOfLevel[] d = null;
					// The count is a signed Int32, so at most int.MaxValue elements can be
					// described, and that is also the limit of d.Length on the write side.
					int n = o.ReadInt32();
			d = new ConfDataMonsterAttOfLevel[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfDataMonsterAttOfLevelSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfDataMonsterAttOfLevel[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfDataMonsterAttOfLevelSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfDataMonsterAttributeMatch arrays.
	/// </summary>
	public class ArrayConfDataMonsterAttributeMatchSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfDataMonsterAttributeMatch[])o);
		}

		public static ConfDataMonsterAttributeMatch[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfDataMonsterAttributeMatch[] d = null;
					int n = o.ReadInt32();
			d = new ConfDataMonsterAttributeMatch[n];
			for (int i = 0; i < n; ++i) {
				// Reading stops after n elements, and any bytes that follow belong to the next
				// value in the stream.
				d[i] = ConfDataMonsterAttributeMatchSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfDataMonsterAttributeMatch[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfDataMonsterAttributeMatchSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfDataRobotHeroAttOfLevel arrays.
	/// </summary>
	public class ArrayConfDataRobotHeroAttOfLevelSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfDataRobotHeroAttOfLevel[])o);
		}

		public static ConfDataRobotHeroAttOfLevel[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfDataRobotHeroAttOfLevel[] d = null;
					int n = o.ReadInt32();
			d = new ConfDataRobotHeroAttOfLevel[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfDataRobotHeroAttOfLevelSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfDataRobotHeroAttOfLevel[] d)
		{
			// Write and Read must be changed together. Adding or reordering anything in this
			// framing breaks every stream already written.
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfDataRobotHeroAttOfLevelSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfDrop.Drop type.
	/// </summary>
	public class ArrayConfDrop_DropSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfDrop.Drop[])o);
		}

		public static ConfDrop.Drop[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfDrop.Drop[] d = null;
					int n = o.ReadInt32();
			d = new ConfDrop.Drop[n];
			for (int i = 0; i < n; ++i) {
				// Elements are produced by ConfDrop_DropSerializer.Read, which is separate from
				// the ConfDungeonMoneyDrop.Drop reader used further down, even though both inner
				// types share the name Drop.
				d[i] = ConfDrop_DropSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfDrop.Drop[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfDrop_DropSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of ConfDungeonMoneyDrop.Drop, a different nested type from ConfDrop.Drop.
	/// </summary>
	public class ArrayConfDungeonMoneyDrop_DropSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast target is ConfDungeonMoneyDrop.Drop[], so passing a ConfDrop.Drop[] here
			// throws InvalidCastException.
			Write(writer, (ConfDungeonMoneyDrop.Drop[])o);
		}

		public static ConfDungeonMoneyDrop.Drop[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfDungeonMoneyDrop.Drop[] d = null;
					int n = o.ReadInt32();
			d = new ConfDungeonMoneyDrop.Drop[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfDungeonMoneyDrop_DropSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfDungeonMoneyDrop.Drop[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfDungeonMoneyDrop_DropSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfDungeonStarAward arrays.
	/// </summary>
	public class ArrayConfDungeonStarAwardSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfDungeonStarAward[])o);
		}

		public static ConfDungeonStarAward[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfDungeonStarAward[] d = null;
					int n = o.ReadInt32();
			d = new ConfDungeonStarAward[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfDungeonStarAwardSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfDungeonStarAward[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			// Example: a four-element array writes 01 04 00 00 00 and then four encoded
			// ConfDungeonStarAward elements.
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfDungeonStarAwardSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfEffectSequence.Item type.
	/// </summary>
	public class ArrayConfEffectSequence_ItemSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEffectSequence.Item[])o);
		}

		public static ConfEffectSequence.Item[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEffectSequence.Item[] d = null;
					int n = o.ReadInt32();
			d = new ConfEffectSequence.Item[n];
			for (int i = 0; i < n; ++i) {
				// Stored order is kept as-is, since the loop assigns index i from the i-th element
				// in the stream.
				d[i] = ConfEffectSequence_ItemSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEffectSequence.Item[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEffectSequence_ItemSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfEidolonAttrValues arrays.
	/// </summary>
	public class ArrayConfEidolonAttrValuesSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEidolonAttrValues[])o);
		}

		public static ConfEidolonAttrValues[] Read(BinaryReader o)
		{
			// The flag is read even when the caller expects a non-null array, because it is always
			// present in the stream.
			if (!o.ReadBoolean()) return null;
			ConfEidolonAttrValues[] d = null;
					int n = o.ReadInt32();
			d = new ConfEidolonAttrValues[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEidolonAttrValuesSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEidolonAttrValues[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEidolonAttrValuesSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfEidolonCoupleLevel arrays.
	/// </summary>
	public class ArrayConfEidolonCoupleLevelSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEidolonCoupleLevel[])o);
		}

		public static ConfEidolonCoupleLevel[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEidolonCoupleLevel[] d = null;
					int n = o.ReadInt32();
			d = new ConfEidolonCoupleLevel[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEidolonCoupleLevelSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEidolonCoupleLevel[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				// Each element goes through ConfEidolonCoupleLevelSerializer.Write. This class
				// writes no per-element flag of its own.
				ConfEidolonCoupleLevelSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfEidolonCoupleLevelupCondition arrays.
	/// </summary>
	public class ArrayConfEidolonCoupleLevelupConditionSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEidolonCoupleLevelupCondition[])o);
		}

		public static ConfEidolonCoupleLevelupCondition[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEidolonCoupleLevelupCondition[] d = null;
					// An empty stream at this point makes ReadInt32 throw EndOfStreamException,
					// after the flag byte has already been consumed.
					int n = o.ReadInt32();
			d = new ConfEidolonCoupleLevelupCondition[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEidolonCoupleLevelupConditionSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEidolonCoupleLevelupCondition[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEidolonCoupleLevelupConditionSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfEidolonCoupleSkill arrays.
	/// </summary>
	public class ArrayConfEidolonCoupleSkillSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEidolonCoupleSkill[])o);
		}

		public static ConfEidolonCoupleSkill[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEidolonCoupleSkill[] d = null;
					int n = o.ReadInt32();
			d = new ConfEidolonCoupleSkill[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEidolonCoupleSkillSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEidolonCoupleSkill[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			// The count written here must equal the number of elements the loop writes, which
			// holds because both come from the same d.Length.
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEidolonCoupleSkillSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfEidolonExtraEffect arrays.
	/// </summary>
	public class ArrayConfEidolonExtraEffectSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEidolonExtraEffect[])o);
		}

		public static ConfEidolonExtraEffect[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEidolonExtraEffect[] d = null;
					int n = o.ReadInt32();
			d = new ConfEidolonExtraEffect[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEidolonExtraEffectSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEidolonExtraEffect[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEidolonExtraEffectSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfEidolonSkillSet.ConfEidolonSkill type.
	/// </summary>
	public class ArrayConfEidolonSkillSet_ConfEidolonSkillSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEidolonSkillSet.ConfEidolonSkill[])o);
		}

		public static ConfEidolonSkillSet.ConfEidolonSkill[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEidolonSkillSet.ConfEidolonSkill[] d = null;
					int n = o.ReadInt32();
			d = new ConfEidolonSkillSet.ConfEidolonSkill[n];
			for (int i = 0; i < n; ++i) {
				// Delegates to ConfEidolonSkillSet_ConfEidolonSkillSerializer.Read, so the inner
				// type's format is defined there.
				d[i] = ConfEidolonSkillSet_ConfEidolonSkillSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEidolonSkillSet.ConfEidolonSkill[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEidolonSkillSet_ConfEidolonSkillSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfEndlessChallengeMain.ExtraAwards type.
	/// </summary>
	public class ArrayConfEndlessChallengeMain_ExtraAwardsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEndlessChallengeMain.ExtraAwards[])o);
		}

		public static ConfEndlessChallengeMain.ExtraAwards[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEndlessChallengeMain.ExtraAwards[] d = null;
					int n = o.ReadInt32();
			d = new ConfEndlessChallengeMain.ExtraAwards[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEndlessChallengeMain_ExtraAwardsSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEndlessChallengeMain.ExtraAwards[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEndlessChallengeMain_ExtraAwardsSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles arrays of the nested ConfEndlessChallengeMain.LevelInfo type, which sits in the same
	/// outer type as ExtraAwards but has its own element serializer.
	/// </summary>
	public class ArrayConfEndlessChallengeMain_LevelInfoSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEndlessChallengeMain.LevelInfo[])o);
		}

		public static ConfEndlessChallengeMain.LevelInfo[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEndlessChallengeMain.LevelInfo[] d = null;
					int n = o.ReadInt32();
			d = new ConfEndlessChallengeMain.LevelInfo[n];
			for (int i = 0; i < n; ++i) {
				// Each LevelInfo is decoded by ConfEndlessChallengeMain_LevelInfoSerializer.Read,
				// in the order it was written.
				d[i] = ConfEndlessChallengeMain_LevelInfoSerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEndlessChallengeMain.LevelInfo[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEndlessChallengeMain_LevelInfoSerializer.Write(o, d[i]);
			}
		
		}
	}

	/// <summary>
	/// Handles ConfEnemyFightPowerProbability arrays, with the same framing as every other class in
	/// this group.
	/// </summary>
	public class ArrayConfEnemyFightPowerProbabilitySerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEnemyFightPowerProbability[])o);
		}

		public static ConfEnemyFightPowerProbability[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfEnemyFightPowerProbability[] d = null;
					// Example: the bytes 01 00 00 00 00 give n = 0, and an empty, non-null array
					// is returned.
					int n = o.ReadInt32();
			d = new ConfEnemyFightPowerProbability[n];
			for (int i = 0; i < n; ++i) {
				d[i] = ConfEnemyFightPowerProbabilitySerializer.Read(o);
			}
			return d;
		
		}

		public static void Write(BinaryWriter o, ConfEnemyFightPowerProbability[] d)
		{
			// As in every Write here, the flag byte is emitted first, and a null array produces
			// nothing after it.
			o.Write(d != null);
			if (d == null) return;
			int n = d.Length;
			o.Write(n);
			for (int i = 0; i < n; ++i) {
				ConfEnemyFightPowerProbabilitySerializer.Write(o, d[i]);
			}
		
		}
	}
}
