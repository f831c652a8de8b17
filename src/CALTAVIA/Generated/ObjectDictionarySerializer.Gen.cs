/*
 * Converts integer-keyed ObjectDictionary tables of config records to and from a binary stream.
 * Every dictionary uses the same framing: a bool presence flag, then an Int32 count, then count
 * key/value pairs, with each value handed to the matching per-record serializer. Read consumes
 * fields in exactly the order Write produces them, so the two must change together. Classes that
 * implement IConfigSerializer expose untyped Read and Write that cast and forward to typed static
 * methods. LuaWrite uses the same framing but encodes values through the record serializer's
 * LuaWrite, and several classes offer only LuaWrite.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Handles ObjectDictionary&lt;int, ConfShopHideItems&gt; on both paths: IConfigSerializer
	/// Read/Write and the separate LuaWrite output.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopHideItemsSerializer : IConfigSerializer
	{
		/// <summary>
		/// Same flag, count and pair framing as Write, but each value goes through
		/// ConfShopHideItemsSerializer.LuaWrite. Read here decodes values with
		/// ConfShopHideItemsSerializer.Read, so it matches Write's output; whether it also matches
		/// this output depends on the record serializer.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfShopHideItems> d)
		{
			// BinaryWriter stores a bool as one byte, so a null dictionary costs exactly one byte
			// and nothing else follows.
			o.Write(d != null);
			if (d == null) return ;
			// The count precedes the pairs so a reader knows how many to consume; an empty
			// dictionary writes true and then 0.
			int count = d.Count;
			o.Write(count);
			// Pairs are emitted in Keys enumeration order, and each value is looked up again by
			// key.
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// The value bytes follow the key directly with no length prefix, so the record
				// serializer must write something its reader can consume exactly.
				ConfShopHideItemsSerializer.LuaWrite(o, d[key]);
			}
		}

		/// <summary>
		/// Returns null: this dictionary wrapper supplies no per-field metadata.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		/// <summary>
		/// Boxes the typed result; the result is null when the stream's presence flag is false.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		/// <summary>
		/// A non-null object of any other type throws InvalidCastException here. A null passes the
		/// cast and is written as the single false flag.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopHideItems>)o);
		}

		/// <summary>
		/// Expects the stream positioned at a presence flag. Example: bytes 01, 02 00 00 00, 05 00
		/// 00 00, record, 09 00 00 00, record give a two-entry dictionary with keys 5 and 9.
		/// </summary>
		public static ObjectDictionary<int, ConfShopHideItems> Read(BinaryReader o)
		{
			// A false flag yields null rather than an empty dictionary, so null and empty stay
			// distinct after a round trip.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopHideItems> d = null;
			int count = o.ReadInt32();
			// The count read from the stream goes to the constructor together with the shared
			// Int32EqualityComparer singleton, as in every Read in this file.
			d = new ObjectDictionary<int, ConfShopHideItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				// The key comes before the value because Write emits it first; swapping the order
				// would misalign every later read.
				int key = o.ReadInt32();
				ConfShopHideItems value = ConfShopHideItemsSerializer.Read(o);
				// Entries are added in stream order, which is the writer's Keys order.
				d.Add(key, value);
			}
			return d;
		}

		/// <summary>
		/// Layout per dictionary: 1 flag byte, a 4-byte little-endian count, then for each entry a
		/// 4-byte key and the record bytes. Three entries therefore add 1 + 4 + 3×4 = 17 bytes of
		/// framing.
		/// </summary>
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopHideItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopHideItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Read/Write-only counterpart for ConfShopHomeLandItems; with no LuaWrite here, this type
	/// travels only through the IConfigSerializer path.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopHomeLandItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopHomeLandItems>)o);
		}

		public static ObjectDictionary<int, ConfShopHomeLandItems> Read(BinaryReader o)
		{
			// A stream written with a null dictionary stops after this flag, so the caller's next
			// field starts at the following byte.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopHomeLandItems> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopHomeLandItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfShopHomeLandItems value = ConfShopHomeLandItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		/// <summary>
		/// Must stay byte-for-byte symmetric with Read above; adding a field in one without the
		/// other shifts every later value in the stream.
		/// </summary>
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopHomeLandItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopHomeLandItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopLuckyBoardItems, with values delegated to
	/// ConfShopLuckyBoardItemsSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopLuckyBoardItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopLuckyBoardItems>)o);
		}

		public static ObjectDictionary<int, ConfShopLuckyBoardItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopLuckyBoardItems> d = null;
			// The count is trusted as read; the loop below reads exactly this many pairs, and a
			// count of zero yields an empty, non-null dictionary.
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopLuckyBoardItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfShopLuckyBoardItems value = ConfShopLuckyBoardItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopLuckyBoardItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopLuckyBoardItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopMysteryItems; only the value serializer differs from the
	/// neighbouring classes.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopMysteryItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopMysteryItems>)o);
		}

		public static ObjectDictionary<int, ConfShopMysteryItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopMysteryItems> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopMysteryItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				// The record reader advances the stream past its own bytes, which positions it for
				// the next key.
				ConfShopMysteryItems value = ConfShopMysteryItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopMysteryItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopMysteryItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopPetItems, values via ConfShopPetItemsSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopPetItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopPetItems>)o);
		}

		public static ObjectDictionary<int, ConfShopPetItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopPetItems> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopPetItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfShopPetItems value = ConfShopPetItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopPetItems> d)
		{
			// Null is written as a lone false byte; Read turns it back into null.
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopPetItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopPromotionItems, values via ConfShopPromotionItemsSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopPromotionItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopPromotionItems>)o);
		}

		public static ObjectDictionary<int, ConfShopPromotionItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopPromotionItems> d = null;
			int count = o.ReadInt32();
			// Built with the shared comparer singleton, so key lookups behave the same as in the
			// other dictionaries read here.
			d = new ObjectDictionary<int, ConfShopPromotionItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfShopPromotionItems value = ConfShopPromotionItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopPromotionItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopPromotionItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopPropItems, values via ConfShopPropItemsSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopPropItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopPropItems>)o);
		}

		public static ObjectDictionary<int, ConfShopPropItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopPropItems> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopPropItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfShopPropItems value = ConfShopPropItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopPropItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			// The written count has to equal the number of pairs written, because Read loops
			// exactly that many times.
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopPropItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopTowerItems, values via ConfShopTowerItemsSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopTowerItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopTowerItems>)o);
		}

		public static ObjectDictionary<int, ConfShopTowerItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopTowerItems> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopTowerItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				// Any exception from the record reader stops the loop, and no partially built
				// dictionary is returned.
				ConfShopTowerItems value = ConfShopTowerItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopTowerItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopTowerItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfShopWeddingItems, values via ConfShopWeddingItemsSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfShopWeddingItemsSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfShopWeddingItems>)o);
		}

		public static ObjectDictionary<int, ConfShopWeddingItems> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfShopWeddingItems> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfShopWeddingItems>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfShopWeddingItems value = ConfShopWeddingItemsSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfShopWeddingItems> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			// Keys are plain Int32, so each one takes a fixed four bytes.
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfShopWeddingItemsSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfSkillAI, values via ConfSkillAISerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSkillAISerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast ties this serializer to exactly this dictionary type; other value types
			// need their own class.
			Write(writer, (ObjectDictionary<int, ConfSkillAI>)o);
		}

		public static ObjectDictionary<int, ConfSkillAI> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfSkillAI> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfSkillAI>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfSkillAI value = ConfSkillAISerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfSkillAI> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSkillAISerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfSkillFightPowerRatio, values via ConfSkillFightPowerRatioSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSkillFightPowerRatioSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfSkillFightPowerRatio>)o);
		}

		public static ObjectDictionary<int, ConfSkillFightPowerRatio> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfSkillFightPowerRatio> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfSkillFightPowerRatio>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				// The value reader is the typed static Read, not the IConfigSerializer interface,
				// so no boxing or cast happens per entry.
				ConfSkillFightPowerRatio value = ConfSkillFightPowerRatioSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfSkillFightPowerRatio> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSkillFightPowerRatioSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfSkill, values via ConfSkillSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSkillSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfSkill>)o);
		}

		public static ObjectDictionary<int, ConfSkill> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfSkill> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfSkill>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfSkill value = ConfSkillSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfSkill> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSkillSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfStagePreloadItem, values via ConfStagePreloadItemSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStagePreloadItemSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfStagePreloadItem>)o);
		}

		public static ObjectDictionary<int, ConfStagePreloadItem> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfStagePreloadItem> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfStagePreloadItem>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfStagePreloadItem value = ConfStagePreloadItemSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfStagePreloadItem> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// The value lookup reuses the key just written, so each pair's key and value stay
				// adjacent in the stream.
				ConfStagePreloadItemSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Same framing for ConfStockAccountReward, values via ConfStockAccountRewardSerializer.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStockAccountRewardSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfStockAccountReward>)o);
		}

		public static ObjectDictionary<int, ConfStockAccountReward> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfStockAccountReward> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfStockAccountReward>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfStockAccountReward value = ConfStockAccountRewardSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfStockAccountReward> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfStockAccountRewardSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Has no IConfigSerializer, Read or Write; only LuaWrite output exists for
	/// ConfStockAchievement dictionaries here, so it can't be registered through the interface.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStockAchievementSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfStockAchievement> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				// Values go through the record serializer's LuaWrite, keeping the same flag, count
				// and key framing as the Write methods.
				ConfStockAchievementSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// LuaWrite-only, like the class above, for ConfStockNewsControll dictionaries.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStockNewsControllSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfStockNewsControll> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfStockNewsControllSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// LuaWrite-only serializer for ConfStockNews dictionaries; no reader for this layout exists
	/// among these classes.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStockNewsSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfStockNews> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfStockNewsSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// LuaWrite-only serializer for ConfStock dictionaries.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStockSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfStock> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfStockSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// LuaWrite-only serializer for ConfStockType dictionaries.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStockTypeSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfStockType> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfStockTypeSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// Read/Write serializer for ConfStoryLine dictionaries with the shared framing.
	/// </summary>
	public class ObjectDictionary_Int32_ConfStoryLineSerializer : IConfigSerializer
	{

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfStoryLine>)o);
		}

		public static ObjectDictionary<int, ConfStoryLine> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfStoryLine> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfStoryLine>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfStoryLine value = ConfStoryLineSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfStoryLine> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfStoryLineSerializer.Write(o, d[key]);
			}
		}
    }


	/// <summary>
	/// Like the first class, this one offers both LuaWrite and IConfigSerializer Read/Write for
	/// ConfSubscription dictionaries.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSubscriptionSerializer : IConfigSerializer
	{
		/// <summary>
		/// Frames entries exactly as Write below does; only the per-value encoder differs.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfSubscription> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSubscriptionSerializer.LuaWrite(o, d[key]);
			}
		}

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfSubscription>)o);
		}

		public static ObjectDictionary<int, ConfSubscription> Read(BinaryReader o)
		{
			// Returns null before reading the count, so a null entry occupies just the flag byte.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfSubscription> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfSubscription>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				ConfSubscription value = ConfSubscriptionSerializer.Read(o);
				d.Add(key, value);
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfSubscription> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSubscriptionSerializer.Write(o, d[key]);
			}
		}
    }

	/// <summary>
	/// LuaWrite-only serializer for ConfSuperWeaponGrade dictionaries.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSuperWeaponGradeSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfSuperWeaponGrade> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSuperWeaponGradeSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// LuaWrite-only serializer for ConfSuperWeaponTransformCost dictionaries.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSuperWeaponTransformCostSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfSuperWeaponTransformCost> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSuperWeaponTransformCostSerializer.LuaWrite(o, d[key]);
			}
		}

	}

	/// <summary>
	/// LuaWrite-only serializer for ConfSurpriseShopGiftItem dictionaries, with the same null flag,
	/// count and key framing as every class above.
	/// </summary>
	public class ObjectDictionary_Int32_ConfSurpriseShopGiftItemSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfSurpriseShopGiftItem> d)
		{
			o.Write(d != null);
			if (d == null) return ;
			int count = d.Count;
			o.Write(count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfSurpriseShopGiftItemSerializer.LuaWrite(o, d[key]);
			}
		}

	}

}
