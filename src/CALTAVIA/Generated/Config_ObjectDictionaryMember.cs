/*
 * Converts integer-keyed ObjectDictionary tables of config records to and from a binary stream,
 * with one serializer class per record type and the same wire layout in each. Each class keeps its
 * logic in static Read and Write methods, and its explicit IConfigSerializer members forward to
 * them so that code holding only the interface can pass untyped objects. The layout is a presence
 * byte, then an Int32 entry count, then that many pairs, each an Int32 key followed by a record
 * written by the matching record serializer. A Read must consume exactly what the matching Write
 * produced, in the same order, or every later value in the stream is misread. The season class
 * also has a LuaWrite variant that keeps this framing but changes how each record is encoded.
 */
using System.IO; 
using UnityEngine; 
using CALTAVIA;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Handles dictionaries of ConfTournamentDailyProtection records; the class has no fields, so
    /// one instance can serve any number of streams.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTournamentDailyProtectionSerializer : IConfigSerializer
	{

		/// <summary>
		/// Returns null rather than a field list, so callers reading this property get no per-field
		/// metadata for a dictionary type.
		/// </summary>
		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		/// <summary>
		/// Returns the typed result of the static Read as object; a stream whose presence byte is
		/// false yields null here as well.
		/// </summary>
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		/// <summary>
		/// The cast throws InvalidCastException when o is a non-null object of another type; a null
		/// o casts to null and is written as the single false presence byte.
		/// </summary>
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTournamentDailyProtection>)o);
		}

		/// <summary>
		/// Reads the layout that Write produces: a bool presence flag, an Int32 count, then count
		/// pairs. For example, bytes 01 then 02 00 00 00 followed by two key/record pairs give a
		/// two-entry dictionary. BinaryReader throws EndOfStreamException if the stream ends
		/// partway through.
		/// </summary>
		public static ObjectDictionary<int, ConfTournamentDailyProtection> Read(System.IO.BinaryReader o)
		{
			// A false flag means Write was given null, so null is returned and nothing more is
			// read for this dictionary.
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTournamentDailyProtection> d = null;
			// The count is the only thing that tells the loop how many pairs follow; nothing else
			// marks where this dictionary's data ends.
			int size = o.ReadInt32();   
			// The dictionary is created with the count just read and the shared Int32 comparer
			// before any entry is read.
			d = new ObjectDictionary<int, ConfTournamentDailyProtection>(size, Singleton<Int32EqualityComparer>.Instance);
   
			// A count of zero, or a negative count, makes this loop run zero times and leaves an
			// empty dictionary.
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTournamentDailyProtection tempvalue;
				 // The key must be read before the value, matching the order in which Write emits
				 // them.
				 tempkey = o.ReadInt32();
				 // The record serializer consumes however many bytes its record takes, which
				 // leaves the reader positioned at the next key.
				 tempvalue = ConfTournamentDailyProtectionSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		/// <summary>
		/// Writes one byte for the presence flag, then, for a non-null dictionary, four bytes of
		/// count and each entry. An empty dictionary therefore takes five bytes: 01 00 00 00 00.
		/// </summary>
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTournamentDailyProtection> d)
		{
			// BinaryWriter writes the bool as one byte, 1 for present and 0 for null, and Read
			// checks this byte first.
			o.Write(d != null);
			if (d == null)
				return;
			// The count is written ahead of the entries because Read uses it to decide how many
			// pairs to take.
			int n = d.Count;
			o.Write(n);
			// Entries go out in whatever order d.Keys enumerates them, and Read adds them back in
			// that same stream order.
			foreach(var k in d.Keys)
			{
				o.Write(k);
				// Each value is fetched by a second lookup on its key and handed to the record
				// serializer, which writes it directly after that key.
				ConfTournamentDailyProtectionSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Uses the same layout for ConfTournamentRobot records keyed by Int32.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTournamentRobotSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTournamentRobot>)o);
		}

		/// <summary>
		/// Three robots, for instance, take 1 + 4 + 3 × (4 + record size) bytes; the record size is
		/// set by ConfTournamentRobotSerializer.
		/// </summary>
		public static ObjectDictionary<int, ConfTournamentRobot> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTournamentRobot> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTournamentRobot>(size, Singleton<Int32EqualityComparer>.Instance);
   
			// The loop runs exactly size times; if the stream holds fewer pairs, ReadInt32 throws
			// EndOfStreamException when it runs out before a key.
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTournamentRobot tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTournamentRobotSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTournamentRobot> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			// The count is taken once from d.Count before the loop, so the dictionary must not
			// change while it is being written, or the count and the pairs stop matching.
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTournamentRobotSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerRobotWeight tables with the same presence flag, count and key/record
    /// framing.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTournamentRobotWeightSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTournamentRobotWeight>)o);
		}

		public static ObjectDictionary<int, ConfTournamentRobotWeight> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTournamentRobotWeight> d = null;
			// Because the count comes before the pairs, a reader cannot skip this dictionary
			// without decoding each record in turn.
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTournamentRobotWeight>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTournamentRobotWeight tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTournamentRobotWeightSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTournamentRobotWeight> d)
		{
			// A null table writes exactly one byte, 00, and returns; Read then sees false and
			// returns null without reading a count.
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTournamentRobotWeightSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTournamentSeason tables and adds LuaWrite, a second writer that uses the same
    /// framing.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTournamentSeasonSerializer : IConfigSerializer
	{

        /// <summary>
        /// Writes the same presence byte, count and Int32 keys as Write, but encodes each record
        /// with ConfTournamentSeasonSerializer.LuaWrite. The interface Write below calls Write, not
        /// this method.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTournamentSeason> d)
        {
            // A null table still produces the single false byte, as in Write, so both writers
            // agree on the framing.
            o.Write(d != null);
            if (d == null)
                return;
            int n = d.Count;
            o.Write(n);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                // This call is the only difference from Write: the record bytes come from the
                // record serializer's LuaWrite.
                ConfTournamentSeasonSerializer.LuaWrite(o, d[k]);
            }
        }
		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			// Passes the object to Write, so the interface path never produces LuaWrite output.
			Write(writer, (ObjectDictionary<int,ConfTournamentSeason>)o);
		}

		public static ObjectDictionary<int, ConfTournamentSeason> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTournamentSeason> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTournamentSeason>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTournamentSeason tempvalue;
				 tempkey = o.ReadInt32();
				 // Records are decoded with ConfTournamentSeasonSerializer.Read, whichever writer
				 // produced the stream.
				 tempvalue = ConfTournamentSeasonSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTournamentSeason> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTournamentSeasonSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerBaseReward tables with the shared layout.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerBaseRewardSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerBaseReward>)o);
		}

		/// <summary>
		/// A table with keys 10 and 20 is read as flag 01, count 02 00 00 00, then key 0A 00 00 00
		/// and its record, then key 14 00 00 00 and its record.
		/// </summary>
		public static ObjectDictionary<int, ConfTowerBaseReward> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerBaseReward> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerBaseReward>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerBaseReward tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTowerBaseRewardSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerBaseReward> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				// Each key takes four little-endian bytes, which is how BinaryWriter writes an
				// Int32.
				o.Write(k);
				ConfTowerBaseRewardSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerBuff tables with the shared layout.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerBuffSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			// Returns null as object when the presence byte is false, so interface callers must
			// check for null before casting.
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerBuff>)o);
		}

		public static ObjectDictionary<int, ConfTowerBuff> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerBuff> d = null;
			// A wrong count shifts every later read, because all following bytes are interpreted
			// relative to where this loop stops.
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerBuff>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerBuff tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTowerBuffSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerBuff> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				// Write and Read here must use the ConfTowerBuff record methods as a pair; a
				// different record serializer on either side misaligns the stream.
				ConfTowerBuffSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerHighPointReward tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerHighPointRewardSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerHighPointReward>)o);
		}

		/// <summary>
		/// With one entry, this dictionary's data spans 1 + 4 + 4 = 9 bytes plus one record.
		/// </summary>
		public static ObjectDictionary<int, ConfTowerHighPointReward> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerHighPointReward> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerHighPointReward>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerHighPointReward tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTowerHighPointRewardSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerHighPointReward> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTowerHighPointRewardSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerMain tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerMainSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerMain>)o);
		}

		public static ObjectDictionary<int, ConfTowerMain> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerMain> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerMain>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerMain tempvalue;
				 tempkey = o.ReadInt32();
				 // Each record read moves the reader forward, so the next pass of the loop starts
				 // at the following key.
				 tempvalue = ConfTowerMainSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerMain> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTowerMainSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerRankReward tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerRankRewardSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		/// <summary>
		/// A non-null argument of another type throws InvalidCastException before any byte is
		/// written, so the stream is left unchanged.
		/// </summary>
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerRankReward>)o);
		}

		public static ObjectDictionary<int, ConfTowerRankReward> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerRankReward> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerRankReward>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerRankReward tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTowerRankRewardSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerRankReward> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTowerRankRewardSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerRobotFightpower tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerRobotFightpowerSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerRobotFightpower>)o);
		}

		public static ObjectDictionary<int, ConfTowerRobotFightpower> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerRobotFightpower> d = null;
			// The count is read as a signed Int32, so the bytes FF FF FF FF give -1 and the loop
			// below does not run.
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerRobotFightpower>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerRobotFightpower tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTowerRobotFightpowerSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerRobotFightpower> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTowerRobotFightpowerSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTowerScore tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTowerScoreSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTowerScore>)o);
		}

		public static ObjectDictionary<int, ConfTowerScore> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTowerScore> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTowerScore>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTowerScore tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTowerScoreSerializer.Read(o);
				// Each pair is added as soon as it is read, so entries enter the dictionary in
				// stream order.
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTowerScore> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTowerScoreSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTreasureCasting tables; with five entries the framing alone is 1 + 4 + 5 × 4
    /// = 25 bytes, before any record bytes.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTreasureCastingSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTreasureCasting>)o);
		}

		public static ObjectDictionary<int, ConfTreasureCasting> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTreasureCasting> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTreasureCasting>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTreasureCasting tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTreasureCastingSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTreasureCasting> d)
		{
			// The presence byte is written even for an empty table, so an empty table and a null
			// table stay distinct on read: 01 00 00 00 00 versus 00.
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTreasureCastingSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTreasureRefineResonance tables keyed by Int32.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTreasureRefineResonanceSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTreasureRefineResonance>)o);
		}

		public static ObjectDictionary<int, ConfTreasureRefineResonance> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTreasureRefineResonance> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTreasureRefineResonance>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTreasureRefineResonance tempvalue;
				 tempkey = o.ReadInt32();
				 // If the record reader throws, the exception propagates out of Read and the
				 // partly filled dictionary is never returned.
				 tempvalue = ConfTreasureRefineResonanceSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTreasureRefineResonance> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTreasureRefineResonanceSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTreasureRefine tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTreasureRefineSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			// Sends untyped calls to the typed Write; code that knows the element type can call
			// the static methods directly.
			Write(writer, (ObjectDictionary<int,ConfTreasureRefine>)o);
		}

		public static ObjectDictionary<int, ConfTreasureRefine> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTreasureRefine> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTreasureRefine>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTreasureRefine tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTreasureRefineSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTreasureRefine> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			// The count is written as an Int32, so this layout can hold at most int.MaxValue
			// entries.
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTreasureRefineSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTreasureStrengthenResonance tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTreasureStrengthenResonanceSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTreasureStrengthenResonance>)o);
		}

		public static ObjectDictionary<int, ConfTreasureStrengthenResonance> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTreasureStrengthenResonance> d = null;
			// The count and the keys share one Int32 encoding, so which is which depends entirely
			// on position in the stream.
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTreasureStrengthenResonance>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTreasureStrengthenResonance tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTreasureStrengthenResonanceSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTreasureStrengthenResonance> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTreasureStrengthenResonanceSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTreasureStrengthen tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTreasureStrengthenSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTreasureStrengthen>)o);
		}

		public static ObjectDictionary<int, ConfTreasureStrengthen> Read(System.IO.BinaryReader o)
		{
			// BinaryReader.ReadBoolean treats any nonzero byte as true, so only a 00 presence byte
			// yields null.
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTreasureStrengthen> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTreasureStrengthen>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTreasureStrengthen tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTreasureStrengthenSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTreasureStrengthen> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTreasureStrengthenSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTrialMainDataPrompt tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTrialMainDataPromptSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTrialMainDataPrompt>)o);
		}

		public static ObjectDictionary<int, ConfTrialMainDataPrompt> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTrialMainDataPrompt> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTrialMainDataPrompt>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTrialMainDataPrompt tempvalue;
				 // A key of 7 arrives as 07 00 00 00 and is read back as 7 before its record.
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTrialMainDataPromptSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTrialMainDataPrompt> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTrialMainDataPromptSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTrialMainData tables.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTrialMainDataSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTrialMainData>)o);
		}

		public static ObjectDictionary<int, ConfTrialMainData> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTrialMainData> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTrialMainData>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTrialMainData tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTrialMainDataSerializer.Read(o);
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTrialMainData> d)
		{
			// Nothing here records offsets, so the writer must be at the position where the
			// matching Read will later start.
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				ConfTrialMainDataSerializer.Write(o, d[k]);
			}
		}
	}

    /// <summary>
    /// Serializes ConfTriggerCondition tables with the same layout as the classes above.
    /// </summary>
    public class ObjectDictionary_Int32_ConfTriggerConditionSerializer : IConfigSerializer
	{

		public  ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
  
		object IConfigSerializer.Read (System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
 
		void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int,ConfTriggerCondition>)o);
		}

		public static ObjectDictionary<int, ConfTriggerCondition> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
  
			ObjectDictionary<int, ConfTriggerCondition> d = null;
			int size = o.ReadInt32();   
			d = new ObjectDictionary<int, ConfTriggerCondition>(size, Singleton<Int32EqualityComparer>.Instance);
   
			for (var i = 0; i < size;i++)
			{
				int tempkey;
				ConfTriggerCondition tempvalue;
				 tempkey = o.ReadInt32();
				 tempvalue = ConfTriggerConditionSerializer.Read(o);
				// Pairs go into the dictionary through Add, in the order they were read.
				d.Add(tempkey,tempvalue);
			}
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfTriggerCondition> d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int n = d.Count;
			o.Write(n);
			foreach(var k in d.Keys)
			{
				o.Write(k);
				// The value written after each key comes from
				// ConfTriggerConditionSerializer.Write, so Read must decode it with
				// ConfTriggerConditionSerializer.Read.
				ConfTriggerConditionSerializer.Write(o, d[k]);
			}
		}
	}
}
