/*
 * Converts int-keyed ObjectDictionary tables of item config records to and from a binary stream.
 * There is one class per record type, and the classes differ only in the value type and the
 * element serializer they call. A dictionary is framed as a one-byte presence flag and an Int32
 * entry count, followed by each entry as an Int32 key and then that value's bytes from the
 * matching element serializer. The static Read and Write methods do the work, and the explicit
 * IConfigSerializer members pass untyped calls on to them. Some classes also have LuaWrite, which
 * keeps the same framing but encodes each value with the element serializer's LuaWrite.
 */
using System.IO;


namespace CALTAVIA.Generated {
    /// <summary>
    /// Handles dictionaries of ConfItemCard. This class has no LuaWrite, so it produces only the
    /// Write layout.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemCardSerializer : IConfigSerializer {

		/// <summary>
		/// Returns null because the dictionary has no fixed named fields to describe. Code that
		/// reads Fields gets null here, not an empty array.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; }}
		
		/// <summary>
		/// Untyped entry point that forwards to the static Read, so a stored null dictionary comes
		/// back as a null object.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if o is any other type. A null o passes the cast
		/// and is written as a single false presence byte.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemCard>) o);
		}
		
		
        /// <summary>
        /// Must consume bytes in exactly the order Write produced them: flag, count, then key and
        /// value pairs. Any mismatch shifts every later read from the same stream. A truncated
        /// stream makes BinaryReader throw EndOfStreamException partway through.
        /// </summary>
        public static ObjectDictionary<int, ConfItemCard> Read(BinaryReader o) {
			// A false flag means Write was given null. Only that one byte is consumed, and no
			// count follows it.
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemCard> d = null;
			
			// The count is also passed as the capacity below. For example, the bytes 01 then 02 00
			// 00 00 give c = 2, so two key/value pairs follow.
			int c = o.ReadInt32();
			// Int keys are compared through the Int32EqualityComparer instance obtained from
			// Singleton.
			d = new ObjectDictionary<int, ConfItemCard>(c,Singleton<Int32EqualityComparer>.Instance);
			
			// When c is zero or negative the loop body never runs, and an empty dictionary is
			// returned. That result is distinct from the null returned for a false flag.
			for(int b = 0,a;b < c;++b) {
				// The key is read before the value because Write emits the key first.
				a = o.ReadInt32();
				var value_b = ConfItemCardSerializer.Read(o);
				// Entries are inserted with Add, so a stream that repeats a key depends on how
				// ObjectDictionary.Add treats duplicates.
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemCardSerializer Read

    
        /// <summary>
        /// Writes null as a single false byte. Any other dictionary is written as true, the Int32
        /// count, then each key and value. For example, {5: v} gives 01, then 01 00 00 00 (count
        /// 1), then 05 00 00 00 (key 5), then v's bytes.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemCard> d) {
			// The flag is written even for null so that Read can tell null apart from an empty
			// dictionary, which writes true and a zero count.
			o.Write(d!=null);
            if(d == null) return;
			
			// The count goes out before the entries so Read knows how many pairs to expect. The
			// keys enumerated below must match this number.
			int c = d.Count;
			
			o.Write(c);
			
			// Entries are written in the order Keys enumerates them, and each value is fetched
			// again through the indexer using its key.
			foreach(int a in d.Keys) {
				o.Write(a);
				// The value's byte length is whatever ConfItemCardSerializer.Write emits. Read
				// stays in step only because it calls ConfItemCardSerializer.Read at the same
				// point.
				ConfItemCardSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemCardSerializer Write



    }//class ObjectDictionary_Int32_ConfItemCardSerializer


    /// <summary>
    /// Uses the same framing for ConfItemChangeCard values and adds a LuaWrite path alongside
    /// Write.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemChangeCardSerializer : IConfigSerializer {
	    
		/// <summary>
		/// Repeats Write's flag, count and key framing but encodes each value with
		/// ConfItemChangeCardSerializer.LuaWrite. Read in this class decodes values with
		/// ConfItemChangeCardSerializer.Read, so it can read LuaWrite output back only when those
		/// two element encodings agree.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemChangeCard> d) {
			// Null still becomes a lone false byte here, the same as in Write.
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				// This call is the only line that differs from Write.
				ConfItemChangeCardSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemChangeCardSerializer LuaWrite


		/// <summary>
		/// Returns null, so no field metadata is exposed for the dictionary.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			// Throws InvalidCastException for any non-null object that is not a ConfItemChangeCard
			// dictionary.
			Write(writer,(ObjectDictionary<int, ConfItemChangeCard>) o);
		}
		
		
        /// <summary>
        /// Mirrors Write. It returns null on a false flag, and otherwise a dictionary sized to the
        /// stored count.
        /// </summary>
        public static ObjectDictionary<int, ConfItemChangeCard> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemChangeCard> d = null;
			
			// For example, a count of 3 makes the loop below read three Int32 keys, each followed
			// by one ConfItemChangeCard.
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemChangeCard>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemChangeCardSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemChangeCardSerializer Read

    
        /// <summary>
        /// Inverse of Read. Each value is encoded with ConfItemChangeCardSerializer.Write, not
        /// LuaWrite, which keeps it paired with Read.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemChangeCard> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemChangeCardSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemChangeCardSerializer Write



    }//class ObjectDictionary_Int32_ConfItemChangeCardSerializer


    /// <summary>
    /// Serializes ConfItemDungeonGroup dictionaries with Read, Write and a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemDungeonGroupSerializer : IConfigSerializer {
	    
		/// <summary>
		/// The output matches Write byte for byte up to each value. Only the value encoding is
		/// switched to the element serializer's LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemDungeonGroup> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			// BinaryWriter writes each key as a four-byte little-endian Int32 before its value.
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemDungeonGroupSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemDungeonGroupSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemDungeonGroup>) o);
		}
		
		
        /// <summary>
        /// Reads the presence flag, then the count, then pairs of an Int32 key and a
        /// ConfItemDungeonGroup value.
        /// </summary>
        public static ObjectDictionary<int, ConfItemDungeonGroup> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemDungeonGroup> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemDungeonGroup>(c,Singleton<Int32EqualityComparer>.Instance);
			
			// b only counts entries, and a holds the current key.
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemDungeonGroupSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemDungeonGroupSerializer Read

    
        /// <summary>
        /// An empty dictionary is written as five bytes: a true flag and a zero count.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemDungeonGroup> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemDungeonGroupSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemDungeonGroupSerializer Write



    }//class ObjectDictionary_Int32_ConfItemDungeonGroupSerializer


    /// <summary>
    /// Serializes ConfItemDungeon dictionaries, using the same layout as the classes around it.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemDungeonSerializer : IConfigSerializer {
	    
		/// <summary>
		/// The LuaWrite framing: a presence byte, the Int32 count, then each key followed by
		/// ConfItemDungeonSerializer.LuaWrite output.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemDungeon> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemDungeonSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemDungeonSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		/// <summary>
		/// A null argument writes only the false presence byte.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemDungeon>) o);
		}
		
		
        /// <summary>
        /// Stops after one byte when the flag is false. Otherwise it reads exactly count entries.
        /// </summary>
        public static ObjectDictionary<int, ConfItemDungeon> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemDungeon> d = null;
			
			// The stored count sets the initial capacity, so the dictionary is built without
			// growing while the entries are added.
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemDungeon>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemDungeonSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemDungeonSerializer Read

    
        /// <summary>
        /// Produces the bytes that Read in this class consumes. Keys come from Keys enumeration,
        /// and values come from the indexer.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemDungeon> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			// Each key is written immediately before its value, which is the same order Read
			// expects.
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemDungeonSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemDungeonSerializer Write



    }//class ObjectDictionary_Int32_ConfItemDungeonSerializer


    /// <summary>
    /// Serializes ConfItemEXPMedicine dictionaries, with a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemEXPMedicineSerializer : IConfigSerializer {
	    
		/// <summary>
		/// Writes the same header and keys as Write, but encodes values through
		/// ConfItemEXPMedicineSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemEXPMedicine> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemEXPMedicineSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemEXPMedicineSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemEXPMedicine>) o);
		}
		
		
        /// <summary>
        /// Presence flag first. A false flag yields null without reading a count.
        /// </summary>
        public static ObjectDictionary<int, ConfItemEXPMedicine> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemEXPMedicine> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemEXPMedicine>(c,Singleton<Int32EqualityComparer>.Instance);
			
			// Each iteration reads a four-byte key and then the full ConfItemEXPMedicine value
			// before moving on to the next key.
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemEXPMedicineSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemEXPMedicineSerializer Read

    
        /// <summary>
        /// For example, two entries produce 1 + 4 + 2 × 4 = 13 bytes of framing, plus the two
        /// values' bytes.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemEXPMedicine> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemEXPMedicineSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemEXPMedicineSerializer Write



    }//class ObjectDictionary_Int32_ConfItemEXPMedicineSerializer


    /// <summary>
    /// Serializes ConfItemEquipmentFragment dictionaries. This class has Read and Write only, with
    /// no LuaWrite.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemEquipmentFragmentSerializer : IConfigSerializer {

		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		/// <summary>
		/// The cast is the only type check on the untyped path.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemEquipmentFragment>) o);
		}
		
		
        /// <summary>
        /// Decodes the flag/count/pairs layout written by the Write method below.
        /// </summary>
        public static ObjectDictionary<int, ConfItemEquipmentFragment> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemEquipmentFragment> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemEquipmentFragment>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemEquipmentFragmentSerializer.Read(o);
				// Values are added in stream order under the key read just before each one.
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemEquipmentFragmentSerializer Read

    
        /// <summary>
        /// A null dictionary costs one byte, and an empty one costs five.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemEquipmentFragment> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemEquipmentFragmentSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemEquipmentFragmentSerializer Write



    }//class ObjectDictionary_Int32_ConfItemEquipmentFragmentSerializer


    /// <summary>
    /// Serializes ConfItemEquipmentRefineStone dictionaries with Read and Write only.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemEquipmentRefineStoneSerializer : IConfigSerializer {

		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemEquipmentRefineStone>) o);
		}
		
		
        /// <summary>
        /// Each value's length is determined by ConfItemEquipmentRefineStoneSerializer.Read, so the
        /// loop has no per-entry size prefix to skip over.
        /// </summary>
        public static ObjectDictionary<int, ConfItemEquipmentRefineStone> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemEquipmentRefineStone> d = null;
			
			int c = o.ReadInt32();
			// The count read just above is used directly as the initial capacity.
			d = new ObjectDictionary<int, ConfItemEquipmentRefineStone>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemEquipmentRefineStoneSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemEquipmentRefineStoneSerializer Read

    
        /// <summary>
        /// The entries are not sorted. Their order is whatever the dictionary's Keys enumeration
        /// yields.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemEquipmentRefineStone> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemEquipmentRefineStoneSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemEquipmentRefineStoneSerializer Write



    }//class ObjectDictionary_Int32_ConfItemEquipmentRefineStoneSerializer


    /// <summary>
    /// Serializes ConfItemEquipment dictionaries with Read and Write only.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemEquipmentSerializer : IConfigSerializer {

		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemEquipment>) o);
		}
		
		
        /// <summary>
        /// A false flag gives null. A true flag with count 0 gives an empty dictionary.
        /// </summary>
        public static ObjectDictionary<int, ConfItemEquipment> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemEquipment> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemEquipment>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				// The key bytes come first for every entry, matching Write below.
				a = o.ReadInt32();
				var value_b = ConfItemEquipmentSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemEquipmentSerializer Read

    
        /// <summary>
        /// Writes the flag, the count, and then each key followed by its ConfItemEquipment
        /// encoding.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemEquipment> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemEquipmentSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemEquipmentSerializer Write



    }//class ObjectDictionary_Int32_ConfItemEquipmentSerializer


    /// <summary>
    /// Serializes ConfItemFeature dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemFeatureSerializer : IConfigSerializer {
	    
		/// <summary>
		/// This is the same as Write apart from the element call, which is
		/// ConfItemFeatureSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemFeature> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemFeatureSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemFeatureSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemFeature>) o);
		}
		
		
        /// <summary>
        /// Returns a new dictionary holding the stored count of ConfItemFeature entries, or null
        /// when the flag is false.
        /// </summary>
        public static ObjectDictionary<int, ConfItemFeature> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemFeature> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemFeature>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemFeatureSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemFeatureSerializer Read

    
        /// <summary>
        /// The paired writer for Read. Its header must stay flag then count for Read to parse it.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemFeature> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemFeatureSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemFeatureSerializer Write



    }//class ObjectDictionary_Int32_ConfItemFeatureSerializer


    /// <summary>
    /// Serializes ConfItemFriendGift dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemFriendGiftSerializer : IConfigSerializer {
	    
		/// <summary>
		/// Writes a null check byte, the count, and keys in the same positions as Write. Only the
		/// value encoding differs.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemFriendGift> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemFriendGiftSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemFriendGiftSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemFriendGift>) o);
		}
		
		
        /// <summary>
        /// Reads the flag, count and key/value pairs in that fixed order.
        /// </summary>
        public static ObjectDictionary<int, ConfItemFriendGift> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemFriendGift> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemFriendGift>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemFriendGiftSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemFriendGiftSerializer Read

    
        /// <summary>
        /// Null is written as false only. Otherwise the count and every key/value pair follow.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemFriendGift> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemFriendGiftSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemFriendGiftSerializer Write



    }//class ObjectDictionary_Int32_ConfItemFriendGiftSerializer


    /// <summary>
    /// Serializes ConfItemGemLevelUp dictionaries with Read and Write only.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemGemLevelUpSerializer : IConfigSerializer {

		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemGemLevelUp>) o);
		}
		
		
        /// <summary>
        /// Reads back what Write stores. The value bytes are consumed by
        /// ConfItemGemLevelUpSerializer.Read.
        /// </summary>
        public static ObjectDictionary<int, ConfItemGemLevelUp> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemGemLevelUp> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemGemLevelUp>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemGemLevelUpSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemGemLevelUpSerializer Read

    
        /// <summary>
        /// The count written here is the number of key/value pairs that Read will loop over.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemGemLevelUp> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGemLevelUpSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGemLevelUpSerializer Write



    }//class ObjectDictionary_Int32_ConfItemGemLevelUpSerializer


    /// <summary>
    /// Serializes ConfItemGem dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemGemSerializer : IConfigSerializer {
	    
		/// <summary>
		/// The framing is identical to Write, and values are encoded with
		/// ConfItemGemSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemGem> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGemSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGemSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemGem>) o);
		}
		
		
        /// <summary>
        /// Flag, count, then count pairs. A false flag ends the read at one byte.
        /// </summary>
        public static ObjectDictionary<int, ConfItemGem> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemGem> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemGem>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemGemSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemGemSerializer Read

    
        /// <summary>
        /// Keys and values are written interleaved, one pair after another, never all keys first.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemGem> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGemSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGemSerializer Write



    }//class ObjectDictionary_Int32_ConfItemGemSerializer


    /// <summary>
    /// Serializes ConfItemGemSuit dictionaries with Read and Write only.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemGemSuitSerializer : IConfigSerializer {

		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemGemSuit>) o);
		}
		
		
        /// <summary>
        /// Builds the dictionary with the stored count as its capacity and fills it in stream
        /// order.
        /// </summary>
        public static ObjectDictionary<int, ConfItemGemSuit> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemGemSuit> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemGemSuit>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemGemSuitSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemGemSuitSerializer Read

    
        /// <summary>
        /// For example, {1: g} writes 01, then 01 00 00 00 as the count, then 01 00 00 00 as the
        /// key, then g's bytes.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemGemSuit> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGemSuitSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGemSuitSerializer Write



    }//class ObjectDictionary_Int32_ConfItemGemSuitSerializer


    /// <summary>
    /// Serializes ConfItemGiftGuaranteed dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemGiftGuaranteedSerializer : IConfigSerializer {
	    
		/// <summary>
		/// Writes the same header and keys as Write, with values written through
		/// ConfItemGiftGuaranteedSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemGiftGuaranteed> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGiftGuaranteedSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGiftGuaranteedSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemGiftGuaranteed>) o);
		}
		
		
        /// <summary>
        /// Returns null for a false flag, and otherwise a dictionary filled with the stored number
        /// of entries.
        /// </summary>
        public static ObjectDictionary<int, ConfItemGiftGuaranteed> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemGiftGuaranteed> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemGiftGuaranteed>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemGiftGuaranteedSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemGiftGuaranteedSerializer Read

    
        /// <summary>
        /// Writing must keep the flag, count, key, value order that Read depends on.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemGiftGuaranteed> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGiftGuaranteedSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGiftGuaranteedSerializer Write



    }//class ObjectDictionary_Int32_ConfItemGiftGuaranteedSerializer


    /// <summary>
    /// Serializes ConfItemGift dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemGiftSerializer : IConfigSerializer {
	    
		/// <summary>
		/// This matches Write except that each value is encoded by ConfItemGiftSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemGift> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGiftSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGiftSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemGift>) o);
		}
		
		
        /// <summary>
        /// Consumes the flag, then the count, then that many key/value pairs.
        /// </summary>
        public static ObjectDictionary<int, ConfItemGift> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemGift> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemGift>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemGiftSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemGiftSerializer Read

    
        /// <summary>
        /// An empty dictionary still writes a true flag so that Read returns an empty dictionary
        /// rather than null.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemGift> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemGiftSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemGiftSerializer Write



    }//class ObjectDictionary_Int32_ConfItemGiftSerializer


    /// <summary>
    /// Serializes ConfItemHeroFragment dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemHeroFragmentSerializer : IConfigSerializer {
	    
		/// <summary>
		/// Keeps Write's framing but delegates each value to
		/// ConfItemHeroFragmentSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemHeroFragment> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemHeroFragmentSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemHeroFragmentSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemHeroFragment>) o);
		}
		
		
        /// <summary>
        /// Reads the presence flag, then the count, then Int32 keys, each paired with a
        /// ConfItemHeroFragment.
        /// </summary>
        public static ObjectDictionary<int, ConfItemHeroFragment> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemHeroFragment> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemHeroFragment>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemHeroFragmentSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemHeroFragmentSerializer Read

    
        /// <summary>
        /// Each value is fetched through the indexer using the key just written.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemHeroFragment> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemHeroFragmentSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemHeroFragmentSerializer Write



    }//class ObjectDictionary_Int32_ConfItemHeroFragmentSerializer


    /// <summary>
    /// Serializes ConfItemHomeLandSeed dictionaries, including a LuaWrite variant.
    /// </summary>
    public class ObjectDictionary_Int32_ConfItemHomeLandSeedSerializer : IConfigSerializer {
	    
		/// <summary>
		/// This is the same framing as Write, with values encoded by
		/// ConfItemHomeLandSeedSerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfItemHomeLandSeed> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemHomeLandSeedSerializer.LuaWrite(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemHomeLandSeedSerializer LuaWrite


		public ConfigFieldInfo[] Fields { get { return null; }}
		
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer,object o) {
			Write(writer,(ObjectDictionary<int, ConfItemHomeLandSeed>) o);
		}
		
		
        /// <summary>
        /// A false flag returns null after one byte. Otherwise the count sets the capacity and the
        /// number of loop passes.
        /// </summary>
        public static ObjectDictionary<int, ConfItemHomeLandSeed> Read(BinaryReader o) {
			if(!o.ReadBoolean()) return null;

            ObjectDictionary<int, ConfItemHomeLandSeed> d = null;
			
			int c = o.ReadInt32();
			d = new ObjectDictionary<int, ConfItemHomeLandSeed>(c,Singleton<Int32EqualityComparer>.Instance);
			
			for(int b = 0,a;b < c;++b) {
				a = o.ReadInt32();
				var value_b = ConfItemHomeLandSeedSerializer.Read(o);
				d.Add(a,value_b);
			}
			return d;
        }//ObjectDictionary_Int32_ConfItemHomeLandSeedSerializer Read

    
        /// <summary>
        /// Writes the flag, then the count, then each key and its ConfItemHomeLandSeed encoding, in
        /// Keys order.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfItemHomeLandSeed> d) {
			o.Write(d!=null);
            if(d == null) return;
			
			int c = d.Count;
			
			o.Write(c);
			
			foreach(int a in d.Keys) {
				o.Write(a);
				ConfItemHomeLandSeedSerializer.Write(o,d[a]);
			}
        }//ObjectDictionary_Int32_ConfItemHomeLandSeedSerializer Write



    }//class ObjectDictionary_Int32_ConfItemHomeLandSeedSerializer


}//namespace FF.Generated
