/*
 * Converts configuration records, and dictionaries of records keyed by enums, to a flat binary
 * stream and back, with one serializer class per type. Each record starts with a one-byte presence
 * flag. False means null and nothing else follows. True means the fields follow in a fixed order:
 * primitives go through BinaryWriter, and nested records go through other serializers, such as
 * ObjectDataSerializer, which NewAnyTargetInSkillRangeDescriptorSerializer calls. Dictionaries
 * write the flag, an entry count, and then each key as a 32-bit int followed by its value. The
 * stream holds no field names or type tags, so each Read must consume exactly the bytes its
 * matching Write produced, in the same order, or every later value is misread.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	/// <summary>
	/// A non-null descriptor takes 10 bytes: 1 for the flag, 4 for layer, 4 for startIndex and 1
	/// for useLuaImpl. A null one takes only the single false flag byte.
	/// </summary>
	public class MoveByIndicatorDescriptorSerializer : IConfigSerializer
	{
		/// <summary>
		/// Returns null instead of field descriptions, so the byte layout is set only by the order
		/// of calls in Read and Write below.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		/// <summary>
		/// Untyped entry point for code that holds only an IConfigSerializer; the returned object
		/// is either a MoveByIndicatorDescriptor or null.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		/// <summary>
		/// The cast throws InvalidCastException if o is some other type. A null o passes the cast
		/// and is written as the single false flag byte.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (MoveByIndicatorDescriptor)o); }
		/// <summary>
		/// Fields are read in the same order Write emits them. If the stream ends early,
		/// BinaryReader throws EndOfStreamException and no partial object is returned.
		/// </summary>
		public static MoveByIndicatorDescriptor Read(BinaryReader o)
		{
			// Returning before construction means a null record allocates nothing and leaves the
			// reader at the first byte of whatever follows.
			if (!o.ReadBoolean()) { return null; }
			var t = new MoveByIndicatorDescriptor();
			t.layer = o.ReadInt32();
			t.startIndex = o.ReadInt32();
			t.useLuaImpl = o.ReadBoolean();
			return t;
		}

		public static void Write(BinaryWriter o, MoveByIndicatorDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			o.Write(d.startIndex);
			o.Write(d.useLuaImpl);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Unlike the fixed-size indicator records, this record's size depends on how many bytes
	/// RandomSingleSerializer uses for time, so it cannot be skipped by a constant offset.
	/// </summary>
	public class MoveDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (MoveDescriptor)o); }
		public static MoveDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new MoveDescriptor();
			t.layer = o.ReadInt32();
			// RandomSingleSerializer continues from the current stream position and must consume
			// exactly what its Write produced, or useLuaImpl is read from the wrong byte.
			t.time = RandomSingleSerializer.Read(o);
			t.useLuaImpl = o.ReadBoolean();
			return t;
		}

		public static void Write(BinaryWriter o, MoveDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			RandomSingleSerializer.Write(o, d.time);
			o.Write(d.useLuaImpl);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// A non-null record is 14 bytes: 1 for the flag, 4 each for layer, stopCondition and
	/// stopDistance, and 1 for useLuaImpl.
	/// </summary>
	public class MoveToCharacterDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (MoveToCharacterDescriptor)o); }
		public static MoveToCharacterDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new MoveToCharacterDescriptor();
			t.layer = o.ReadInt32();
			// The enum travels as its int value. C# allows casting any int, so a value with no
			// named StopCondition member comes back without error.
			t.stopCondition = (StopCondition)o.ReadInt32();
			// Reads 4 bytes as an IEEE 754 single, matching the float overload that Write uses for
			// stopDistance.
			t.stopDistance = o.ReadSingle();
			t.useLuaImpl = o.ReadBoolean();
			return t;
		}

		public static void Write(BinaryWriter o, MoveToCharacterDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			// Casting to int selects the 4-byte Int32 overload that ReadInt32 expects on the way
			// back.
			o.Write((int)d.stopCondition);
			o.Write(d.stopDistance);
			o.Write(d.useLuaImpl);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Same 10-byte layout as MoveByIndicatorDescriptorSerializer, with toIndex in the slot where
	/// that record keeps startIndex. The two byte streams cannot be told apart by content alone.
	/// </summary>
	public class MoveToIndicatorDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (MoveToIndicatorDescriptor)o); }
		public static MoveToIndicatorDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new MoveToIndicatorDescriptor();
			t.layer = o.ReadInt32();
			t.toIndex = o.ReadInt32();
			t.useLuaImpl = o.ReadBoolean();
			return t;
		}

		public static void Write(BinaryWriter o, MoveToIndicatorDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.layer);
			o.Write(d.toIndex);
			o.Write(d.useLuaImpl);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Field order is addCurrentPosToControlPoint, bezierMove, the control point array, layer,
	/// position, useLuaImpl. Because the array length varies, the byte offset of every field after
	/// controlPoints depends on how many points were written.
	/// </summary>
	public class MoveToPositionDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (MoveToPositionDescriptor)o); }
		public static MoveToPositionDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new MoveToPositionDescriptor();
			t.addCurrentPosToControlPoint = o.ReadBoolean();
			t.bezierMove = o.ReadBoolean();
			// The array serializer reads its own header and elements, and layer starts wherever it
			// stops.
			t.controlPoints = ArrayFFVector3Serializer.Read(o);
			t.layer = o.ReadInt32();
			// position uses BBVector3Serializer while controlPoints uses the CALTAVIA form.
			// Swapping one for the other changes the byte layout of the record.
			t.position = BBVector3Serializer.Read(o);
			t.useLuaImpl = o.ReadBoolean();
			return t;
		}

		public static void Write(BinaryWriter o, MoveToPositionDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.addCurrentPosToControlPoint);
			o.Write(d.bezierMove);
			// Written between bezierMove and layer to mirror Read; moving it would shift every
			// field that follows.
			ArrayFFVector3Serializer.Write(o, d.controlPoints);
			o.Write(d.layer);
			BBVector3Serializer.Write(o, d.position);
			o.Write(d.useLuaImpl);
		}
	}
}

namespace CALTAVIA.Generated
{
	public class NPCAIInfoSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (NPCAIInfo)o); }
		public static NPCAIInfo Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new NPCAIInfo();
			t.AI = o.ReadInt32();
			t.aiChangeAIStrategyAIID = o.ReadInt32();
			// aiCustomFloat is delegated to ArraySingleSerializer, so the two floats after it sit
			// at an offset that depends on the array's length.
			t.aiCustomFloat = ArraySingleSerializer.Read(o);
			t.aiOnTimerTime = o.ReadSingle();
			t.aiSearchShadowUnitProb = o.ReadSingle();
			return t;
		}

		public static void Write(BinaryWriter o, NPCAIInfo d)
		{
			o.Write(d != null);
			if (d == null) return;
			// AI and aiChangeAIStrategyAIID go first as 4-byte ints, matching the two ReadInt32
			// calls at the start of Read.
			o.Write(d.AI);
			o.Write(d.aiChangeAIStrategyAIID);
			ArraySingleSerializer.Write(o, d.aiCustomFloat);
			o.Write(d.aiOnTimerTime);
			o.Write(d.aiSearchShadowUnitProb);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Nests two records: target through ObjectDataSerializer, defined below, and targets through
	/// AIPickDataSerializer. Each nested record has its own presence flag, so a null target costs
	/// one byte and is read back as null.
	/// </summary>
	public class NewAnyTargetInSkillRangeDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (NewAnyTargetInSkillRangeDescriptor)o); }
		public static NewAnyTargetInSkillRangeDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new NewAnyTargetInSkillRangeDescriptor();
			t.completeWhenError = o.ReadBoolean();
			t.expectResult = o.ReadBoolean();
			t.id = o.ReadInt32();
			t.skillIndex = o.ReadInt32();
			// When its flag is true, ObjectDataSerializer.Read consumes that flag plus 9 bytes (id
			// 4, isSelf 1, type 4) before targets is read.
			t.target = ObjectDataSerializer.Read(o);
			t.targets = AIPickDataSerializer.Read(o);
			return t;
		}

		public static void Write(BinaryWriter o, NewAnyTargetInSkillRangeDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			o.Write(d.id);
			o.Write(d.skillIndex);
			ObjectDataSerializer.Write(o, d.target);
			AIPickDataSerializer.Write(o, d.targets);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Fields run in alphabetical name order from group to type. Both orientation and position go
	/// through FFVector3Serializer, and the final type enum is stored as an int.
	/// </summary>
	public class NormalMonsterMetadataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (NormalMonsterMetadata)o); }
		public static NormalMonsterMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new NormalMonsterMetadata();
			t.group = o.ReadInt32();
			t.id = o.ReadInt32();
			t.monsterTemplateID = o.ReadInt32();
			// orientation sits between monsterTemplateID and overrideAI, so the size
			// FFVector3Serializer uses sets where overrideAI begins.
			t.orientation = FFVector3Serializer.Read(o);
			t.overrideAI = o.ReadInt32();
			t.overrideLevel = o.ReadInt32();
			t.position = FFVector3Serializer.Read(o);
			t.showInLowDevice = o.ReadBoolean();
			// The last 4 bytes of the record; an int with no matching StageUnitMetadataType member
			// is kept as it is.
			t.type = (StageUnitMetadataType)o.ReadInt32();
			return t;
		}

		public static void Write(BinaryWriter o, NormalMonsterMetadata d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.group);
			o.Write(d.id);
			o.Write(d.monsterTemplateID);
			FFVector3Serializer.Write(o, d.orientation);
			o.Write(d.overrideAI);
			o.Write(d.overrideLevel);
			FFVector3Serializer.Write(o, d.position);
			o.Write(d.showInLowDevice);
			o.Write((int)d.type);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Example: id 7, isSelf true and a type whose int value is 2 write 01, then 07 00 00 00, then
	/// 01, then 02 00 00 00. That is 10 bytes in all, since BinaryWriter stores ints little-endian.
	/// </summary>
	public class ObjectDataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectData)o); }
		public static ObjectData Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			var t = new ObjectData();
			t.id = o.ReadInt32();
			t.isSelf = o.ReadBoolean();
			// The enum is fully qualified as Unique.StageUnits.UnitType, and the cast accepts any
			// int read from the stream.
			t.type = (Unique.StageUnits.UnitType)o.ReadInt32();
			return t;
		}

		public static void Write(BinaryWriter o, ObjectData d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			o.Write(d.isSelf);
			o.Write((int)d.type);
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Layout is the flag, an Int32 count, then count pairs of key as Int32 followed by the value
	/// record. An empty dictionary writes 5 bytes (flag and a zero count) and reads back as an
	/// empty dictionary, not null.
	/// </summary>
	public class ObjectDictionary_BugType_ConfBugReportSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<BugType, ConfBugReport>)o); }
		public static ObjectDictionary<BugType, ConfBugReport> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<BugType, ConfBugReport> dic = null;
			// count both sizes the new dictionary and bounds the loop, so it must equal the number
			// of pairs Write emitted after it.
			int count = o.ReadInt32();
			dic = new ObjectDictionary<BugType, ConfBugReport>(count, Singleton<BugTypeEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				BugType key = (BugType)o.ReadInt32();
				ConfBugReport data = ConfBugReportSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<BugType, ConfBugReport> d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The count is written before any entry so Read knows how many pairs to expect. The
			// keys enumerated below must number exactly this many.
			int count = d.Count;
			o.Write(count);
			// Entries go out in the order Keys enumerates them, and Read adds them back in that
			// stream order. Each value is fetched with one d[key] lookup per entry.
			foreach (BugType key in d.Keys)
			{
				o.Write((int)key);
				ConfBugReportSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Same dictionary layout as the BugType serializer, with ChatChannel keys stored as Int32 and
	/// values handled by ConfChatMainSerializer.
	/// </summary>
	public class ObjectDictionary_ChatChannel_ConfChatMainSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<ChatChannel, ConfChatMain>)o); }
		public static ObjectDictionary<ChatChannel, ConfChatMain> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<ChatChannel, ConfChatMain> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<ChatChannel, ConfChatMain>(count, Singleton<ChatChannelEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				ChatChannel key = (ChatChannel)o.ReadInt32();
				ConfChatMain data = ConfChatMainSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<ChatChannel, ConfChatMain> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (ChatChannel key in d.Keys)
			{
				o.Write((int)key);
				ConfChatMainSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Shares CmdID key handling and the CmdIDEqualityComparer singleton with the ConfRegulation
	/// dictionary serializer below; only the value serializer differs.
	/// </summary>
	public class ObjectDictionary_CmdID_ConfCmdSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<CmdID, ConfCmd>)o); }
		public static ObjectDictionary<CmdID, ConfCmd> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<CmdID, ConfCmd> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<CmdID, ConfCmd>(count, Singleton<CmdIDEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				CmdID key = (CmdID)o.ReadInt32();
				ConfCmd data = ConfCmdSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<CmdID, ConfCmd> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (CmdID key in d.Keys)
			{
				o.Write((int)key);
				ConfCmdSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Identical to the ConfCmd dictionary serializer except that each value is read and written by
	/// ConfRegulationSerializer.
	/// </summary>
	public class ObjectDictionary_CmdID_ConfRegulationSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<CmdID, ConfRegulation>)o); }
		public static ObjectDictionary<CmdID, ConfRegulation> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<CmdID, ConfRegulation> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<CmdID, ConfRegulation>(count, Singleton<CmdIDEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				CmdID key = (CmdID)o.ReadInt32();
				ConfRegulation data = ConfRegulationSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<CmdID, ConfRegulation> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (CmdID key in d.Keys)
			{
				o.Write((int)key);
				ConfRegulationSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Provides only LuaWrite: it has no Read and does not implement IConfigSerializer, so it
	/// cannot be passed where that interface is required. Its outer layout is the same flag, count
	/// and key-value pairs as the other dictionary serializers here.
	/// </summary>
	public class ObjectDictionary_CoupleType_ConfWeddingMainUIAnimSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<CoupleType, ConfWeddingMainUIAnim> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (CoupleType key in d.Keys)
			{
				o.Write((int)key);
				// Values go through ConfWeddingMainUIAnimSerializer.LuaWrite rather than a Write
				// method, so the value bytes are whatever that method emits.
				ConfWeddingMainUIAnimSerializer.LuaWrite(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// EGoodsType keys with ConfItemSupplementRecommendation values. This serializer and the
	/// ConfRestaurantMessage one after it both take their key comparer from
	/// Singleton&lt;EGoodsTypeEqualityComparer&gt;.Instance.
	/// </summary>
	public class ObjectDictionary_EGoodsType_ConfItemSupplementRecommendationSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<EGoodsType, ConfItemSupplementRecommendation>)o); }
		public static ObjectDictionary<EGoodsType, ConfItemSupplementRecommendation> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<EGoodsType, ConfItemSupplementRecommendation> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<EGoodsType, ConfItemSupplementRecommendation>(count, Singleton<EGoodsTypeEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				EGoodsType key = (EGoodsType)o.ReadInt32();
				ConfItemSupplementRecommendation data = ConfItemSupplementRecommendationSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<EGoodsType, ConfItemSupplementRecommendation> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (EGoodsType key in d.Keys)
			{
				o.Write((int)key);
				ConfItemSupplementRecommendationSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Differs from the previous EGoodsType dictionary serializer only in its value type,
	/// ConfRestaurantMessage.
	/// </summary>
	public class ObjectDictionary_EGoodsType_ConfRestaurantMessageSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<EGoodsType, ConfRestaurantMessage>)o); }
		public static ObjectDictionary<EGoodsType, ConfRestaurantMessage> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<EGoodsType, ConfRestaurantMessage> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<EGoodsType, ConfRestaurantMessage>(count, Singleton<EGoodsTypeEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				EGoodsType key = (EGoodsType)o.ReadInt32();
				ConfRestaurantMessage data = ConfRestaurantMessageSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<EGoodsType, ConfRestaurantMessage> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (EGoodsType key in d.Keys)
			{
				o.Write((int)key);
				ConfRestaurantMessageSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Example: a dictionary with two entries writes 01, then the count 02 00 00 00, then for each
	/// entry the key's int value as 4 bytes followed by that entry's ConfFactionDonation record.
	/// </summary>
	public class ObjectDictionary_FactionDonationLevel_ConfFactionDonationSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<FactionDonationLevel, ConfFactionDonation>)o); }
		public static ObjectDictionary<FactionDonationLevel, ConfFactionDonation> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<FactionDonationLevel, ConfFactionDonation> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<FactionDonationLevel, ConfFactionDonation>(count, Singleton<FactionDonationLevelEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				FactionDonationLevel key = (FactionDonationLevel)o.ReadInt32();
				ConfFactionDonation data = ConfFactionDonationSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<FactionDonationLevel, ConfFactionDonation> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (FactionDonationLevel key in d.Keys)
			{
				o.Write((int)key);
				ConfFactionDonationSerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// Same pattern with FactionFacilityType keys, ConfFactionFacility values and a
	/// FactionFacilityTypeEqualityComparer for the rebuilt dictionary.
	/// </summary>
	public class ObjectDictionary_FactionFacilityType_ConfFactionFacilitySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<FactionFacilityType, ConfFactionFacility>)o); }
		public static ObjectDictionary<FactionFacilityType, ConfFactionFacility> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<FactionFacilityType, ConfFactionFacility> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<FactionFacilityType, ConfFactionFacility>(count, Singleton<FactionFacilityTypeEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				FactionFacilityType key = (FactionFacilityType)o.ReadInt32();
				ConfFactionFacility data = ConfFactionFacilitySerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<FactionFacilityType, ConfFactionFacility> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (FactionFacilityType key in d.Keys)
			{
				o.Write((int)key);
				ConfFactionFacilitySerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// FactionMemberHierarchy keys and ConfFactionMemberAuthority values, with keys compared by
	/// FactionMemberHierarchyEqualityComparer after reading.
	/// </summary>
	public class ObjectDictionary_FactionMemberHierarchy_ConfFactionMemberAuthoritySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<FactionMemberHierarchy, ConfFactionMemberAuthority>)o); }
		public static ObjectDictionary<FactionMemberHierarchy, ConfFactionMemberAuthority> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<FactionMemberHierarchy, ConfFactionMemberAuthority> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<FactionMemberHierarchy, ConfFactionMemberAuthority>(count, Singleton<FactionMemberHierarchyEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				FactionMemberHierarchy key = (FactionMemberHierarchy)o.ReadInt32();
				ConfFactionMemberAuthority data = ConfFactionMemberAuthoritySerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<FactionMemberHierarchy, ConfFactionMemberAuthority> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			foreach (FactionMemberHierarchy key in d.Keys)
			{
				o.Write((int)key);
				ConfFactionMemberAuthoritySerializer.Write(o, d[key]);
			}
		}
	}
}

namespace CALTAVIA.Generated
{
	/// <summary>
	/// FactionWarAreaType keys and ConfFactionWarArea values, in the same flag, count and pairs
	/// layout.
	/// </summary>
	public class ObjectDictionary_FactionWarAreaType_ConfFactionWarAreaSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<FactionWarAreaType, ConfFactionWarArea>)o); }
		public static ObjectDictionary<FactionWarAreaType, ConfFactionWarArea> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) { return null; }
			ObjectDictionary<FactionWarAreaType, ConfFactionWarArea> dic = null;
			int count = o.ReadInt32();
			dic = new ObjectDictionary<FactionWarAreaType, ConfFactionWarArea>(count, Singleton<FactionWarAreaTypeEqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				FactionWarAreaType key = (FactionWarAreaType)o.ReadInt32();
				ConfFactionWarArea data = ConfFactionWarAreaSerializer.Read(o);
				dic.Add(key, data);
			}
			return dic;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<FactionWarAreaType, ConfFactionWarArea> d)
		{
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			// Keys are cast to int on write and back to FactionWarAreaType on read, so renumbering
			// the enum's members changes what existing streams decode to.
			foreach (FactionWarAreaType key in d.Keys)
			{
				o.Write((int)key);
				ConfFactionWarAreaSerializer.Write(o, d[key]);
			}
		}
	}
}
