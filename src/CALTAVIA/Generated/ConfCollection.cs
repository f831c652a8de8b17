/*
 * Converts int-keyed ObjectDictionary config tables to and from a binary stream, with one class
 * per value type. Each writer emits a presence flag, then the entry count, then each key followed
 * by its value as written by that value type's own serializer. Each reader consumes the same
 * fields in the same order and rebuilds the dictionary with the shared Int32EqualityComparer
 * instance. Classes that implement IConfigSerializer expose object-typed Read and Write that cast
 * and forward to the static typed methods. The LuaWrite methods keep the same framing but hand
 * each value to the element serializer's LuaWrite. Nothing in the stream names the type, so a
 * reader must be paired with bytes produced by the matching writer.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfPeakTournamentDailyProtectionSerializer : IConfigSerializer
	{
		/// <summary>
		/// No per-field metadata is supplied for a whole dictionary; its layout is fixed entirely
		/// by the static Read and Write below.
		/// </summary>
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Callers that hold only an IConfigSerializer come through here and receive the typed
		/// dictionary boxed as object, or null when the stream's flag is false.
		/// </summary>
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		/// <summary>
		/// The cast throws InvalidCastException for an object of any other type. Because the method
		/// can return null, ObjectDictionary is a reference type, so a null argument passes the
		/// cast and is written as a single false flag.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPeakTournamentDailyProtection>)o);
		}
		public static ObjectDictionary<int, ConfPeakTournamentDailyProtection> Read(System.IO.BinaryReader o)
		{
			// A false flag means Write was given null. Returning here without reading a count
			// keeps the stream aligned, because the null case writes nothing after the flag.
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPeakTournamentDailyProtection> result = null;
			// The count is the four little-endian bytes that Write took from d.Count. It bounds
			// the loop exactly, so a table with 0 entries yields an empty, non-null dictionary
			// rather than null.
			int count = o.ReadInt32();
			// The dictionary is presized to the stream's count, and every reader in this file
			// passes the same singleton comparer for its int keys.
			result = new ObjectDictionary<int, ConfPeakTournamentDailyProtection>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				// The key must be read before the value because Write emits them in that order;
				// swapping the two reads would misalign every following byte.
				int key = o.ReadInt32();
				ConfPeakTournamentDailyProtection value = ConfPeakTournamentDailyProtectionSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPeakTournamentDailyProtection> d)
		{
			// Worked layout for keys 3 and 7: 01, then 02 00 00 00, then 03 00 00 00 plus value
			// bytes, then 07 00 00 00 plus value bytes. An empty dictionary takes five bytes: 01
			// 00 00 00 00.
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			// Entries go out in whatever order d.Keys enumerates. Read does not depend on that
			// order, because each entry carries its own key.
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// Each value is fetched by key and written by the element serializer, whose Read
				// must consume exactly the bytes written here for the next key to line up.
				ConfPeakTournamentDailyProtectionSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPeakTournamentLoseStreakSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPeakTournamentLoseStreak>)o);
		}
		/// <summary>
		/// If the stream ends before the flag, the count or any entry is complete, BinaryReader
		/// throws EndOfStreamException and no partial dictionary is returned.
		/// </summary>
		public static ObjectDictionary<int, ConfPeakTournamentLoseStreak> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPeakTournamentLoseStreak> result = null;
			// A stream from the matching Write holds exactly this many key/value pairs after the
			// count, so Read leaves the reader just past this table, ready for whatever field
			// follows.
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPeakTournamentLoseStreak>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPeakTournamentLoseStreak value = ConfPeakTournamentLoseStreakSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPeakTournamentLoseStreak> d)
		{
			// Returning right after the flag makes a null table exactly one byte long, which
			// Read's early null return consumes without touching any later data.
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPeakTournamentLoseStreakSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPeakTournamentMissionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPeakTournamentMission>)o);
		}
		public static ObjectDictionary<int, ConfPeakTournamentMission> Read(System.IO.BinaryReader o)
		{
			// The same flag check guards this table; only a nonzero flag byte leads on to a count.
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPeakTournamentMission> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPeakTournamentMission>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPeakTournamentMission value = ConfPeakTournamentMissionSerializer.Read(o);
				// Each entry keeps the key stored in the stream; the loop index i only counts
				// entries and is never used as a key.
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPeakTournamentMission> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			// The count goes out before any entry so that Read can size the dictionary and know
			// when to stop, because no end marker follows the last entry.
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPeakTournamentMissionSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPeakTournamentRankSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// Unlike the static Write, this entry point accepts any object; a mismatched table
			// type fails at the cast, before any byte is written.
			Write(writer, (ObjectDictionary<int, ConfPeakTournamentRank>)o);
		}
		public static ObjectDictionary<int, ConfPeakTournamentRank> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPeakTournamentRank> result = null;
			int count = o.ReadInt32();
			// Keys are plain ints compared through the shared Int32EqualityComparer, so two tables
			// read with the same key hold their values under equal keys.
			result = new ObjectDictionary<int, ConfPeakTournamentRank>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPeakTournamentRank value = ConfPeakTournamentRankSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPeakTournamentRank> d)
		{
			o.Write(d != null);
			// A null table writes only the false flag, so the stream stays readable by the static
			// Read above.
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPeakTournamentRankSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPeakTournamentRobotSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// Forwarding to the static overload keeps a single byte layout whether the caller has
			// the concrete type or only the interface.
			Write(writer, (ObjectDictionary<int, ConfPeakTournamentRobot>)o);
		}
		public static ObjectDictionary<int, ConfPeakTournamentRobot> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPeakTournamentRobot> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPeakTournamentRobot>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// The robot values are parsed by their own serializer directly from the shared
				// reader, with no length prefix, so their size is whatever that Read consumes.
				ConfPeakTournamentRobot value = ConfPeakTournamentRobotSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPeakTournamentRobot> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// The static Write uses no state, so the same class can serialize any number of
				// robot tables in sequence on one writer.
				ConfPeakTournamentRobotSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPeakTournamentRobotWeightSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// A table of a different value type with int keys still fails this cast, because the
			// generic argument is part of the type.
			Write(writer, (ObjectDictionary<int, ConfPeakTournamentRobotWeight>)o);
		}
		public static ObjectDictionary<int, ConfPeakTournamentRobotWeight> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPeakTournamentRobotWeight> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPeakTournamentRobotWeight>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// Weight values are read one at a time in stream order, and each key is added as
				// soon as its value is parsed.
				ConfPeakTournamentRobotWeight value = ConfPeakTournamentRobotWeightSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPeakTournamentRobotWeight> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPeakTournamentRobotWeightSerializer.Write(o, d[key]);
			}
		}
	}
	/// <summary>
	/// Only a writer exists for pet gallery tables; this class offers no Read and does not
	/// implement IConfigSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfPetGallerySerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetGallery> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// The framing bytes match Write elsewhere in this file, but each value is produced
				// by ConfPetGallerySerializer.LuaWrite, so the value bytes follow that method's
				// format.
				ConfPetGallerySerializer.LuaWrite(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetLevelRuleSerializer
	{
		/// <summary>
		/// Level rule tables are written through the same flag, count and key framing, delegating
		/// each value to ConfPetLevelRuleSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetLevelRule> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetLevelRuleSerializer.LuaWrite(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetLotteryProbabilitySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPetLotteryProbability>)o);
		}
		public static ObjectDictionary<int, ConfPetLotteryProbability> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPetLotteryProbability> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPetLotteryProbability>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// Lottery probability values come from their element serializer, which must read
				// the same fields the matching Write emitted.
				ConfPetLotteryProbability value = ConfPetLotteryProbabilitySerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetLotteryProbability> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetLotteryProbabilitySerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetLotterySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPetLottery>)o);
		}
		public static ObjectDictionary<int, ConfPetLottery> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPetLottery> result = null;
			int count = o.ReadInt32();
			// The capacity comes straight from the stream's count, so the dictionary is sized for
			// every lottery entry before the first one is added.
			result = new ObjectDictionary<int, ConfPetLottery>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPetLottery value = ConfPetLotterySerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetLottery> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetLotterySerializer.Write(o, d[key]);
			}
		}
	}
	/// <summary>
	/// This class only writes panning attribute tables; with no reader here, the bytes it produces
	/// are consumed elsewhere.
	/// </summary>
	public class ObjectDictionary_Int32_ConfPetPanningAttrsSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetPanningAttrs> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetPanningAttrsSerializer.LuaWrite(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetPanningCountSerializer
	{
		/// <summary>
		/// A null count table produces one false byte; otherwise the count of entries precedes the
		/// key/value pairs.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetPanningCount> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetPanningCountSerializer.LuaWrite(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetPanningQualitySerializer
	{
		/// <summary>
		/// Each quality value follows its int key immediately in the stream.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetPanningQuality> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetPanningQualitySerializer.LuaWrite(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetPanningValueRangeSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetPanningValueRange> d)
		{
			// The presence flag comes first even for an empty range table, so an empty table and a
			// null table differ by the four count bytes.
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetPanningValueRangeSerializer.LuaWrite(o, d[key]);
			}
		}
	}
	/// <summary>
	/// Unlike the LuaWrite-only classes, this one both writes a Lua form and implements
	/// IConfigSerializer for the binary round trip.
	/// </summary>
	public class ObjectDictionary_Int32_ConfPetSerializer : IConfigSerializer
	{
		/// <summary>
		/// The framing is the same as Write's, but values pass through ConfPetSerializer.LuaWrite,
		/// so nothing shown here reads this output back with Read.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPet> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetSerializer.LuaWrite(o, d[key]);
			}
		}
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPet>)o);
		}
		public static ObjectDictionary<int, ConfPet> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPet> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPet>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// ConfPetSerializer.Read is paired with ConfPetSerializer.Write, not with
				// LuaWrite, so only Write output belongs in this reader's stream.
				ConfPet value = ConfPetSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPet> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPetStarSerializer : IConfigSerializer
	{
		/// <summary>
		/// Star tables also offer both forms; choose this method or Write according to which reader
		/// will consume the stream.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetStar> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPetStarSerializer.LuaWrite(o, d[key]);
			}
		}
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPetStar>)o);
		}
		public static ObjectDictionary<int, ConfPetStar> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPetStar> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfPetStar>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// Each star value is read right after its key; a value serializer that reads too
				// few or too many bytes misplaces every later key.
				ConfPetStar value = ConfPetStarSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPetStar> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// Values come from the indexer for each enumerated key, pairing each written key
				// with its own value.
				ConfPetStarSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPopupTransformStatusSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPopupTransformStatus>)o);
		}
		public static ObjectDictionary<int, ConfPopupTransformStatus> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPopupTransformStatus> result = null;
			int count = o.ReadInt32();
			// The dictionary starts empty with room for count entries and is filled by Add in
			// stream order.
			result = new ObjectDictionary<int, ConfPopupTransformStatus>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPopupTransformStatus value = ConfPopupTransformStatusSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPopupTransformStatus> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// After the loop the writer sits just past the last value, where the next table or
				// field begins.
				ConfPopupTransformStatusSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPrestigeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// The cast fixes the value type to ConfPrestige; a prestige upgrade table passed here
			// would fail.
			Write(writer, (ObjectDictionary<int, ConfPrestige>)o);
		}
		public static ObjectDictionary<int, ConfPrestige> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPrestige> result = null;
			int count = o.ReadInt32();
			// The keys written by Write come straight from the dictionary, so the rebuilt table
			// uses the same int keys as the one that was saved.
			result = new ObjectDictionary<int, ConfPrestige>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPrestige value = ConfPrestigeSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPrestige> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfPrestigeSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfPrestigeUpgradeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfPrestigeUpgrade>)o);
		}
		public static ObjectDictionary<int, ConfPrestigeUpgrade> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfPrestigeUpgrade> result = null;
			int count = o.ReadInt32();
			// For a count of zero this constructs an empty dictionary and skips the loop, so the
			// table is non-null but has no entries.
			result = new ObjectDictionary<int, ConfPrestigeUpgrade>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfPrestigeUpgrade value = ConfPrestigeUpgradeSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfPrestigeUpgrade> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// Upgrade values are written in full by their own serializer before the next key
				// is emitted.
				ConfPrestigeUpgradeSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfRandomDropAwardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfRandomDropAward>)o);
		}
		public static ObjectDictionary<int, ConfRandomDropAward> Read(System.IO.BinaryReader o)
		{
			// The flag byte is the only thing that separates a missing drop award table from one
			// that is present but empty.
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfRandomDropAward> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfRandomDropAward>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				ConfRandomDropAward value = ConfRandomDropAwardSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRandomDropAward> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// Every award entry costs four key bytes plus whatever
				// ConfRandomDropAwardSerializer.Write emits for its value.
				ConfRandomDropAwardSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfRandomDungeonFightPowerMatchSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// The value type here is referred to as Metadata.ConfRandomDungeonFightPowerMatch,
			// while its element serializer is named without the qualifier; both forms must resolve
			// to the same type for Read and Write to pair up.
			Write(writer, (ObjectDictionary<int, Metadata.ConfRandomDungeonFightPowerMatch>)o);
		}
		public static ObjectDictionary<int, Metadata.ConfRandomDungeonFightPowerMatch> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, Metadata.ConfRandomDungeonFightPowerMatch> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, Metadata.ConfRandomDungeonFightPowerMatch>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// Entries are parsed by ConfRandomDungeonFightPowerMatchSerializer.Read and stored
				// under the int key read just before each one.
				Metadata.ConfRandomDungeonFightPowerMatch value = ConfRandomDungeonFightPowerMatchSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, Metadata.ConfRandomDungeonFightPowerMatch> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfRandomDungeonFightPowerMatchSerializer.Write(o, d[key]);
			}
		}
	}
	public class ObjectDictionary_Int32_ConfRestaurantLevelEffectSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// This cast is the only type check on the interface path; the static Write itself
			// accepts only the typed dictionary.
			Write(writer, (ObjectDictionary<int, ConfRestaurantLevelEffect>)o);
		}
		public static ObjectDictionary<int, ConfRestaurantLevelEffect> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			ObjectDictionary<int, ConfRestaurantLevelEffect> result = null;
			int count = o.ReadInt32();
			result = new ObjectDictionary<int, ConfRestaurantLevelEffect>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; ++i)
			{
				int key = o.ReadInt32();
				// Level effect values are read in the order they were written; the order in which
				// the keys were enumerated does not matter once each entry is added.
				ConfRestaurantLevelEffect value = ConfRestaurantLevelEffectSerializer.Read(o);
				result.Add(key, value);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRestaurantLevelEffect> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// Each effect's bytes follow its key directly, with no per-entry length, so the
				// stream can only be parsed sequentially from the table's flag.
				ConfRestaurantLevelEffectSerializer.Write(o, d[key]);
			}
		}
	}
}
